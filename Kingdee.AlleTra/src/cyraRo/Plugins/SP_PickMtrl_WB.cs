/*
 * Converts the rows of a read result table into simple production material pick bills for the
 * SP_PickMtrl form and posts them through an HTTP client that must first pass a login check.
 * SaveJsonData hands every call to AlleTraBatchSave. That method stages one head per row, regroups
 * the heads by hid, serializes the result with Newtonsoft.Json, logs it and sends it with the
 * BatchSave action. AlleTraSave follows the same login, map and post steps, but it reads only the
 * first row and uses the Save action. Each path returns a LogEntity, with StrRes.s_ok or
 * StrRes.s_failure as CodeNo, and never lets an exception escape.
 */
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Intf;
using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.SC.WMS;
using Kingdee.AlleTra.BO.pub;
using System;
using System.Data;
using cyraRo.Log;
using cyraRo.Res;
using Newtonsoft.Json;
using System.Linq;

namespace cyraRo.Plugins
{
    /// <summary>
    /// Only the save side of ISaveJsonData does any work here.
    /// </summary>
    public class SP_PickMtrl_WB : ISaveJsonData
    {
        /// <summary>
        /// Always returns null, so the read side of this plugin yields nothing to its caller.
        /// </summary>
        public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
        {
            return null;
        }

        /// <summary>
        /// Every save goes through the batch path, so even a table with a single row is sent with
        /// the BatchSave action.
        /// </summary>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
        }

        /// <summary>
        /// Validates the login, builds one head per read row, merges the lines of the heads that
        /// share a hid into one bill per hid, and sends those bills with BatchSave. Any exception, such
        /// as a missing column, a DBNull quantity or a bad port string, becomes a failure LogEntity
        /// rather than propagating.
        /// </summary>
        private LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, cyraRo.BO.Pub.FieldMapEntity[] fieldMaps)
        {
            try
            {
                string FormID = "SP_PickMtrl";
                // The connection values are read and the login is checked before any row is
                // mapped, so a bad login fails without touching the table.
                string ipAddress = webDsDataEntity.sys_host;
                string uid = webDsDataEntity.sys_user_no;
                string dbName = webDsDataEntity.sys_db_name;
                string pswd = webDsDataEntity.sys_user_pswd;
                string port = webDsDataEntity.sys_port;
                // Convert.ToInt32 returns 0 for a null string, throws FormatException on
                // non-numeric text and throws OverflowException outside the Int32 range; the two
                // exceptions end in the catch below as a failure result.
                int portNo = Convert.ToInt32(port);//端口号
                string headName = string.Empty;
                string otherFields = formEntity.xieruziduan;//写入的其他字段
                DataTable dt = saveReadEntity.ResultTable;
                AlleTraHttpClient client = new AlleTraHttpClient(ipAddress, dbName, uid, pswd, portNo);
                // ValidateUser must succeed before Execute is called. When it returns false,
                // client.CheckMsg is appended to the failure message and no row is read.
                bool result = client.ValidateUser();
                if (!result)
                {
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败。" + client.CheckMsg };
                }
                // batchParam is only a staging list holding one head per row, in row order. Its
                // heads are regrouped into param_bf, and batchParam itself is not serialized.
                SP_PickMtrl_BatchSave batchParam = new SP_PickMtrl_BatchSave();
                // Each row becomes its own head even when several rows share a hid, because
                // merging happens after this loop. A missing column makes the DataRow indexer
                // throw ArgumentException, which fails the whole call before anything is sent.
                foreach(DataRow dr in dt.Rows)
                {
                    //表头
                    PickMtrl_Save_FBillHead head = new PickMtrl_Save_FBillHead
                    {
                        hid = dr["hid"].ToString(),
                        FStockOrgId = { FNumber = dr["FStockOrgId"].ToString() },
                        FPrdOrgId = { FNumber = dr["FPrdOrgId"].ToString() },
                        FBillType = { FNumber = dr["FBillType"].ToString() },
                        FOwnerTypeId0 = dr["FOwnerTypeId0"].ToString(),
                        FWorkShopId = { FNumber = dr["FWorkShopId"].ToString() },
                        FPickerId = { FSTAFFNUMBER = dr["FPickerId"].ToString() },
                        FOwnerId0 = { FNumber = dr["FOwnerId0"].ToString() },
                        FCurrId = { FNumber = dr["FCurrId"].ToString() },
                        FDate = dr["FDate"].ToString(),
                        FBizType = dr["FBizType"].ToString(),
                        FTransferBizTypeId = { FNumber = dr["FTransferBizTypeId"].ToString() },
                    };
                    //表体
                    SP_PickMtrl_Save_FEntity mtrl = new SP_PickMtrl_Save_FEntity();
                    // These writes go through nested members such as FMaterialId, so they depend
                    // on the line object having created them. A null member would throw
                    // NullReferenceException and end as a failure result.
                    mtrl.FMaterialId.FNumber = dr["FMaterialId"].ToString();
                    mtrl.FStockId.FNumber = dr["FStockId"].ToString();
                    mtrl.FStockStatusId.FNumber = dr["FStockStatusId"].ToString();
                    mtrl.FOwnerTypeId = dr["FOwnerTypeId"].ToString();
                    mtrl.FParentOwnerTypeId = dr["FParentOwnerTypeId"].ToString();
                    mtrl.FParentOwnerId.FNumber = dr["FParentOwnerId"].ToString();
                    mtrl.FUnitID.FNumber = dr["FUnitID"].ToString();
                    mtrl.FBaseUnitId.FNumber = dr["FBaseUnitId"].ToString();
                    mtrl.FStockUnitId.FNumber = dr["FStockUnitId"].ToString();
                    mtrl.FKeeperTypeId = dr["FKeeperTypeId"].ToString();
                    mtrl.FKeeperId.FNumber = dr["FKeeperId"].ToString();
                    mtrl.FOwnerId.FNumber = dr["FOwnerId"].ToString();
                    mtrl.FAppQty = Convert.ToDouble(dr["FAppQty"]);
                    mtrl.FBaseAppQty = Convert.ToDouble(dr["FBaseAppQty"]);
                    mtrl.FActualQty = Convert.ToDouble(dr["FActualQty"]);
                    mtrl.FStockActualQty = Convert.ToDouble(dr["FStockActualQty"]);
                    mtrl.FBaseActualQty = Convert.ToDouble(dr["FBaseActualQty"]);
                    // Convert.ToBoolean accepts a bool cell, a numeric cell (any non-zero value is
                    // true) or the text True or False in any letter case. Other text, such as 1
                    // stored as a string, throws FormatException.
                    mtrl.FIsAffectCost = Convert.ToBoolean(dr["FIsAffectCost"]);
                    mtrl.FMtoNo = dr["FMtoNo"].ToString();
                    mtrl.FProductId.FNumber = dr["FProductId"].ToString();
                    mtrl.FProductNo = dr["FProductNo"].ToString();
                    mtrl.FLot.FNumber = dr["Flot"].ToString();
                    // Every staged head carries exactly one line, and the head is added to
                    // batchParam right after, so the staged heads match the table rows one to one.
                    head.FEntity.Add(mtrl);
                    batchParam.Model.Add(head);
                }
                // Holds the outgoing request. It gets one head per hid, built from that hid's first
                // bill.
                SP_PickMtrl_BatchSave param_bf = new SP_PickMtrl_BatchSave();

                // When the table has no rows, param_bf stays empty and an empty model is still
                // serialized and sent.
                PickMtrl_Save_FBillHead allHead = null;
                // GroupBy keeps groups in the order in which each hid first appears, and g.First()
                // is that hid's earliest head. For example, with rows 7 (date D1), 5, 7 (date D2),
                // bill 7 is sent first with date D1 and bill 5 follows; the second row with hid 7
                // contributes only its line, and its head fields are dropped.
                foreach (var masterRow in batchParam.Model.GroupBy(r => r.hid).Select(g => g.First()))
                {
                    // The cast back to the head type is needed because the merged lines are added
                    // through allHead.FEntity, which is typed on the head.
                    allHead = (PickMtrl_Save_FBillHead)masterRow.Clone();
                    // Selects every head whose hid equals this one's, including the head itself.
                    // For example, rows with hids A, A, B give a bill A with two lines and a bill
                    // B with one.
                    var srcHeads = batchParam.Model.Where(r => r.hid == allHead.hid).ToList();
                    // Lines are appended as clones in the order of their rows, so the line order
                    // inside a bill follows the table order of that hid's rows.
                    foreach (var src in srcHeads)                   //处理表体
                    {
                        foreach (var ent in src.FEntity)
                            allHead.FEntity.Add((SP_PickMtrl_Save_FEntity)ent.Clone());
                    }
                    // allHead is reassigned on each pass, so each distinct hid adds exactly one
                    // head to the outgoing model.
                    param_bf.Model.Add(allHead);
                }

                // The whole batch is serialized once, so a single Execute call carries every bill
                // and a single reply covers them all.
                string JsonModel = JsonConvert.SerializeObject(param_bf);
                // The full request JSON is logged at Info level before Execute runs, so it stays
                // on record even when the call that follows fails or throws.
                AppLog.Info(new LogEntity() { CodeNo = StrRes.s_ok, Msg = "简单生产领料单:提交前" + JsonModel });
                // Any exception thrown by Execute falls into the catch below and becomes a failure
                // result.
                string ResultStr = client.Execute(FormID, JsonModel, AlleTraActionEnum.BatchSave);
                // Success is decided by a plain substring test on the raw reply text. Any reply
                // that does not contain that exact text counts as a failure.
                if (ResultStr.Contains("IsSuccess\":true"))
                {
                    // Both outcomes attach the raw reply as ResultObject so the caller can inspect
                    // what the server returned.
                    return new LogEntity { CodeNo = StrRes.s_ok, Msg = "成功", ResultObject = ResultStr };
                }
                else
                {
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败", ResultObject = ResultStr };
                }
            }
            catch (Exception ex)
            {
                // The message and the exception object are both kept. If the failure happened
                // before Execute, nothing was posted.
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }

        /// <summary>
        /// A single-bill variant: it reads only the first row and sends a single bill with the Save
        /// action, so later rows in the table and hid grouping play no part.
        /// </summary>
        private LogEntity AlleTraSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            try
            {
                string FormID = "SP_PickMtrl";
                DataTable dt = saveReadEntity.ResultTable;//写入数据
                string ipAddress = webDsDataEntity.sys_host;
                string uid = webDsDataEntity.sys_user_no;
                string dbName = webDsDataEntity.sys_db_name;
                string pswd = webDsDataEntity.sys_user_pswd;
                string port = webDsDataEntity.sys_port;
                int portNo = Convert.ToInt32(port);//端口号
                string headName = string.Empty;
                string otherFields = formEntity.xieruziduan;//写入的其他字段
                string writeValue = string.Empty;

                AlleTraHttpClient client = new AlleTraHttpClient(ipAddress, dbName, uid, pswd, portNo);
                bool result = client.ValidateUser();
                if (!result)
                {
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败。" + client.CheckMsg };
                }

                // An empty table makes this indexer throw IndexOutOfRangeException, which the
                // catch turns into a failure result.
                DataRow dr = dt.Rows[0];

                //创建生产领料模型
                SP_PickMtrl_Save model = new SP_PickMtrl_Save();
                // This is set as the text false rather than a bool, so it is serialized as a JSON
                // string.
                model.IsAutoSubmitAndAudit = "false";
                string FormBillNo = dr["FStockOrgId"].ToString();
                                                             //赋值给表头信息
                PickMtrl_Save_FBillHead head = model.Model;
                head.hid = dr["hid"].ToString();
                head.FStockOrgId.FNumber = dr["FStockOrgId"].ToString();
                head.FPrdOrgId.FNumber = dr["FPrdOrgId"].ToString();
                head.FBillType.FNumber = dr["FBillType"].ToString();
                head.FOwnerTypeId0 = dr["FOwnerTypeId0"].ToString();
                head.FWorkShopId.FNumber = dr["FWorkShopId"].ToString();
                head.FOwnerId0.FNumber = dr["FOwnerId0"].ToString();
                head.FCurrId.FNumber = dr["FCurrId"].ToString();
                head.FDate = dr["FDate"].ToString();
                head.FBizType = dr["FBizType"].ToString();
                head.FTransferBizTypeId.FNumber = dr["FTransferBizTypeId"].ToString();
                head.FPickerId.FSTAFFNUMBER = dr["FPickerId"].ToString();
                //表体明细
                SP_PickMtrl_Save_FEntity em = new SP_PickMtrl_Save_FEntity();
                em.FMaterialId.FNumber = dr["FMaterialId"].ToString();
                em.FStockId.FNumber = dr["FStockId"].ToString();
                em.FStockStatusId.FNumber = dr["FStockStatusId"].ToString();
                em.FOwnerTypeId = dr["FOwnerTypeId"].ToString();
                em.FParentOwnerTypeId = dr["FParentOwnerTypeId"].ToString();
                em.FParentOwnerId.FNumber = dr["FParentOwnerId"].ToString();
                em.FUnitID.FNumber = dr["FUnitID"].ToString();
                em.FBaseUnitId.FNumber = dr["FBaseUnitId"].ToString();
                em.FStockUnitId.FNumber = dr["FStockUnitId"].ToString();
                em.FKeeperTypeId = dr["FKeeperTypeId"].ToString();
                em.FKeeperId.FNumber = dr["FKeeperId"].ToString();
                em.FOwnerId.FNumber = dr["FOwnerId"].ToString();
                em.FAppQty = Convert.ToDouble(dr["FAppQty"]);
                em.FBaseAppQty = Convert.ToDouble(dr["FBaseAppQty"]);
                em.FActualQty = Convert.ToDouble(dr["FActualQty"]);
                em.FStockActualQty = Convert.ToDouble(dr["FStockActualQty"]);
                em.FBaseActualQty = Convert.ToDouble(dr["FBaseActualQty"]);
                em.FIsAffectCost = Convert.ToBoolean(dr["FIsAffectCost"]);
                em.FMtoNo = dr["FMtoNo"].ToString();
                em.FProductId.FNumber = dr["FProductId"].ToString();
                em.FProductNo = dr["FProductNo"].ToString();
                // Only this one line is added, so the bill sent here holds just the first row's
                // data.
                head.FEntity.Add(em);

                //序列化为Json
                string JsonModel = JsonConvert.SerializeObject(model);
                //通过webAPI保存单据
                string ResultStr = client.Execute(FormID, JsonModel, AlleTraActionEnum.Save);
                //解析是否成功
                if (ResultStr.Contains("IsSuccess\":true"))
                {
                    // Unlike the batch path, a success here carries no ResultObject, and a failure
                    // puts the raw reply into Msg instead.
                    return new LogEntity { CodeNo = StrRes.s_ok, Msg = "成功" };
                }
                else
                {
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败:" + ResultStr };
                }
            }
            catch (Exception ex)
            {
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }
    }
}
