/*
 * Turns the rows of a data table into outsourced-material bills and posts them to AlleTra in one
 * BatchSave call, through an HTTP client that logs in once and is then kept on the plugin
 * instance. Each row first becomes a header holding a single line. The batch path then merges rows
 * that share the key column into one header per key: it clones the first row's header and gathers
 * every line for that key. The reply is judged by a text match, and every outcome, including
 * exceptions, comes back as a LogEntity rather than being thrown. AlleTraSave goes through the
 * same steps but sends one header per row without merging.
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
    /// 委外在制材料清单
    /// FPrdOrgId  生产组织
    /// FWORKSHOPID  车间
    /// FSUPPLIERID  供应商
    ///   
    /// FReqBillNo  发货单号
    /// FPMoBillNo  生产工单号
    /// FParentMaterialId  父项物料
    /// FChildMaterialID  领料物料
    /// FSubUnitID  单位
    /// FWipQty  工序合格数
    /// FLot  批号
    /// 
    /// </summary>
    public class Out_Mat_WB : ISaveJsonData
    {
        /// <summary>
        /// Created on the first save and reused by later calls on the same instance, so the host,
        /// database, user and port of the first successful login stay in effect even when later
        /// calls pass other values. It is set back to null only when login fails.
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
            // The interface entry point uses the grouping batch save, not AlleTraSave.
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
            // Any exception in the steps below, such as a missing column, a non-numeric port or a
            // quantity that is not a number, is caught at the end and returned as a failure entry
            // carrying the message and the exception.
            try
            {
                DataTable saveTable = saveReadEntity.ResultTable;
                string sys_host = webDsDataEntity.sys_host;
                string user_no = webDsDataEntity.sys_user_no;
                string db_name = webDsDataEntity.sys_db_name;
                string password = webDsDataEntity.sys_user_pswd;
                string port = webDsDataEntity.sys_port;
                // Convert.ToInt32 gives 0 for a null string and throws FormatException for
                // non-numeric text, which lands in the catch below.
                int iPort = Convert.ToInt32(port);
                // Form key of the target bill in AlleTra; it must match the form that the Out_Mat
                // save objects describe.
                string formId = "k4e1248eff0914feeaa722e417bdfe543";
                string saveResult = string.Empty;
                // Name of the table column that groups rows into bills. An empty or null setting
                // falls back to a column named hid, which must then exist in the table, or the row
                // lookup throws.
                string sPk = formEntity.pk_field;
                if (string.IsNullOrEmpty(sPk))
                    sPk = "hid";
                // Login runs only when no client is held; a client that is already held is used
                // without checking whether its session is still valid.
                if (alleTraHttpClient == null)
                {
                    alleTraHttpClient = new AlleTraHttpClient(sys_host, db_name, user_no, password, iPort);
                    // If login fails the client is dropped, so the next call logs in again.
                    bool bRet = alleTraHttpClient.ValidateUser();
                    if (!bRet)
                    {
                        string checkMsg = alleTraHttpClient.CheckMsg;
                        alleTraHttpClient = null;
                        // CheckMsg is read into a local first because the field is cleared on the
                        // line above, after which it can no longer be reached.
                        return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败:" + checkMsg };
                    }
                }
                // Staging model with one header per table row, in row order. It is not posted
                // itself; it only feeds the grouping step below.
                Kingdee.AlleTra.BO.OP.ANA.Out_Mat_BatchSave saveModel = new Kingdee.AlleTra.BO.OP.ANA.Out_Mat_BatchSave();
                foreach (DataRow row in saveTable.Rows)
                {
                    // The nested initializers such as FPrdOrgId = { FNumber = ... } create no new
                    // object. They set FNumber on the instance the header already holds, so each
                    // of these properties must be non-null after construction. ToString turns a
                    // DBNull cell into empty text, so a null key or code is sent as an empty
                    // string rather than failing.
                    Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead saveHeadBo = new Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead() 
                    {
                        hid =row[sPk].ToString(), 
                        FDate =row["FDate"].ToString(),
                        FBillNo = row["FBillNo"].ToString(), 
                        FPrdOrgId =
                        {
                            FNumber=row["FPrdOrgId"].ToString()
                        }, 
                        FWORKSHOPID =
                        {
                            FNumber =row["FWORKSHOPID"].ToString()
                        }, 
                        FSUPPLIERID =
                        {
                            FNumber =row["FSUPPLIERID"].ToString()
                        } 
                    };
                    Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FEntity saveEntityBo = new Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FEntity()
                    {
                        FReqBillNo = row["FReqBillNo"].ToString(),
                        FPMoBillNo = row["FPMoBillNo"].ToString(),
                        FParentMaterialId =
                        {
                            FNumber =row["FParentMaterialId"].ToString()
                            
                        },
                        FChildMaterialID=
                        {
                             FNumber=row["FChildMaterialID"].ToString()
                        },
                        FSubUnitID=
                        {
                            FNumber=row["FSubUnitID"].ToString()
                        },
                        FWipQty=Convert.ToDouble(row["FWipQty"]),
                        FLot=row["FLot"].ToString()
                     };
                    // Each staged header carries exactly one line, the one built from its own row.
                    saveHeadBo.FEntity.Add(saveEntityBo);
                    saveModel.Model.Add(saveHeadBo);
                }
                Kingdee.AlleTra.BO.OP.ANA.Out_Mat_BatchSave body = new Kingdee.AlleTra.BO.OP.ANA.Out_Mat_BatchSave();
                // One bill per key. For example, rows with keys A, A, B give a bill A with two
                // lines and a bill B with one.
                Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead newHead = null ;
                // GroupBy yields groups in the order in which their keys first appear and compares
                // keys as case-sensitive strings, so "A" and "a" become two bills and all rows
                // with an empty key become one.
                foreach (Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead first in saveModel.Model.GroupBy(r => r.hid).Select(g => g.First())){
                    // Header fields such as date and supplier come from the key's first row only;
                    // differing header values on later rows with the same key are lost.
                    newHead = (Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead)first.Clone(); 
                    // The first row matches its own key too, so its line comes into the cloned
                    // head, which Clone leaves without entries, through this loop.
                    List< Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead> others = saveModel.Model.Where(r => r.hid == newHead.hid).ToList();
                    foreach (Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead item in others)
                    {
                        foreach (var entity in item.FEntity){
                            // Lines are cloned rather than moved, which leaves the staging model
                            // unchanged. Line order within a bill follows the table's row order,
                            // because Where keeps the source order.
                            newHead.FEntity.Add((Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FEntity)entity.Clone()  );
                        }
                    }
                    body.Model.Add(newHead);
                }
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(body);
                // The full request body is logged at info level before it is sent, so a failed
                // post can be compared with what was actually sent.
                AppLog.Info(new LogEntity() { CodeNo = StrRes.s_ok, Msg = "委外在制材料明细单:" + json });
                // All bills go in one BatchSave request. A table with no rows still produces a
                // request, whose body holds no headers.
                saveResult = alleTraHttpClient.Execute(formId, json, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.BatchSave);
                // Success is a plain substring test on the raw reply for IsSuccess":true with no
                // space after the colon; any other reply text counts as failure.
                if (saveResult.Contains("IsSuccess\":true"))
                {
                    // In both outcomes the raw server reply goes back in ResultObject, so the
                    // caller can read the server's own messages.
                    return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "成功", ResultObject = saveResult };
                }
                else
                {
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败", ResultObject = saveResult };
                }

            }                        
            catch (Exception ex)
            {
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message ,Exception=ex};
            }
        }

        /// <summary>
        /// Alternative save that builds the same one-header-per-row staging model but posts it as
        /// is. Rows that share a key arrive as separate one-line headers instead of being merged,
        /// so keys A, A, B give three headers. A failed login reports a fixed message without
        /// CheckMsg, and no log entry of the body is written.
        /// </summary>
        public LogEntity AlleTraSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            try
            {
                DataTable saveTable = saveReadEntity.ResultTable;
                string sys_host = webDsDataEntity.sys_host;
                string user_no = webDsDataEntity.sys_user_no;
                string db_name = webDsDataEntity.sys_db_name;
                string password = webDsDataEntity.sys_user_pswd;
                string port = webDsDataEntity.sys_port;
                int iPort = Convert.ToInt32(port);
                string formId = "k4e1248eff0914feeaa722e417bdfe543";
                string saveResult = string.Empty;
                string sPk = formEntity.pk_field;
                if (string.IsNullOrEmpty(sPk))
                    sPk = "hid";
                // Shares the cached client with AlleTraBatchSave, so whichever method logs in
                // first decides the connection for both.
                if (alleTraHttpClient == null)
                {
                    alleTraHttpClient = new AlleTraHttpClient(sys_host, db_name, user_no, password, iPort);
                    bool bRet = alleTraHttpClient.ValidateUser();
                    if (!bRet)
                    {
                        alleTraHttpClient = null;
                        return new LogEntity { CodeNo = StrRes.s_failure, Msg = "AlleTra登陆失败" };
                    }
                }

                Kingdee.AlleTra.BO.OP.ANA.Out_Mat_BatchSave saveModel = new Kingdee.AlleTra.BO.OP.ANA.Out_Mat_BatchSave();
                foreach (DataRow row in saveTable.Rows)
                {
                    Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead saveHeadBo = new Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FBillHead()
                    {
                        hid =row[sPk].ToString(), 
                        FDate =row["FDate"].ToString(),
                        FBillNo = row["FBillNo"].ToString(), 
                        FPrdOrgId =
                        {
                            FNumber=row["FPrdOrgId"].ToString()
                        }, 
                        FWORKSHOPID =
                        {
                            FNumber =row["FWORKSHOPID"].ToString()
                        }, 
                        FSUPPLIERID =
                        {
                            FNumber =row["FSUPPLIERID"].ToString()
                        } 
                    };
                    Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FEntity saveEntityBo = new Kingdee.AlleTra.BO.OP.ANA.Out_Mat_Save_FEntity()
                    {
                        FReqBillNo = row["FReqBillNo"].ToString(),
                        FPMoBillNo = row["FPMoBillNo"].ToString(),
                        FParentMaterialId =
                        {
                            FNumber =row["FParentMaterialId"].ToString()
                            
                        },
                        FChildMaterialID=
                        {
                             FNumber=row["FChildMaterialID"].ToString()
                        },
                        FSubUnitID=
                        {
                            FNumber=row["FSubUnitID"].ToString()
                        },
                        FWipQty=Convert.ToDouble(row["FWipQty"]),
                        FLot=row["FLot"].ToString()
                     };
                    saveHeadBo.FEntity.Add(saveEntityBo);
                    saveModel.Model.Add(saveHeadBo);
                }
                // The staging model is serialized directly, with no grouping step.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(saveModel);
                saveResult = alleTraHttpClient.Execute(formId, json, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.BatchSave);
                if (saveResult.Contains("IsSuccess\":true"))
                {
                    return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "成功" };
                }
                else
                {
                    // Here the raw reply is appended to Msg and ResultObject stays unset, whereas
                    // the batch path keeps the reply in ResultObject.
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "MsgCode:" + saveResult };
                }
            }
            catch (Exception ex)
            {
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message ,Exception=ex};
            }
        }
    }
}
