/*
 * MyWebClient is a WebClient whose timeout, given in seconds, is applied to both the request and
 * read/write timeouts. WebHelper holds static credentials, builds URL-encoded form bodies, and
 * sends GET or POST requests to SynUrl or a given URL. Replies are decoded as UTF-8.
 */
using System;
using System.Net;
using System.Text;
using System.Web;

namespace cyraRo
{
    public class MyWebClient : WebClient
    {
        /// <summary>
        /// In seconds; for example, 10 becomes 10000 ms for both timeouts.
        /// </summary>
        public int Timeout { get; set; }

        public MyWebClient(int timeout)
        {
            this.Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            // The cast assumes an HTTP or HTTPS address.
            var request = (HttpWebRequest)base.GetWebRequest(address);
            request.Timeout = this.Timeout * 1000;


            request.ReadWriteTimeout = this.Timeout * 1000;

            return request;
        }
    }

    public static class WebHelper
    {

        public static string UserId;
        public static string CompanyId;
        public static string CompanyKey;
        public static string GetPostData(string strInterfaceNo,string strJson,string strCommitInterfaceInfo)
        {
            string strRet = "yh_id={0}&qy_id={1}&&key={2}&method={3}&biz_content={4}&jkxq={5}";
            // Each value is URL-encoded so that & or = inside the JSON cannot split the form
            // fields.
            strRet = string.Format(strRet, HttpUtility.UrlEncode(UserId), HttpUtility.UrlEncode(CompanyId), HttpUtility.UrlEncode(CompanyKey),
                HttpUtility.UrlEncode(strInterfaceNo), HttpUtility.UrlEncode(strJson), HttpUtility.UrlEncode(strCommitInterfaceInfo));
            return strRet;
        }

        public static string SynUrl = "http://sync.example/yun/api";

        /// <summary>
        /// The suffix is appended directly to SynUrl, so it must carry its own leading / or ?.
        /// </summary>
        public static string GetByUrlAfter(string strUrlAfter)
        {
            MyWebClient wc = new  MyWebClient(10);
            var replyBytes = wc.DownloadData(SynUrl + strUrlAfter);
            return Encoding.UTF8.GetString(replyBytes);
        }

        /// <summary>
        /// The body is sent as given in UTF-8, labelled as form data; GetPostData output fits this.
        /// </summary>
        public static string Post(string strUrl,string strJsonData)
        {
            byte[] dataToSend = Encoding.UTF8.GetBytes (strJsonData);
            MyWebClient wc = new MyWebClient(10);
            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            var replyBytes = wc.UploadData(strUrl, "POST", dataToSend);
            return Encoding.UTF8.GetString(replyBytes);
        }

        public static string Post(string strJsonData)
        {
            return Post(SynUrl, strJsonData);
        }


    }

}
