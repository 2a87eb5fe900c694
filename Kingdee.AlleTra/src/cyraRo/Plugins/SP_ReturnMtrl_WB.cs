/*
 * Converts the rows of a result table into simple production material return bills for the
 * SP_ReturnMtrl form and posts them through an HTTP client that must first pass a login check.
 * SaveJsonData hands every call to AlleTraBatchSave. That method stages one head per row in
 * batchParam, regroups the heads by hid into param_bf, serializes param_bf with Newtonsoft.Json,
 * logs it and sends it with the BatchSave action. AlleTraSave builds one bill from the first row
 * only and uses the Save action. Each outcome, thrown exceptions included, comes back as a
 * LogEntity.
 */
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Intf;
using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.pub;
using Kingdee.AlleTra.BO.SC.WMS;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using cyraRo.Log;
using cyraRo.Res;

namespace cyraRo.Plugins
{
    /// <summary>
    /// Only the save side of ISaveJsonData does any work for the return form.
    /// </summary>
    public class SP_ReturnMtrl_WB : ISaveJsonData
    {
        /// <summary>
        /// Always returns null, so nothing is read back through this plugin.
        /// </summary>
        public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
        {
            return null;
        }

        /// <summary>
        /// Every save takes the batch path, so a table with a single row is still sent with the
        /// BatchSave action.
        /// </summary>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
        }

        /// <summary>
        /// Validates the login, turns each row into a head with one line, then sends one bill per
        /// hid holding the lines of every head with that hid. Exceptions become failure results.
        /// </summary>
        private LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, cyraRo.BO.Pub.FieldMapEntity[] fieldMaps)
        {
            try
            {
                string FormID = "SP_ReturnMtrl";
                string ipAddress = webDsDataEntity.sys_host;
                string uid = webDsDataEntity.sys_user_no;
                string dbName = webDsDataEntity.sys_db_name;
                string pswd = webDsDataEntity.sys_user_pswd;
                string port = webDsDataEntity.sys_port;
                // A non-numeric or out-of-range port string throws here, before any connection is
                // attempted, and the catch turns it into a failure result.
                int portNo = Convert.ToInt32(port);//端口号
                string headName = string.Empty;
                string otherFields = formEntity.xieruziduan;//写入的其他字段
                
                AlleTraHttpClient client = new AlleTraHttpClient(ipAddress, dbName, uid, pswd, portNo);
                // A false result stops the call at once with client.CheckMsg in the message, and
                // the table has not been read yet.
                bool result = client.ValidateUser();
                if (!result)
                {
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败。" + client.CheckMsg };
                }
                // The table is fetched only after the login succeeds. A null ResultTable would
                // throw when dt.Rows is read and would end in the catch.
                DataTable dt = saveReadEntity.ResultTable;
                SP_ReturnMtrl_BatchSave batchParam = new SP_ReturnMtrl_BatchSave();
                // Each row gets a new head and line without looking at earlier rows, so rows that
                // share a hid stay separate until the grouping step.
                foreach (DataRow dr in dt.Rows)
                {
                    //表头
                    SP_ReturnMtrl_Save_FBillHead head = new SP_ReturnMtrl_Save_FBillHead
                    {
                        hid = dr["hid"].ToString(),
                        FBillType = { FNumber = dr["FBillType"].ToString() },
                        FDate = dr["FDate"].ToString(),
                        FStockOrgId = { FNumber = dr["FStockOrgId"].ToString() },
                        FCurrId = { FNumber = dr["FCurrId"].ToString() },
                        FOwnerTypeId0 = dr["FOwnerTypeId0"].ToString(),
                        FOwnerId0 = { FNumber = dr["FOwnerId0"].ToString() },
                        FPrdOrgId = { FNumber = dr["FPrdOrgId"].ToString() },
                        FWorkShopId = { FNumber = dr["FWorkShopId"].ToString() },
                        FTransferBizTypeId = { FNumber = dr["FTransferBizTypeId"].ToString() },
                        FBizType = dr["FBizType"].ToString(),
                    };
                    //表体
                    SP_ReturnMtrl_Save_FEntity mtrl = new SP_ReturnMtrl_Save_FEntity();
                    // Every FNumber write goes through a nested member, so a member that was never
                    // created would throw NullReferenceException and fail the whole batch.
                    mtrl.FMaterialId.FNumber = dr["FMaterialId"].ToString();
                    mtrl.FUnitID.FNumber = dr["FUnitID"].ToString();
                    // FReturnType is copied as plain text, while FReturnReason goes through its
                    // FNumber member, so the two columns take different shapes in the JSON.
                    mtrl.FReturnType = dr["FReturnType"].ToString();
                    mtrl.FReturnReason.FNumber = dr["FReturnReason"].ToString();
                    mtrl.FStockId.FNumber = dr["FStockId"].ToString();
                    mtrl.FStockUnitId.FNumber = dr["FStockUnitId"].ToString();
                    mtrl.FBaseUnitId.FNumber = dr["FBaseUnitId"].ToString();
                    mtrl.FOwnerTypeId = dr["FOwnerTypeId"].ToString();
                    mtrl.FOwnerId.FNumber = dr["FOwnerId"].ToString();
                    mtrl.FParentOwnerTypeId = dr["FParentOwnerTypeId"].ToString();
                    mtrl.FParentOwnerId.FNumber = dr["FParentOwnerId"].ToString();
                    mtrl.FUnitID.FNumber = dr["FUnitID"].ToString();
                    mtrl.FKeeperTypeId = dr["FKeeperTypeId"].ToString();
                    mtrl.FKeeperId.FNumber = dr["FKeeperId"].ToString();
                    mtrl.FAPPQty = Convert.ToDouble(dr["FAPPQty"]);
                    mtrl.FQty = Convert.ToDouble(dr["FQty"]);
                    mtrl.FStockQty = Convert.ToDouble(dr["FStockQty"]);
                    mtrl.FBaseAppQty = Convert.ToDouble(dr["FBaseAppQty"]);
                    mtrl.FBaseQty = Convert.ToDouble(dr["FBaseQty"]);
                    // A bool or numeric cell converts (any non-zero value is true), as does the
                    // text True or False; other text throws FormatException.
                    mtrl.FIsAffectCost = Convert.ToBoolean(dr["FIsAffectCost"]);
                    mtrl.FStockStatusId.FNumber = dr["FStockStatusId"].ToString();
                    mtrl.FMtoNo = dr["FMtoNo"].ToString();
                    mtrl.FProductId.FNumber = dr["FProductId"].ToString();
                    mtrl.FProductNo = dr["FProductNo"].ToString();
                    mtrl.FLot.FNumber = dr["FLot"].ToString();
                    head.FEntity.Add(mtrl);
                    // batchParam.Model gets one head per row, in the order of the table, each
                    // carrying exactly one line.
                    batchParam.Model.Add(head);
                }
                // param_bf is the request that is actually serialized; batchParam is used only as
                // the source for regrouping.
                SP_ReturnMtrl_BatchSave param_bf = new SP_ReturnMtrl_BatchSave();

                // With no rows the loop does not run, and an empty model is serialized and posted.
                SP_ReturnMtrl_Save_FBillHead allHead = null;
                // Head fields come from the earliest row of each hid, and bills follow
                // first-appearance order. For example, with rows R1 (workshop W1), R2, R1
                // (workshop W2), bill R1 goes first and keeps workshop W1.
                foreach (var masterRow in batchParam.Model.GroupBy(r => r.hid).Select(g => g.First()))
                {
                    // The head that is sent is a clone of the hid's first head, so the merged
                    // lines are added to the clone only.
                    allHead = (SP_ReturnMtrl_Save_FBillHead)masterRow.Clone();
                    // Gathers all heads with this hid, the first head included. For example, hids
                    // X, Y, X merge the two X lines into one bill, and the Y row makes a second.
                    var srcHeads = batchParam.Model.Where(r => r.hid == allHead.hid).ToList();
                    // Lines are appended as clones in row order, so the line order inside a bill
                    // matches the table order of that hid's rows.
                    foreach (var src in srcHeads)                   //处理表体
                    {
                        foreach (var ent in src.FEntity)
                            allHead.FEntity.Add((SP_ReturnMtrl_Save_FEntity)ent.Clone());
                    }
                    // Each distinct hid adds exactly one head to the outgoing model.
                    param_bf.Model.Add(allHead);
                }

                // A single serialization covers every bill, so a single Execute call and a single
                // reply handle the whole batch.
                string JsonModel = JsonConvert.SerializeObject(param_bf);
                // The request JSON is logged at Info level before it is sent, so the payload is on
                // record even when Execute throws.
                AppLog.Info(new LogEntity() { CodeNo = StrRes.s_ok, Msg = "简单生产退料:" + JsonModel });
                // Any exception thrown by Execute is caught below and returned as a failure.
                string ResultStr = client.Execute(FormID, JsonModel, AlleTraActionEnum.BatchSave);
                // Only a reply whose raw text contains this exact substring counts as success;
                // every other reply takes the failure branch.
                if (ResultStr.Contains("IsSuccess\":true"))
                {
                    // The raw reply is attached as ResultObject in both branches for the caller to
                    // inspect.
                    return new LogEntity { CodeNo = StrRes.s_ok, Msg = "成功", ResultObject = ResultStr };
                }
                else
                {
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败", ResultObject = ResultStr };
                }
            }
            catch (Exception ex)
            {
                // Any failure before Execute means nothing was posted, and both the message and
                // the exception are returned.
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }

        /// <summary>
        /// Builds one return bill from the first row and sends it with the Save action; later rows
        /// are not read, and no grouping by hid takes place.
        /// </summary>
        private LogEntity AlleTraSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            try
            {
                string FormID = "SP_ReturnMtrl";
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

                // Indexing the first row of an empty table throws IndexOutOfRangeException, which
                // comes back as a failure result.
                DataRow dr = dt.Rows[0];
                SP_ReturnMtrl_Save model = new SP_ReturnMtrl_Save();
                SP_ReturnMtrl_Save_FBillHead head = model.Model;
                head.hid = dr["hid"].ToString();
                head.FBillType.FNumber = dr["FBillType"].ToString();
                head.FDate = dr["FDate"].ToString();
                head.FStockOrgId.FNumber = dr["FStockOrgId"].ToString();
                head.FCurrId.FNumber = dr["FCurrId"].ToString();
                head.FOwnerTypeId0 = dr["FOwnerTypeId0"].ToString();
                head.FOwnerId0.FNumber = dr["FOwnerId0"].ToString();
                head.FPrdOrgId.FNumber = dr["FPrdOrgId"].ToString();
                head.FWorkShopId.FNumber = dr["FWorkShopId"].ToString();
                head.FTransferBizTypeId.FNumber = dr["FTransferBizTypeId"].ToString();
                head.FBizType = dr["FBizType"].ToString();

                SP_ReturnMtrl_Save_FEntity mtrl = new SP_ReturnMtrl_Save_FEntity();
                mtrl.FMaterialId.FNumber = dr["FMaterialId"].ToString();
                mtrl.FUnitID.FNumber = dr["FUnitID"].ToString();
                mtrl.FReturnType = dr["FReturnType"].ToString();
                mtrl.FReturnReason.FNumber = dr["FReturnReason"].ToString();
                mtrl.FStockId.FNumber = dr["FStockId"].ToString();
                mtrl.FStockUnitId.FNumber = dr["FStockUnitId"].ToString();
                mtrl.FBaseUnitId.FNumber = dr["FBaseUnitId"].ToString();
                mtrl.FOwnerTypeId = dr["FOwnerTypeId"].ToString();
                mtrl.FOwnerId.FNumber = dr["FOwnerId"].ToString();
                mtrl.FParentOwnerTypeId = dr["FParentOwnerTypeId"].ToString();
                mtrl.FParentOwnerId.FNumber = dr["FParentOwnerId"].ToString();
                mtrl.FUnitID.FNumber = dr["FUnitID"].ToString();
                mtrl.FKeeperTypeId = dr["FKeeperTypeId"].ToString();
                mtrl.FKeeperId.FNumber = dr["FKeeperId"].ToString();
                mtrl.FAPPQty = Convert.ToDouble(dr["FAPPQty"]);
                mtrl.FQty = Convert.ToDouble(dr["FQty"]);
                mtrl.FStockQty = Convert.ToDouble(dr["FStockQty"]);
                mtrl.FBaseAppQty = Convert.ToDouble(dr["FBaseAppQty"]);
                mtrl.FBaseQty = Convert.ToDouble(dr["FBaseQty"]);
                mtrl.FIsAffectCost = Convert.ToBoolean(dr["FIsAffectCost"]);
                mtrl.FStockStatusId.FNumber = dr["FStockStatusId"].ToString();
                mtrl.FMtoNo = dr["FMtoNo"].ToString();
                mtrl.FProductId.FNumber = dr["FProductId"].ToString();
                mtrl.FProductNo = dr["FProductNo"].ToString();
                // The bill carries this single line only, so the reply concerns the first row
                // alone.
                head.FEntity.Add(mtrl);

                //序列化为Json
                string JsonModel = JsonConvert.SerializeObject(model);
                //通过webAPI保存单据
                string ResultStr = client.Execute(FormID, JsonModel, AlleTraActionEnum.Save);
                //解析是否成功
                if (ResultStr.Contains("IsSuccess\":true"))
                {
                    // On success no ResultObject is attached. On failure the raw reply is placed
                    // in Msg after the failure prefix.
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
