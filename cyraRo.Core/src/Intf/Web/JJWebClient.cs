/*
 * WebClient subclass that applies one timeout, given in seconds, to both the connect phase and the
 * read/write phase of each request it creates.
 */
using System;
using System.Net;

using cyraRo.Misc;
using cyraRo.Helper;
using cyraRo.Res;

namespace cyraRo.Intf.Web
{
    /// <summary>
    /// 自定义连接超时时间的WebClient 
    /// </summary>
    public class JJWebClient : WebClient
    {
        /// <summary>
        /// 超时时间(单位：秒)
        /// </summary>
        public int Timeout { get; set; }
        public JJWebClient(int timeout)
        {
            this.Timeout = timeout;
        }
        protected override WebRequest GetWebRequest(Uri address)
        {
            // The cast needs an http or https address.
            var result = (HttpWebRequest)base.GetWebRequest(address);
            // Converts seconds to milliseconds, so a Timeout of 30 gives 30000 ms for both limits.
            result.Timeout = this.Timeout * 1000;
            result.ReadWriteTimeout = this.Timeout * 1000;
            return result;
        }
    }
}
