/*
 * Sends a whole table to a web endpoint as one batch. SaveJsonData forwards to K3ToScmBatchSave,
 * which serializes ResultTable to JSON and posts it as body along with the account and password to
 * host plus wb_bd_id. It logs the input entity, the request and the reply, then maps the reply's
 * nested code to an ok or failure LogEntity. Any exception is returned as a failure entry.
 * GetJsonData is not supported.
 */
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using cyraRo.SCM.BO;
using System;
using System.Collections.Specialized;
using System.Data;

namespace cyraRo.Plugins
{
    public class K3ToScm : ISaveJsonData,IGetJsonData
    {
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            return K3ToScmBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
        }

        public LogEntity K3ToScmBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            try
            {
                DataTable sourceTable = saveReadEntity.ResultTable;

                // An empty table is reported as a failure without posting. A null table throws
                // here and ends up in the catch below.
                if (sourceTable.Rows.Count == 0) return new LogEntity { CodeNo = StrRes.s_failure, Msg = "没有数据可提交" };//没有数据
                String host = webDsDataEntity.sys_host;
                string userNo = webDsDataEntity.sys_user_no;
                string dbName = webDsDataEntity.sys_db_name;
                string userPwd = webDsDataEntity.sys_user_pswd;

                String url = host + formEntity.wb_bd_id; //bd_id 
                String jsonData = JsonHelper.SerializeObject(saveReadEntity.ResultTable);
                // The whole incoming entity is logged, not just the table that gets posted.
                AppLog.Info(new LogEntity { CodeNo = "0", Msg = "收到:" + JsonHelper.SerializeObject(saveReadEntity) });

                AppLog.Info(new LogEntity { CodeNo = "0", Msg = "提交:" + jsonData });

                NameValueCollection nvc = new NameValueCollection{
                                {"zh",userNo},
                                {"mm",userPwd},
                                {"body",jsonData}
                            };


                String jsonResult = AxWeb.DoWebPost(url, nvc);

                AppLog.Info(new LogEntity { CodeNo = "0", Msg = "结果:" + jsonResult });
                ScmWebResp orgResp = JsonHelper.DeserializeJsonToObject<ScmWebResp>(jsonResult);//反序列化成对象
                // The integer code is formatted as text, so it must match StrRes.s_ok exactly as a
                // string. On failure, the whole response is re-serialized into Msg.
                if (orgResp.data.code.ToString() != StrRes.s_ok ) //对方数据库发生异常
                {
                 
                    return new LogEntity
                    {
                        CodeNo = StrRes.s_failure,
                        Msg = JsonHelper.SerializeObject(orgResp) 
                    };
                }
                else
                {
                    // On success, the server's msg is passed through as the log message.
                    return new LogEntity //成功数量
                    {
                        CodeNo = StrRes.s_ok,
                        Msg = orgResp.data.msg,
                        Exception = null
                    }; 
                }
         
            }
            catch (Exception ex)
            {
                // Network, serialization and deserialization errors all become a failure entry
                // that carries the exception.
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }
        public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
        {
            throw new NotSupportedException();
        }
    }
}
