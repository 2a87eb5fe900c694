/*
 * AxWeb wraps every call the client makes to the cloud service. Each method builds a form-field
 * collection that carries the token from App.Instance.Access_Token, joins the base URL with an
 * endpoint path, posts through DoWebPost and then reads the "code" or "data" item or deserializes
 * the whole reply. The token is read at call time, so a call made before login sends whatever
 * value the property holds then. LoadApiSystemXzList and LoadApiFormXzList also replace the shared
 * static caches App.WebSystemList and App.WebFormList, while the other methods only return what
 * they fetched. Failure handling varies: some methods return an entity with an error code and
 * Exception, the lookups return null, and the unwrapped ones let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using cyraRo.Misc;
using cyraRo.Helper;
using cyraRo.Res;
using cyraRo.BO.Web;

using cyraRo.Log;
namespace cyraRo.Intf.Web
{
    /// <summary>
    /// cyraRo与Web端交互
    /// </summary>
    public static class AxWeb
    {
        /// <summary>
        /// Never throws for network or HTTP errors. Failures come back as JSON
        /// {"code":"1","msg":...}, so callers parse a failure the same way as a service response.
        /// </summary>
        public static string DoWebPost(string strUrl, NameValueCollection parameters)
        {
            // The try also covers creating the client, so an exception such as one from a
            // malformed URL becomes the same JSON failure string as a network error.
            try
            {
                // A new WebClient is created for each call and disposed at the end of the using
                // block, so calls made through this method share no client headers or settings.
                using (WebClient webClient = new WebClient())
                {
                    // UploadValues posts the collection form-urlencoded; the response bytes are
                    // decoded as UTF-8.
                    byte[] responsebytes = webClient.UploadValues(strUrl, parameters);
                    // The body is decoded as UTF-8 whatever charset the response headers declare.
                    string respJson = Encoding.UTF8.GetString(responsebytes);
                    return respJson;
                }
            }
            catch (Exception ex)
            {
                // The entity's LogLevel field marks this as an error, even though it is written
                // through AppLog.Info.
                AppLog.Info(new LogEntity() { LogLevel = "error", Msg = "提交出错。" + ex.Message });
                // The keys are the same StrRes field names that callers look up with
                // GetJsonItemValue, so a code read from this text gives StrRes.s_error and the
                // message holds the exception text.
                var res = new Dictionary<string, string>() {
                    { StrRes.csf_code, StrRes.s_error },
                    { StrRes.csf_msg , ex.Message }
                };
                return JsonHelper.SerializeObject(res);
            }

        }

        /// <summary>
        /// 获取用户所设置接口的任务信息
        /// </summary>
        public static WebTaskListEntity GetApiInterfaceMyList()
        {
            // The try surrounds the whole request, so a failure anywhere from building the
            // parameters to deserializing comes back as an entity that carries the error code and
            // the exception.
            try
            {
                // page and limit are sent empty, and the value of an empty field is left to the
                // service.
                NameValueCollection parameters = new NameValueCollection()
                {
                    {"page",""},
                    {"limit",""},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
                // The two StrRes parts are joined as they are, with no separator added, so the
                // slash between base URL and path has to be part of one of them; every method in
                // this class builds its URL this way.
                var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_interface_mylist;
                string respJson = DoWebPost(url, parameters);
                var webEntity = JsonHelper.
                    DeserializeJsonToObject<WebTaskListEntity>(respJson);
                // If deserialization gives null, this line throws NullReferenceException, and the
                // catch below turns it into an error entity that has no msg.
                webEntity.ReturnJson = respJson;
                return webEntity;
            }
            catch (Exception ex)
            {
                // Also catches deserialization failures, for example a null result when the
                // response JSON is empty.
                return new WebTaskListEntity() { code = StrRes.s_error, Exception = ex };
            }
        }

        /// <summary>
        /// Fetches run statistics for one interface, sent as "jk_id". There is no try, so only the
        /// code check below protects the deserialization step.
        /// </summary>
        public static TaskRunInfoResult GetInterfaceRunInfo(string strIntfId)
        {
            NameValueCollection parameters = new NameValueCollection()
                {
                    {"jk_id",strIntfId},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_Api_Log_TongJi;
            string respJson = DoWebPost(url, parameters);

            // A "1" code, including the one DoWebPost builds on failure, yields an empty data
            // object instead of deserializing.
            var code = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_code);
            TaskRunInfoResult runResult;
            // For example, when the network call fails the caller gets an empty data object, and
            // ReturnJson holds the failure JSON with the exception message in it.
            if (code == StrRes.s_error)
            {
                runResult = new TaskRunInfoResult()
                {
                    data = new TaskRunInfoResultData()
                };
            }
            else
            {
                // A success code with a body that does not deserialize lets the exception reach
                // the caller; a null result makes the next line throw.
                runResult = JsonHelper.DeserializeJsonToObject<TaskRunInfoResult>(respJson);
            }
            // ReturnJson is set in both branches, so the raw reply, including any failure message,
            // is always available to the caller.
            runResult.ReturnJson = respJson;
            return runResult;
        }

        /// <summary>
        /// 删除当前用户下的无效接口
        /// </summary>
        /// <param name="strInterfaceId">接口ID</param>
        /// <returns>返回操作结果</returns>
        public static WebReturnResult DelInvalidInterfaceById(string strInterfaceId)
        {
            // Deletes one interface by its id, which is sent under StrRes.csf_id.
            var parameters = new NameValueCollection()
                {
                    {StrRes.csf_id,strInterfaceId },
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };

            var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_interface_del;
            string respJson = DoWebPost(url, parameters);

            // Not wrapped in try, so a response that does not deserialize surfaces to the caller
            // as an exception.
            var res = JsonHelper.
                    DeserializeJsonToObject<WebReturnResult>(respJson);
            // A null deserialization result throws NullReferenceException here.
            res.ReturnJson = respJson;
            return res;
        }

        /// <summary>
        /// 根据接口ID获取接口详情信息
        /// </summary>
        /// <param name="strId">接口ID</param>
        public static WebTaskDataEntity GetUserInterfaceById(string strId)
        {
            var parameters = new NameValueCollection()
                {
                    {StrRes.csf_id, strId},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };

            //构造请求地址、以及post参数 
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_Api_Interface_Get;
            //获取相应的响应数据
            try
            {
                // DoWebPost does not throw for request failures, so this catch mainly guards the
                // JSON reads and the deserialization.
                string respJson = DoWebPost(url, parameters);

                string code = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_code);
                // Any code other than "0", including the "1" from DoWebPost, returns null.
                if (code != StrRes.s_ok)
                    return null;
                // Only the "data" item is deserialized into the entity, and ReturnJson is not set
                // on it, unlike most of the other fetch methods.
                string datas = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_data);
                var interfaceEntity = JsonHelper.
                    DeserializeJsonToObject<WebTaskDataEntity>(datas);
                return interfaceEntity;
            }
            catch (Exception ex)
            {
                // This entity sets no LogLevel, unlike the one DoWebPost writes on failure.
                AppLog.Info(new LogEntity() { Msg = "获取接口" + strId + "失败:" + ex.Message });
                return null;
            }
        }

        /// <summary>
        /// 获取用户的云端公司账套明细列表
        /// </summary>
        public static WebCorpListEntity LoadApiSystemCsList()
        {
            // The try covers the request and the deserialization, so any failure becomes an entity
            // with the error code.
            try
            {
                NameValueCollection parameters = new NameValueCollection()
                {
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
                var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_system_cslist;
                string respJson = DoWebPost(url, parameters);
                //将公司列表信息转换为实体 
                var corpListEntity = JsonHelper.
                    DeserializeJsonToObject<WebCorpListEntity>(respJson);
                corpListEntity.ReturnJson = respJson;
                return corpListEntity;
            }
            catch (Exception ex)
            {
                // This catch puts the exception text in msg as well as in Exception;
                // GetWebSystemList and GetWebDataSourceList set only code and Exception.
                return new WebCorpListEntity()
                {
                    code = StrRes.s_error,
                    msg = ex.Message,
                    Exception = ex
                };
            }

        }
        /// <summary>
        /// Posts to the same endpoint as LoadApiSystemXzList but only returns the list;
        /// App.WebSystemList is left unchanged.
        /// </summary>
        public static WebSystemListEntity GetWebSystemList()
        {
            try
            {
                NameValueCollection parameters = new NameValueCollection()
                {
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
                var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_system_xzlist;
                string respJson = DoWebPost(url, parameters);
                var sysListEntity = JsonHelper.
                    DeserializeJsonToObject<WebSystemListEntity>(respJson);
                sysListEntity.ReturnJson = respJson;
                return sysListEntity;
            }
            catch (Exception ex)
            {
                return new WebSystemListEntity()
                {
                    code = StrRes.s_error,
                    Exception = ex
                };
            }
        }
        /// <summary>
        /// Posts to the same list endpoint as GetWebSystemList and keeps the systems whose id is
        /// one of the comma separated sysIds.
        /// </summary>
        public static List<WebSystemDataEntity> GetApiSystemXzListByIds(string sysIds)
        {
            // There is no try, so exceptions from the JSON helpers reach the caller.
            NameValueCollection parameters = new NameValueCollection()
                {
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_system_xzlist;
            string respJson = DoWebPost(url, parameters);
            // The full response body is written to the log on every call.
            AppLog.Info(new LogEntity() { Msg = respJson });
            // data is the JSON text of the "data" array, which is turned into a list below; the
            // top-level code is never checked, so a failure reply simply yields no data item.
            var data = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_data);
            var sysEntityList = JsonHelper.
                DeserializeJsonToList<WebSystemDataEntity>(data);
            // The ids must match exactly. For example, with sysIds "a,c" and entities a, b and c,
            // entities a and c are kept; "a, c" would keep only a, because the second id would be
            // " c". A null sysIds throws as soon as one entity is tested.
            return sysEntityList?.FindAll(r => Array.IndexOf(sysIds.Split(','), r._id) >= 0);
        }

        /// <summary>
        /// 加载系统列表信息 表单编辑界面也用到
        /// </summary>
        public static WebReturnResult LoadApiSystemXzList()
        {
            try
            {
                NameValueCollection parameters = new NameValueCollection()
                {
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
                var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_system_xzlist;
                string respJson = DoWebPost(url, parameters);
                // Replaces the shared cache. If deserialization throws or gives null, the previous
                // list stays in place and its code and msg are reported with the exception text.
                var sysList = JsonHelper.
                    DeserializeJsonToObject<WebSystemListEntity>(respJson);
                sysList.ReturnJson = respJson;
                // The cache is replaced only after deserialization and the ReturnJson assignment
                // succeed, so it never holds the null result of a failed parse.
                App.WebSystemList = sysList;
                return new WebReturnResult
                {
                    code = App.WebSystemList.code,
                    msg = App.WebSystemList.msg,
                    ReturnJson = App.WebSystemList.ReturnJson
                };
            }
            catch (Exception ex)
            {
                // Because the cache was not replaced, code here is the previous load's code. If
                // the previous load succeeded, this failure still reports the success code and
                // only the added exception text in msg shows that something went wrong.
                return new WebReturnResult
                {
                    code = App.WebSystemList.code,
                    msg = App.WebSystemList.msg + "\n" + ex.Message,
                    ReturnJson = App.WebSystemList.ReturnJson
                };
            }
        }

        /// <summary>
        /// Fetches a single system by id from a different endpoint than the list methods.
        /// </summary>
        public static WebSystemDataEntity GetSystemXzDataEntityById(string strSystemId)
        {
            var parameters = new NameValueCollection()
                {
                    {StrRes.csf_id,strSystemId},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_system_xt;
            string respJson = DoWebPost(url, parameters);
            // A missing or empty "data" item is treated as "not found" and returns null.
            var data = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_data);
            if (string.IsNullOrEmpty(data))
                return null;
            else
            {
                var sysEntity = JsonHelper.
                DeserializeJsonToObject<WebSystemDataEntity>(data);
                // The entity is built from the "data" item, but ReturnJson stores the whole reply.
                sysEntity.ReturnJson = respJson;
                return sysEntity;
            }
        }


        /// <summary>
        /// The caller supplies the endpoint path. The result is returned only; it is not stored in
        /// App.WebSystemClassList or App.WebDsClassList here.
        /// </summary>
        public static WebNameListEntity GetWebNameListEntityByUrl(string strUrl)
        {
            NameValueCollection parameters = new NameValueCollection()
                {
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + strUrl;
            string respJson = DoWebPost(url, parameters);
            // Only "data" is checked, but the whole response is deserialized into the entity.
            var data = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_data);
            if (string.IsNullOrEmpty(data))
                return null;
            else
            {
                var nameEntity = JsonHelper.
                DeserializeJsonToObject<WebNameListEntity>(respJson);
                nameEntity.ReturnJson = respJson;
                return nameEntity;
            }
        }

        /// <summary>
        /// There is no try, so a reply that does not deserialize, or one that deserializes to null,
        /// throws to the caller.
        /// </summary>
        public static WebReturnResult DelUserSystemById(string strSystemId)
        {
            var parameters = new NameValueCollection()
                {
                    {StrRes.csf_id,strSystemId },
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_system_delwoxt;
            string respJson = DoWebPost(url, parameters);
            var res = JsonHelper.
                    DeserializeJsonToObject<WebReturnResult>(respJson);
            res.ReturnJson = respJson;
            return res;
        }

        /// <summary>
        /// 加载表单列表信息 formDataList页面也用到
        /// </summary>
        public static WebReturnResult LoadApiFormXzList()
        {
            try
            {
                // "changshang" is sent empty; the service decides what an empty value means.
                NameValueCollection parameters = new NameValueCollection()
                {
                    {"changshang", ""},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
                var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_form_xzlist;
                string respJson = DoWebPost(url, parameters);
                // Replaces the shared form cache that GetFormById searches. If deserialization
                // throws or gives null, the previous cache stays in place.
                var formList = JsonHelper.
                    DeserializeJsonToObject<WebFormListEntity>(respJson);
                formList.ReturnJson = respJson;
                // Once this assignment runs, GetFormById searches the new list.
                App.WebFormList = formList;
                return new WebReturnResult
                {
                    code = App.WebFormList.code,
                    msg = App.WebFormList.msg,
                    ReturnJson = App.WebFormList.ReturnJson
                };
            }
            catch (Exception ex)
            {
                // As in LoadApiSystemXzList, a failure reports the previous cache's code, so a
                // failed reload can carry a success code with the exception text in msg.
                return new WebReturnResult
                {
                    code = App.WebFormList.code,
                    msg = App.WebFormList.msg + "\n" + ex.Message,
                    ReturnJson = App.WebFormList.ReturnJson
                };
            }
        }

        /// <summary>
        /// 根据系统ID获取相应的表单列表信息
        /// </summary>
        /// <param name="sysId">系统ID</param>
        public static WebReturnResult GetFormListBySystemId(string sysId, ref WebFormListEntity formEntity)
        {
            try
            {
                NameValueCollection parameters = new NameValueCollection()
                {
                    {"xt_id" ,sysId},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
                // Uses the same endpoint as LoadApiFormXzList but filters on "xt_id", and leaves
                // App.WebFormList unchanged.
                var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_form_xzlist;
                string respJson = DoWebPost(url, parameters);
                // formEntity is passed by ref, so the caller's variable is overwritten on success.
                // The catch reads the caller's entity, which may be null (passed so, or a null
                // result); a null one reports no code, that is a failure.
                formEntity = JsonHelper.
                    DeserializeJsonToObject<WebFormListEntity>(respJson);
                formEntity.ReturnJson = respJson;
                return new WebReturnResult
                {
                    code = formEntity.code,
                    msg = formEntity.msg,
                    ReturnJson = formEntity.ReturnJson
                };
            }
            catch (Exception ex)
            {
                return new WebReturnResult
                {
                    code = formEntity?.code,
                    msg = "GetFormListBySystemId\n" + formEntity?.msg + "\n" + ex.Message,
                    ReturnJson = formEntity?.ReturnJson
                };
            }
        }
        /// <summary>
        /// There is no try, so only an empty "data" item is turned into null; a body that does not
        /// parse throws to the caller.
        /// </summary>
        public static WebFormDataEntity GetFormDataEntityById(string strFormId)
        {
            var parameters = new NameValueCollection()
                {
                    {StrRes.csf_id,strFormId},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_Api_Form_Get;
            string respJson = DoWebPost(url, parameters);
            var data = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_data);
            // A failed request leaves data empty; like the sibling lookups this returns null.
            if (string.IsNullOrEmpty(data))
                return null;
            var formEntity = JsonHelper.
                DeserializeJsonToObject<WebFormDataEntity>(data);
            // The entity comes from the "data" item, while ReturnJson keeps the whole reply.
            formEntity.ReturnJson = respJson;
            return formEntity;
        }

        /// <summary>
        /// 批量获取当前表单
        /// </summary>
        public static List<WebFormDataEntity> GetFormListByIds(string formIds)
        {
            // formIds is passed to the service unchanged and the service does the filtering,
            // unlike GetApiSystemXzListByIds, which filters locally.
            NameValueCollection parameters = new NameValueCollection()
                {
                    {"bd_ids",formIds},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_form_xzlist;
            string respJson = DoWebPost(url, parameters);
            var code = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_code);
            // Any code other than StrRes.s_ok is logged with the raw response, and the method
            // returns null.
            if (StrRes.s_ok != code)
            {
                AppLog.Info(new LogEntity() { CodeNo = code, Msg = respJson });
                return null;
            }
            var data = JsonHelper.GetJsonItemValue(respJson, StrRes.csf_data);
            // The list is returned without ReturnJson, and a null deserialization result passes
            // straight through to the caller.
            var formEntityList = JsonHelper.
                DeserializeJsonToList<WebFormDataEntity>(data);
            return formEntityList;
        }




        /// <summary>
        /// Same pattern as DelUserSystemById, using the form delete endpoint.
        /// </summary>
        public static WebReturnResult DelUserFormById(string strFormId)
        {
            var parameters = new NameValueCollection()
                {
                    {StrRes.csf_id,strFormId },
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_form_wodel;
            string respJson = DoWebPost(url, parameters);
            var res = JsonHelper.
                    DeserializeJsonToObject<WebReturnResult>(respJson);
            res.ReturnJson = respJson;
            return res;
        }

        /// <summary>
        /// 获取云端我的数据源列表信息
        /// </summary>
        public static WebDsListEntity GetWebDataSourceList()
        {
            // On failure the entity carries the error code and the exception but no msg.
            try
            {
                NameValueCollection parameters = new NameValueCollection()
                {
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
                var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_shujuyuan_list;
                string respJson = DoWebPost(url, parameters);
                var dataSourceEntity = JsonHelper.
                    DeserializeJsonToObject<WebDsListEntity>(respJson);
                dataSourceEntity.ReturnJson = respJson;
                return dataSourceEntity;
            }
            catch (Exception ex)
            {
                return new WebDsListEntity()
                {
                    code = StrRes.s_error,
                    Exception = ex
                };
            }
        }
        /// <summary>
        /// 删除指定的数据源
        /// </summary>
        public static WebReturnResult DeleteWebDataSourceList(string strId)
        {
            // Unlike the other delete methods, this one is wrapped in try, so a bad reply comes
            // back as an error result instead of an exception.
            try
            {
                NameValueCollection parameters = new NameValueCollection() {
                    {StrRes.csf_id, strId},
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
                var url = StrRes.cs_cyraro_base_url + StrRes.cs_api_shujuyuan_del;
                string respJson = DoWebPost(url, parameters);
                var dataEntity = JsonHelper.
                       DeserializeJsonToObject<WebReturnResult>(respJson);
                dataEntity.ReturnJson = respJson;
                return dataEntity;
            }
            catch (Exception ex)
            {
                return new WebReturnResult()
                {
                    code = StrRes.s_error,
                    Exception = ex
                };
            }
        }


        /// <summary>
        /// Returns the raw reply text; on a request failure this is the error JSON that DoWebPost
        /// builds, so callers have to check its code before using it.
        /// </summary>
        public static string GetVersionJson()
        {
            NameValueCollection parameters = new NameValueCollection()
                {
                    {StrRes.csf_access_token, App.Instance.Access_Token}
                };
            var url = StrRes.cs_cyraro_base_url + StrRes.cs_version_url;
            string respJson = DoWebPost(url, parameters);
            return respJson;
        }

    }
}
