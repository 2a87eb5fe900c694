/*
 * Builds piece-work wage bills from table rows and posts them to AlleTra in a single BatchSave
 * call, logging in once per plugin instance and then reusing that client. Rows are first staged as
 * one header per row, each holding one wage line, and are then merged into one header per key
 * column value. A failed login, conversion or post comes back as a failure LogEntity, with the
 * server's raw reply in ResultObject whenever a reply was received.
 */
using cyraRo.BO.Pub;
using cyraRo.Intf;
using cyraRo.Log;
using cyraRo.Res;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using cyraRo.BO.Web;
using Kingdee.AlleTra;
using Newtonsoft.Json;

namespace cyraRo.Plugins
{
    /// <summary>
    /// 计划工资核算表
    /// FDate  日期
    /// FBillNo  单据编号
    /// FPrdOrgId  车间
    ///   
    /// FWORKSHOPID  课组
    /// FProductionhour  生产工时
    /// FPieceworkwage  计件工资
    /// FMaterialId  物料
    /// FPRODUCTNO  产品编号
    /// 
    /// FSumFProductionhour  合计生产工时
    /// </summary>
    public class PieceWork_Sal_WB : ISaveJsonData
    {
        /// <summary>
        /// Held across calls, so the connection settings of the first successful login stay in use
        /// for later calls on this instance. A client that is already held is not validated again.
        /// </summary>
        private AlleTraHttpClient alleTraHttpClient;
        /// <summary>
        /// 将从web端获得的数据保存到AlleTra
        /// </summary>
        /// <param name="saveReadEntity"></param>
        /// <param name="webDsDataEntity"></param>
        /// <param name="formEntity"></param>
        /// <param name="fieldMaps"></param>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity,FieldMapEntity[] fieldMaps)
        {
            return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
        }
        /// <summary>
        /// 将从web端获得的数据保存到AlleTra
        /// </summary>
        /// <param name="saveReadEntity"></param>
        /// <param name="webDsDataEntity"></param>
        /// <param name="formEntity"></param>
        /// <param name="fieldMaps"></param>
        public LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            try
            {
                DataTable saveTable = saveReadEntity.ResultTable;
                string sys_host = webDsDataEntity.sys_host;
                string user_no = webDsDataEntity.sys_user_no;
                string db_name = webDsDataEntity.sys_db_name;
                string password = webDsDataEntity.sys_user_pswd;
                string port = webDsDataEntity.sys_port;
                // A null port string becomes 0, and non-numeric text throws into the catch below.
                int iPort = Convert.ToInt32(port);
                // Form key of the piece-work wage bill in AlleTra.
                string formId = "kbbc4bf4861254d1a9046bff4c7b1e60b";
                string saveResult = string.Empty;
                // Rows are grouped into bills by this column, or by a hid column when the setting
                // is empty; a missing column throws on the first row.
                string sPk = formEntity.pk_field;
                if (string.IsNullOrEmpty(sPk))
                    sPk = "hid";
                if (alleTraHttpClient == null)
                {
                    alleTraHttpClient = new AlleTraHttpClient(sys_host, db_name, user_no, password, iPort);
                    bool bRet = alleTraHttpClient.ValidateUser();
                    // After a failed login the client is dropped, so the next call logs in again.
                    if (!bRet)
                    {
                        string checkMsg = alleTraHttpClient.CheckMsg;
                        alleTraHttpClient = null;
                        return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败:"+ checkMsg };
                    }
                }
                Kingdee.AlleTra.BO.OP.ANA.PW_Sal_BatchSave saveModel = new Kingdee.AlleTra.BO.OP.ANA.PW_Sal_BatchSave();
                // Each row becomes a one-line header; lines that share a key are merged below.
                foreach (DataRow row in saveTable.Rows)
                {
                    Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FBillHead saveHeadBo = new Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FBillHead()
                    {
                        hid =row[sPk].ToString(), 
                        FDate =row["FDate"].ToString(),
                        FBillNo = row["FBillNo"].ToString(), 
                        FPrdOrgId =
                        {
                            FNumber=row["FPrdOrgId"].ToString()
                        }, 
                        FSumFProductionhour= Convert.ToDouble(row["FSumFProductionhour"])
                        
                    };
                    // Three numeric columns are converted in this row, FSumFProductionhour in the
                    // header and FProductionhour and FPieceworkwage in the line. A DBNull or
                    // non-numeric cell in any of them throws and fails the whole batch, while text
                    // columns turn DBNull into empty text.
                    Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FEntity saveEntityBo = new Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FEntity()
                    {
                        FWORKSHOPID =
                        {
                            FNumber =row["FWORKSHOPID"].ToString()
                        },
                        FProductionhour= Convert.ToDouble(row["FProductionhour"]),
                        FPieceworkwage= Convert.ToDouble(row["FPieceworkwage"]),
                        FMaterialId=
                        {
                            FNumber=row["FMaterialId"].ToString()
                        },
                        FPRODUCTNO=row["FPRODUCTNO"].ToString()
                     };
                    saveHeadBo.FEntity.Add(saveEntityBo);
                    saveModel.Model.Add(saveHeadBo);
                }
                Kingdee.AlleTra.BO.OP.ANA.PW_Sal_BatchSave body = new Kingdee.AlleTra.BO.OP.ANA.PW_Sal_BatchSave();
                // One bill per key, each holding the lines of the rows with that key.
                Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FBillHead newHead = null;
                // Bills come out in the order in which each key first appears; keys are compared
                // as case-sensitive strings.
                foreach (Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FBillHead first in saveModel.Model.GroupBy(r => r.hid).Select(g => g.First()))
                {
                    newHead = (Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FBillHead)first.Clone();
                    // This list includes the first row itself, so its line comes in through this
                    // loop into the clone, which starts without lines.
                    List<Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FBillHead> others = saveModel.Model.Where(r => r.hid == newHead.hid).ToList();
                    foreach (Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FBillHead item in others)
                    {
                        foreach (var entity in item.FEntity)
                        {
                            newHead.FEntity.Add((Kingdee.AlleTra.BO.OP.ANA.PW_Sal_Save_FEntity)entity.Clone());
                        }
                    }                    
                    body.Model.Add(newHead);
                }

                string json = Newtonsoft.Json.JsonConvert.SerializeObject(body);
                // Even an empty table leads to a post, whose body holds no bills.
                saveResult = alleTraHttpClient.Execute(formId, json, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.BatchSave);
                // Only the exact text IsSuccess":true in the reply counts as success; any other
                // reply text, including a spaced variant, is a failure.
                if (saveResult.Contains("IsSuccess\":true")  )
                {
                    return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "成功" ,ResultObject= saveResult};
                }
                else
                {                    
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败", ResultObject = saveResult} ;
                }
            }
            catch (Exception ex)
            {
                // Exceptions end here as a failure entry instead of propagating to the caller.
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }        
    }
}
