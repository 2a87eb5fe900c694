/*
 * Logs in to a JSON-over-HTTP service and posts form operations to it. Every call goes through
 * AsyncRequest, which wraps an already-serialized parameter array in a request envelope, posts it
 * and returns the response text with an error prefix removed. ValidateUser checks that the
 * settings are filled in, sends the login array and records the success flag and the server
 * message. Execute resolves an action URL and sends the form id with the data, or the data alone
 * for bill queries. One static cookie container is shared by every instance, so cookies set by the
 * login response are sent on later calls from any instance.
 */
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;

namespace Kingdee.AlleTra
{
    /// <summary>
    /// Http客户端
    /// </summary>
    public class AlleTraHttpClient : cyraRo.Intf.ITestSysConfig
    {
        private string BaseUrl;
        private string DbId;
        private string UserName;
        private string UserPswd;
        private int LCID;
        /// <summary>
        /// Starts false and is set only by ValidateUser from the server's IsSuccessByAPI flag.
        /// </summary>
        private bool IsValidUser;

        /// <summary>
        /// Holds either the first missing-setting message from CheckInitArgs or the server's
        /// Message after a login.
        /// </summary>
        private string _checkMsg;//有效性检测信息
        public string CheckMsg { get { return _checkMsg; } }


        #region AlleTraHttpClient

        /// <summary>
        /// Leaves every setting null, so ValidateUser on such an instance stops at the missing
        /// server URL.
        /// </summary>
        public AlleTraHttpClient(){}

        public AlleTraHttpClient(string strBaseUrl, string strDbName, string strUserName, string strUserPswd, int iLCID)
        {
            this.BaseUrl = strBaseUrl;
            // Callers pass the data source's port field here; it is sent fourth in the login array.
            this.LCID = iLCID;
            this.UserName = strUserName;
            this.UserPswd = strUserPswd;
            this.DbId = strDbName;
            this.IsValidUser = false;
        }

        #endregion

        /// <summary>
        /// Cookie 
        /// </summary>
        static CookieContainer Cookie = new CookieContainer();




        #region 请求，返回Json


        /// <summary>
        /// 接口请求，返回Post， Json格式字符
        /// </summary>
        /// <param name="strActionUrl"></param>
        /// <param name="strContent"></param>
        /// <returns></returns>
        private string AsyncRequest(string strActionUrl, string strContent)
        {
            var httpRequest = System.Net.WebRequest.Create(strActionUrl) as System.Net.HttpWebRequest;
            httpRequest.Method = "POST";
            httpRequest.ContentType = "application/json";
            httpRequest.CookieContainer = Cookie;
            httpRequest.Timeout = 600000;//10*60*1000 10 分钟超时 

            JObject jsonObj = new JObject();
            // The envelope's "parameters" is the JSON array already serialized to text, so it
            // travels as a JSON string inside the body: ["db","user","pw",2052] becomes
            // "[\"db\",\"user\",\"pw\",2052]".
            jsonObj.Add("format", 1);
            jsonObj.Add("useragent", "ApiClient");
            // rid is the hash code of a fresh GUID's text, so it is an int written as text and can
            // be negative.
            jsonObj.Add("rid", Guid.NewGuid().ToString().GetHashCode().ToString());
            jsonObj.Add("parameters", strContent);
            jsonObj.Add("timestamp", DateTime.Now);
            jsonObj.Add("v", "1.0");

            var strData = jsonObj.ToString();
            byte [] requestBytes = Encoding.UTF8.GetBytes(strData); 
            using (var stream = httpRequest.GetRequestStream())
            {
                stream.Write(requestBytes, 0, requestBytes.Length);
                stream.Flush();
            }

            // 返回 Json 响应 
            var responseStream = httpRequest.GetResponse().GetResponseStream();
            // Stream ==》 String 
            using (var readerStream = new StreamReader(responseStream))
            {
                var responseText = readerStream.ReadToEnd();
                return ValidateResult(responseText);
            }
        }

        /// <summary>
        /// 返回结果验证
        /// </summary>
        /// <param name="responseText"></param>
        /// <returns></returns>
        private static string ValidateResult(string responseText)
        {
            // A body such as "response_error:abc" comes back as "abc". Any other text is returned
            // unchanged.
            if (responseText.StartsWith("response_error:"))
                return responseText.Substring("response_error:".Length);
            return responseText;
        }


  

        #endregion
        #region 接口认证


        /// <summary>
        /// 请求参数检查
        /// </summary>
        private bool CheckInitArgs()
        {
            // A message left by an earlier login on this instance is cleared first.
            _checkMsg = string.Empty;
            // Only the first missing setting is reported, in the order URL, database, user,
            // password. LCID is not checked.
            if(string.IsNullOrEmpty(BaseUrl))
                _checkMsg="服务器网址不能为空";
            else if(string.IsNullOrEmpty(DbId))
                _checkMsg="数据库实例不能为空";
            else if(string.IsNullOrEmpty(UserName)) 
                _checkMsg="用户名不能为空";
            else if (string.IsNullOrEmpty(UserPswd))
                _checkMsg="密码不能为空";
            // True only when no check above left a message.
            return string.IsNullOrEmpty(_checkMsg);
        }

        /// <summary>
        /// Builds a separate client from the data source fields, so this instance's settings and
        /// login state stay unchanged. Network and parse exceptions become failure entries carrying
        /// the exception message.
        /// </summary>
        public  cyraRo.Log.LogEntity TestConnection(cyraRo.BO.Web.WebDsDataEntity webDsDataEntity)
        {
            string strBaseUrl = webDsDataEntity.sys_host;
            string strUserName = webDsDataEntity.sys_user_no;
            string strDbName = webDsDataEntity.sys_db_name;
            string strUserPswd = webDsDataEntity.sys_user_pswd;            
            string strPort= webDsDataEntity.sys_port;
            try
            {
                // A non-numeric or blank port comes back as a failure entry from the catch below.
                // A null port becomes 0.
                int iPort=Convert.ToInt32(strPort);
                AlleTraHttpClient ap = new AlleTraHttpClient(strBaseUrl, strDbName, strUserName,strUserPswd, iPort);
                bool IsPass = ap.ValidateUser();
                if (IsPass)
                {
                    return new cyraRo.Log.LogEntity() { CodeNo = cyraRo.Res.StrRes.s_ok, Msg = "连接成功" };
                }
                else
                {
                    return new cyraRo.Log.LogEntity() { CodeNo = cyraRo.Res.StrRes.s_failure, Msg = "连接失败" };
                  
                }

            }
            catch (Exception ex)
            {
                return new cyraRo.Log.LogEntity() { CodeNo = cyraRo.Res.StrRes.s_failure, Msg = ex.Message,Exception=ex };

            }
           
        }


        /// <summary>
        /// 验证接口，IsSuccessByAPI 为 True 时登录成功
        /// IsSuccessByAPI  false 登录失败
        /// </summary>
        /// <returns></returns>
        public bool ValidateUser()
        {
            // No request is sent when a setting is missing, and CheckMsg then holds the reason.
            if (!CheckInitArgs()) return false;
            string url = AlleTraApi.GetUrl(BaseUrl, AlleTraActionEnum.ValidateUser);
            // Sent in this order, as database, user, password, then the LCID value.
            object[] datas = new object[] { DbId, UserName, UserPswd, LCID };
            string jsonDatas = JsonConvert.SerializeObject(datas);
            var jsonRes = AsyncRequest(url, jsonDatas);
            this.IsValidUser = JObject.Parse(jsonRes)["IsSuccessByAPI"].Value<bool>();
            // Overwrites CheckMsg with the server message whether the login passed or failed.
            this._checkMsg= JObject.Parse(jsonRes)["Message"].Value<string>();
            return this.IsValidUser;
        }


   

        #endregion

        #region 统一接口入口

 




        /// <summary>
        /// 统一执行接口 
        /// </summary>
        /// <param name="formId"></param>
        /// <param name="strJsonData"></param>
        /// <param name="actionEnumType"></param>
        /// <returns></returns>
        public string Execute(string formId, string strJsonData,AlleTraActionEnum actionEnumType)
        {
            string strUrl = AlleTraApi.GetUrl(BaseUrl, actionEnumType);
            List<object> datas = new List<object>() { formId, strJsonData };
            // A bill query sends only the query JSON and ignores formId. Every other action sends
            // ["formId","json"], with the JSON carried as a string element.
            if (actionEnumType == AlleTraActionEnum.ExecuteBillQuery)
                datas = new List<object>() { strJsonData };
            string jsonDatas = JsonConvert.SerializeObject(datas);
            var jsonRes = AsyncRequest(strUrl, jsonDatas);
            // The raw response text is returned unparsed, so callers read success or failure from
            // its content.
            return jsonRes;
        }



        /// <summary>
        /// 统一执行接口
        /// </summary>
        /// <param name="formId"></param>
        /// <param name="strJsonData"></param>
        /// <param name="strAction"></param>
        /// <returns></returns>
        public string Execute(string formId, string strJsonData, string strAction)
        {
            // The action name is resolved by AlleTraApi.GetUrl, and the resolved URL rather than
            // the name decides the payload shape below.
            string strUrl = AlleTraApi.GetUrl(BaseUrl,strAction);
            List<object> datas = new List<object>() { formId, strJsonData };
            // Every name that GetUrl maps to the bill query (any casing or the Chinese alias)
            // sends only the query JSON.
            if (strUrl == AlleTraApi.GetUrl(BaseUrl, AlleTraActionEnum.ExecuteBillQuery))
                datas = new List<object>() { strJsonData };
            string jsonDatas = JsonConvert.SerializeObject(datas);
            var jsonRes = AsyncRequest(strUrl, jsonDatas);
            return jsonRes;
        }



        #endregion
    }

}
