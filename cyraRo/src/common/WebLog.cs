/*
 * Uploads one log entry to the web log service. It fills the entry with user and machine fields
 * from App, posts it as JSON form data with the access token, and checks the response code. A
 * non-OK code is written back into AppShare as a local memory log.
 */
using cyraRo.BO.Pub;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using System;
using System.Collections.Specialized;

namespace cyraRo.common
{
    public static class WebLog
    {
        /// <summary>
        /// 写web表
        /// </summary>
        /// <param name="logEntity"></param>
        public static void Info(LogEntity logEntity)
        {
            var logItem = new WebLogItem
            {
                log_host = App.Instance.User.User_Host,
                log_user_name = App.Instance.User.User_Name,
                log_mac = App.Instance.User.User_Mac,
                log_ipv4 = App.Instance.User.User_Ipv4,
                log_ipv6 = App.Instance.User.User_Ipv6,

                log_time = DateTime.Now.ToString(StrRes.s_time_format),
                access_token = App.Instance.Access_Token,
                log_msg = logEntity.Msg,
                rows_count = logEntity.RowsCount,
                data_size = logEntity.DataSize,
                run_code = logEntity.CodeNo,
                jk_id = logEntity.IntfId
            };

            // The item is sent as JSON in a form field named "json", alongside the access token as
            // its own field.
            var postJson = logItem.SerializeObject();
            var postData = new NameValueCollection
            {
                {"json", postJson},
                {StrRes.csf_access_token, App.Instance.Access_Token}
            };

            var baseUrl = StrRes.cs_cyraro_base_url;
            var gateWayUrl = StrRes.csc_Api_Log_Add;
            var apiUrl = baseUrl + gateWayUrl;

            var result = AxWeb.DoWebPost(apiUrl, postData);

            // Any code other than the OK string counts as failure, including an empty one. The
            // service's message and the original message are both kept in the local entry.
            var code = result.GetJsonItemValue(StrRes.csf_code);
            if (code != StrRes.s_ok)
            {
                var msg = result.GetJsonItemValue(StrRes.csf_msg);
                // The failure is kept in the local log, so the lost entry is seen.
                AppShare.Instance.Info(new LogEntity { CodeNo = code, Msg = "上传日志失败。" + msg + " " + logEntity.Msg, IsMemDbLog = true });
            }
        }
    }
}
