/*
 * Serializes one form's result table to JSON, logs it before and after URL-encoding, and posts it
 * to the host named in the data-source entity. A BOCommitInterfaceInfo description, filled from
 * form and data-source fields plus fixed values, is serialized separately and passed with the
 * encoded data. JJWebHelper builds the request body and sends it. The reply is parsed as JJResult
 * and returned as a LogEntity with an ok or error code.
 */
using System;
using System.Web;

using System.Data;
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Log;

using cyraRo.Intf.Web;
using PridaZa.Plugins.BO;

namespace cyraRo.Plugins
{
    /// <summary>
    /// Implements cyraRo.Intf.ISaveJsonData by posting one form's result table through
    /// JJWebHelper and turning the reply into a LogEntity.
    /// </summary>
    public class PribeZaUpStd : cyraRo.Intf.ISaveJsonData
    {
        /// <summary>
        /// Only saveReadEntity is null-checked; formEntity and webDsDataEntity are dereferenced
        /// directly.
        /// </summary>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        { 
 
            if ( saveReadEntity == null)
                   return  new LogEntity() {CodeNo = Res.StrRes.s_error, Msg ="来源数据表为空" } ;
            
               DataTable dtData =  saveReadEntity.ResultTable;
                String jsonData  =  Helper.JsonHelper.SerializeObject(dtData );
                AppLog.Info(new LogEntity() { CodeNo = "1", Msg = formEntity.FullFormName +":" + jsonData });
                //编码json数据
                String EnCodeAfterData = HttpUtility.UrlEncode( jsonData );
                 // The encoded form is what actually goes into the post body, so both logs
                 // together show the data before and after encoding.
                 AppLog.Info(new LogEntity() { CodeNo = "2", Msg = formEntity.FullFormName + ":" + EnCodeAfterData });

                //经济，算法都规定采用json格式，那么这里传入的json 数据，封装内容： 
                BOCommitInterfaceInfo jsoninfo = new BOCommitInterfaceInfo();
                jsoninfo.jkbh = "0000"; // 系统平台ID
                jsoninfo.jkmc = formEntity.FormName ;  //交互名称
                jsoninfo.sql = "";
                jsoninfo.rj = webDsDataEntity.sys_full_name;  //  业务数据所属的最顶层的ullname , 法人信息

                jsoninfo.zxzq = "10"; //执行周期
                jsoninfo.lxxx = ""; // （联系信息）

                jsoninfo.xsdj = "1"; //  测点数据时间精度
                // The description is serialized on its own and sent beside the encoded data, not
                // inside it.
                String strJsonInfo = Helper.JsonHelper.SerializeObject(jsoninfo);

                String strHostUrl = webDsDataEntity.sys_host;
                JJWebHelper helper = new JJWebHelper( strHostUrl );
                    helper.UserId = webDsDataEntity.sys_user_no ;
                    helper.CompanyId = webDsDataEntity.sys_db_name;
                    helper.CompanyKey = webDsDataEntity.sys_user_pswd;

                String algId = formEntity.wb_bd_id;
                // wb_bd_id from the form is the first argument to GetPostData, alongside the
                // encoded data and the description.
                String postdata = helper.GetPostData(algId, EnCodeAfterData, strJsonInfo);
                String resultdata =  helper.Post(  postdata);
                   
                    JJResult jjResult = Helper.JsonHelper.DeserializeJsonToObject<JJResult>(resultdata);
                    // Defaults to error; only a parsed reply whose code is "1" switches to s_ok,
                    // so a reply with code "0" returns error with the raw reply as Msg.
                    String codeNo = Res.StrRes.s_error;
                    if (jjResult == null)
                    {
                        // An unparseable reply returns the host, the un-encoded JSON and the raw
                        // reply.
                        return new LogEntity() { CodeNo = codeNo, Msg = "提交出错。地址:" + strHostUrl + "\n数据:\n" + jsonData + "\n返回:" + resultdata };
                    }
                    if (jjResult != null && jjResult.code == "1")
                        codeNo = Res.StrRes.s_ok;

                    return new LogEntity() { CodeNo = codeNo, Msg = resultdata };


        }

    }
}
