/*
 * Sends form-encoded POST requests and GET requests to a base address through a JJWebClient with a
 * 30-second timeout, and decodes each reply as UTF-8 text. GetPostData builds the body from the
 * user, company and key properties plus the method name, payload and detail text, and Post(string)
 * sends that body to SynUrl. SynUrl is static, so each constructor call changes the address used
 * by every instance. Dispose releases the underlying client.
 */
using System;
using System.Text;
using System.Web;

using cyraRo.Misc;
using cyraRo.Helper;
using cyraRo.Res;

namespace cyraRo.Intf.Web
{
    public class JJWebHelper : IDisposable
    {
        /// <summary>
        /// 自定义WebClient 
        /// </summary>
        public JJWebClient webClient = new JJWebClient(30);
        public static string SynUrl = "https://www.partner-service.example/yun/api";
        public string UserId { get; set; }
        public string CompanyId { get; set; }
        public string CompanyKey { get; set; }

        public JJWebHelper(string strUrl)
        {
            // A null or empty argument restores the built-in address; either way the shared static
            // SynUrl is overwritten.
            if (string.IsNullOrEmpty(strUrl))
            {
                SynUrl = "https://www.partner-service.example/yun/api";
            }
            else
                SynUrl = strUrl;
        }

        /// <summary>
        /// 构造提交的数据
        /// </summary>
        public string GetPostData(string strInterfaceNo, string strJson, string strCommitInterfaceInfo)
        {
            // Values are URL-encoded, so '&', '=' or '+' inside them keep the field split; strJson
            // comes URL-encoded from the caller (PribeZaUpStd encodes the table JSON). The doubled
            // "&&" between qy_id and key is kept as it stands.
            var strFormat = "yh_id={0}&qy_id={1}&&key={2}&method={3}&biz_content={4}&jkxq={5}";
            // Example: a UserId of "a b" is encoded as "a+b", so the body starts with yh_id=a+b.
            var strPostData =
                string.Format(strFormat,
                    HttpUtility.UrlEncode(this.UserId), HttpUtility.UrlEncode(this.CompanyId), HttpUtility.UrlEncode(this.CompanyKey),
                    HttpUtility.UrlEncode(strInterfaceNo), strJson, HttpUtility.UrlEncode(strCommitInterfaceInfo));
            return strPostData;
        }
        public string GetByUrlAfter(string strUrlAfter)
        {
            // strUrlAfter is appended to SynUrl exactly as given, so it must carry its own leading
            // separator and encoding.
            var bytesResp = webClient.DownloadData(SynUrl + strUrlAfter);
            string respContent = System.Text.Encoding.UTF8.GetString(bytesResp);
            return respContent;
        }
        public string Post(string strUrl, string strJsonData)
        {
            var bytesReq = Encoding.UTF8.GetBytes(strJsonData);
            webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            var bytesResp = webClient.UploadData(strUrl, "POST", bytesReq);
            string respContent = System.Text.Encoding.UTF8.GetString(bytesResp);
            return respContent;
        }
        public string Post(string strJsonData)
        {
            return Post(SynUrl, strJsonData);
        }
        public void Dispose()
        {
            if (webClient != null)
                webClient.Dispose();
        }
    }
}
