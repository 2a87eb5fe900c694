/*
 * Converts table rows into production requisition bills, with organisation, workshop and warehouse
 * in the header and material lines below, and posts them to AlleTra with one BatchSave call. Login
 * happens once per plugin instance, and the client is kept for later calls. The batch path stages
 * one header per row and then merges rows that share the key column into one header per key,
 * copying the lines by clone. AlleTraSave builds the same staging model but posts it unmerged
 * under its own form id. Every outcome is returned as a LogEntity rather than thrown.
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
    /// 生产领料清单
    /// FPrdOrgId  生产组织
    /// FWORKSHOPID  车间
    /// FSTOCKID  领料车间仓库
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
    public class Prd_Mat_WB : ISaveJsonData
    {
        /// <summary>
        /// Created by whichever save method runs first and shared by both. It keeps the first
        /// login's host, database, user and port for every later call on this instance, and it is
        /// cleared only when login fails.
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
            // A missing column, a non-numeric port or quantity, or a failing post all throw into
            // the catch at the end and become a failure entry with the exception attached.
            try
            {
                DataTable saveTable = saveReadEntity.ResultTable;
                string sys_host = webDsDataEntity.sys_host;
                string user_no = webDsDataEntity.sys_user_no;
                string db_name = webDsDataEntity.sys_db_name;
                string password = webDsDataEntity.sys_user_pswd;
                string port = webDsDataEntity.sys_port;
                // Convert.ToInt32 maps a null string to 0 and throws FormatException for
                // non-numeric text.
                int iPort = Convert.ToInt32(port);
                // Form key of the production requisition bill in AlleTra; AlleTraSave below posts
                // to a different form id.
                string formId = "k64ea2bbccd8a4e39a4658356505de640";
                string saveResult = string.Empty;
                // Column whose value decides which bill a row joins. An empty setting falls back
                // to hid, and the table must contain whichever column results.
                string sPk = formEntity.pk_field;
                if (string.IsNullOrEmpty(sPk))
                    sPk = "hid";
                // A held client is reused without checking its session again; login is attempted
                // only when none is held.
                if (alleTraHttpClient == null)
                {
                    alleTraHttpClient = new AlleTraHttpClient(sys_host, db_name, user_no, password, iPort);
                    bool bRet = alleTraHttpClient.ValidateUser();
                    // After a failed login the client is dropped, so the next call logs in again.
                    if (!bRet)
                    {
                        // The message is copied before the field is nulled, because the client
                        // cannot be reached through the field afterwards.
                        string checkMsg = alleTraHttpClient.CheckMsg;
                        alleTraHttpClient = null;
                        return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败:" + checkMsg };
                    }
                }

                // One header per row, in table order. This model only feeds the merge below and is
                // never posted by this method.
                Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_BatchSave saveModel = new Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_BatchSave();
                foreach (DataRow row in saveTable.Rows)
                {
                    // Blocks such as FSTOCKID = { FNumber = ... } set FNumber on the object the
                    // header already holds instead of creating one, so these properties must be
                    // non-null after construction. A DBNull cell becomes empty text through
                    // ToString.
                    Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead saveHeadBo = new Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead()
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
                        FSTOCKID =
                        {
                            FNumber =row["FSTOCKID"].ToString()
                        } 
                    };
                    Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FEntity saveEntityBo = new Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FEntity()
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
                    // Every staged header holds just the one line from its own row.
                    saveHeadBo.FEntity.Add(saveEntityBo);
                    saveModel.Model.Add(saveHeadBo);
                }

                Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_BatchSave body = new Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_BatchSave();
                // One bill per key. For example, keys X, Y, X give a bill X with two lines and a
                // bill Y with one.
                Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead newHead = null;
                // Groups follow the order of each key's first appearance, and keys compare as
                // case-sensitive strings, so rows with an empty key all fall into one bill.
                foreach (Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead first in saveModel.Model.GroupBy(r => r.hid).Select(g => g.First()))
                {
                    // Header values such as the warehouse come from the key's first row; later rows
                    // sharing the key contribute only their lines.
                    newHead = (Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead)first.Clone();
                    // The first row matches itself, so its line comes in through this loop into
                    // the clone, which starts without lines.
                    List<Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead> others = saveModel.Model.Where(r => r.hid == newHead.hid).ToList();
                    foreach (Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead item in others)
                    {
                        foreach (var entity in item.FEntity)
                        {
                            // Cloning leaves the staging model untouched. Lines keep the table's
                            // row order because Where preserves source order.
                            newHead.FEntity.Add((Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FEntity)entity.Clone());
                        }
                    }
                    body.Model.Add(newHead);
                }
                // With no rows the body holds no bills and is still serialized and posted.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(body);
                saveResult = alleTraHttpClient.Execute(formId, json, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.BatchSave);
                // A substring test for IsSuccess":true with no space after the colon decides the
                // outcome; any other reply counts as failure.
                if (saveResult.Contains("IsSuccess\":true"))
                {
                    // Both outcomes hand back the raw reply in ResultObject so the caller can
                    // inspect the server's messages.
                    return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "成功", ResultObject = saveResult };
                }
                else
                {
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败", ResultObject = saveResult };
                }
            }
            catch (Exception ex)
            {
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }

        /// <summary>
        /// Posts the staging model without merging, so rows that share a key become separate
        /// one-line headers, and keys X, Y, X give three headers. A login failure returns a fixed
        /// message without CheckMsg, and a failed save puts the raw reply into Msg instead of
        /// ResultObject.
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
                string formId = "Prd_Mat";
                string saveResult = string.Empty;
                string sPk = formEntity.pk_field;
                if (string.IsNullOrEmpty(sPk))
                    sPk = "hid";
                // Uses the same cached client as AlleTraBatchSave, so the first method to log in
                // decides the connection for both.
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

                Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_BatchSave saveModel = new Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_BatchSave();
                foreach (DataRow row in saveTable.Rows)
                {
                    Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead saveHeadBo = new Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FBillHead()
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
                        FSTOCKID =
                        {
                            FNumber =row["FSTOCKID"].ToString()
                        } 
                    };
                    Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FEntity saveEntityBo = new Kingdee.AlleTra.BO.OP.ANA.Prd_Mat_Save_FEntity()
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
                // The unmerged staging model is serialized directly.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(saveModel);
                saveResult = alleTraHttpClient.Execute(formId, json, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.BatchSave);
                if (saveResult.Contains("IsSuccess\":true"))
                {
                    return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "成功" };
                }
                else
                {
                    // The raw reply is appended to the message text here, and ResultObject stays
                    // unset.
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
