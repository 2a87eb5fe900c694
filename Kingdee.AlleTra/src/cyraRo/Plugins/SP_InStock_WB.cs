/*
 * Turns source rows into simple production receipts (form SP_InStock) and posts them to the
 * AlleTra web API with the BatchSave action. SaveJsonData forwards to AlleTraBatchSave. That
 * method reads the document key column named by the form entity, builds one head and one line per
 * row, merges heads that share a key, logs the JSON and sends all documents in one request. A
 * second method, AlleTraSave, sends each row as a separate head without a key. Both methods share
 * one logged-in client kept in a field, created on first use and reused by later calls on the same
 * instance.
 */
using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.pub;
using Kingdee.AlleTra.BO.SC.WMS;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using cyraRo.BO.Pub;
using cyraRo.Intf;
using cyraRo.BO.Web;
using cyraRo.Log;
using cyraRo.Res;

namespace cyraRo.Plugins
{
    /// <summary>
    /// 添加修改简单生产入库单
    /// </summary>
    public class SP_InStock_WB : ISaveJsonData
    {
        /// <summary>
        /// Created and validated on the first call of either save method and kept afterwards. Once
        /// it is set, later calls reuse it and no longer use the host, user, database or password
        /// passed to them.
        /// </summary>
        private AlleTraHttpClient alleTraHttpClient;

        /// <summary>
        /// Implements ISaveJsonData by always taking the grouped batch path.
        /// </summary>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
        }
        /// <summary>
        /// Sends simple production receipts with BatchSave. The rows are merged into one document
        /// per document key, and all of them are sent in one request.
        /// </summary>
        public LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            // A missing column, an unconvertible number or a bad port raises an exception that the
            // catch turns into a failure entry. One bad row therefore stops the whole batch before
            // anything is sent.
            try
            {
                DataTable rs = saveReadEntity.ResultTable;


                string sert_server = webDsDataEntity.sys_host;
                string sert_user = webDsDataEntity.sys_user_no;
                string sert_DatabaseName = webDsDataEntity.sys_db_name;
                string sert_passwd = webDsDataEntity.sys_user_pswd;
                string str_port = webDsDataEntity.sys_port;
                // Convert.ToInt32 gives 0 for a null port string and throws on non-numeric text.
                // The port is parsed even when a cached client leaves it unused.
                int port = Convert.ToInt32(str_port);
                string formId = "SP_InStock";//简单生产入库
                string result = string.Empty;
                string pkField = formEntity.pk_field;//数据源获取回写金蝶单据内码的字段
                // The key column name comes from the form's pk_field, and "hid" is used when that
                // is null or empty. The table must contain whichever column results, or
                // dr[pkField] throws.
                if (string.IsNullOrEmpty(pkField))
                    pkField = "hid";

                if (alleTraHttpClient == null)
                {
                    alleTraHttpClient = new AlleTraHttpClient(sert_server, sert_DatabaseName, sert_user, sert_passwd, port);
                    bool status = alleTraHttpClient.ValidateUser();
                    // When login fails the client is dropped, so the next call logs in again.
                    if (!status)
                    {
                        string checkMsg = alleTraHttpClient.CheckMsg;
                        alleTraHttpClient = null;
                        return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败:" + checkMsg };
                    }
                }


                // saveObj holds one single-line head per row and is only the input to the grouping
                // step. tempSaveObj is the object that gets sent.
                SP_InStock_BatchSave saveObj = new SP_InStock_BatchSave();



                foreach (DataRow dr in rs.Rows)
                {
                    SP_InStock_Save_FBillHead head = new SP_InStock_Save_FBillHead();
                    // The key is compared as text after ToString, so values such as "1" and "01"
                    // form separate documents.
                    head.hid = dr[pkField].ToString();
                    head.FDate = dr["FDate"].ToString();
                    head.FStockOrgId.FNumber = dr["FStockOrgId"].ToString();
                    head.FPrdOrgId.FNumber = dr["FPrdOrgId"].ToString();
                    head.FOwnerId0.FNumber = dr["FOwnerId0"].ToString();
                    head.FBillType.FNumber = dr["FBillType"].ToString();
                    head.FOwnerTypeId0 = dr["FOwnerTypeId0"].ToString();
                    head.FCurrId.FNumber = dr["FCurrId"].ToString();
                    head.FTransferBizTypeId.FNumber = dr["FTransferBizTypeId"].ToString();
                    SP_InStock_Save_FEntity entity1 = new SP_InStock_Save_FEntity();
                    entity1.FMaterialId.FNumber = dr["FMaterialId"].ToString();
                    entity1.FOwnerTypeId = dr["FOwnerTypeId"].ToString();
                    entity1.FOwnerId.FNumber = dr["FOwnerId"].ToString();
                    entity1.FStockId.FNumber = dr["FStockId"].ToString();
                    // One unit number feeds three fields: FUnitID, FStockUnitId and FBaseUnitId
                    // all get the value of the FUnitID column.
                    string fuwei = dr["FUnitID"].ToString();
                    entity1.FInStockType = dr["FInStockType"].ToString();
                    entity1.FUnitID.FNumber = fuwei;
                    entity1.FWorkShopId1.FNumber = dr["FWorkShopId1"].ToString();
                    entity1.FStockStatusId.FNumber = dr["FStockStatusId"].ToString();
                    entity1.FKeeperTypeId = dr["FKeeperTypeId"].ToString();
                    entity1.FKeeperId.FNumber = dr["FKeeperId"].ToString();
                    entity1.FMustQty = Convert.ToDouble(dr["FMustQty"]);
                    entity1.FRealQty = Convert.ToDouble(dr["FRealQty"]);
                    entity1.FStockRealQty = Convert.ToDouble(dr["FStockRealQty"]);
                    entity1.FBaseMustQty = Convert.ToDouble(dr["FBaseMustQty"]);
                    entity1.FBaseRealQty = Convert.ToDouble(dr["FBaseRealQty"]);
                    entity1.FMtoNo = dr["FMtoNo"].ToString();
                    entity1.FProductNo = dr["FProductNo"].ToString();
                    // Lot is only sent by this batch path. AlleTraSave does not set it.
                    entity1.FLot.FNumber = dr["FLot"].ToString();
                    entity1.FStockUnitId.FNumber = fuwei;
                    entity1.FBaseUnitId.FNumber = fuwei;
                    head.FEntity.Add(entity1);
                    saveObj.Model.Add(head);
                }


                //对model去重
                SP_InStock_BatchSave tempSaveObj = new SP_InStock_BatchSave();
                SP_InStock_Save_FBillHead head1 = null;
                // GroupBy keeps keys in order of first appearance, so documents go out in the
                // order of their first row. Only that first row's head fields (date, orgs, bill
                // type and so on) are kept for the document.
                foreach (var thead in saveObj.Model.GroupBy(r => r.hid).Select(g => g.First()))
                {
                    // The copy of each key's first head starts with no lines; the lines of every
                    // head with that key, the first one included, are added to it.
                    head1 = (SP_InStock_Save_FBillHead)thead.Clone();

                    // For example, keys "1","1","2" send document "1" with two lines and document
                    // "2" with one.
                    var ilist = saveObj.Model.Where(r => r.hid == head1.hid).ToList();
                    foreach (var itembill in ilist)
                    {
                        foreach (var item in itembill.FEntity)
                        {
                            head1.FEntity.Add((SP_InStock_Save_FEntity)item.Clone());
                        }
                    }
                    tempSaveObj.Model.Add(head1);
                }

                string json = JsonConvert.SerializeObject(tempSaveObj);
                // The full request JSON is written to the application log before sending, so a
                // failed batch can be matched to its payload.
                AppLog.Info(new LogEntity() { CodeNo = StrRes.s_ok, Msg = "简单生产入库单:" + json });
                result = alleTraHttpClient.Execute(formId, json, AlleTraActionEnum.BatchSave);
                // Success is a substring match on IsSuccess":true in the raw response. The
                // response is returned as ResultObject either way.
                if (result.Contains("IsSuccess\":true"))
                    return new LogEntity { CodeNo = StrRes.s_ok, Msg = "成功", ResultObject = result };
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败", ResultObject = result };
            }
            catch (Exception ex)
            {
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }


        /// <summary>
        /// Other path. Nothing here calls it, since SaveJsonData goes to AlleTraBatchSave. It sends
        /// every row as its own document and does no grouping.
        /// </summary>
        public LogEntity AlleTraSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            try
            {
                DataTable rs = saveReadEntity.ResultTable;


                string sert_server = webDsDataEntity.sys_host;
                string sert_user = webDsDataEntity.sys_user_no;
                string sert_DatabaseName = webDsDataEntity.sys_db_name;
                string sert_passwd = webDsDataEntity.sys_user_pswd;
                string str_port = webDsDataEntity.sys_port;
                int port = Convert.ToInt32(str_port);
                string formId = "SP_InStock";//简单生产入库
                string msgcode = string.Empty;

                if (alleTraHttpClient == null)
                {
                    alleTraHttpClient = new AlleTraHttpClient(sert_server, sert_DatabaseName, sert_user, sert_passwd, port);
                    bool status = alleTraHttpClient.ValidateUser();
                    // A failed login drops the cached client, as in the batch path. The returned
                    // message here is fixed and does not carry CheckMsg.
                    if (!status)
                    {
                        alleTraHttpClient = null;
                        return new LogEntity { CodeNo = StrRes.s_failure, Msg = "AlleTra登陆失败" };
                    }
                }



                // No hid is set on these heads and nothing merges them, so each row becomes a
                // separate document in the one request. Duplicate rows in the table become
                // duplicate documents.
                SP_InStock_BatchSave saveObj = new SP_InStock_BatchSave();

                foreach (DataRow dr in rs.Rows)
                {
                    SP_InStock_Save_FBillHead head = new SP_InStock_Save_FBillHead();
                    // This path fills fewer fields than the batch path. It leaves out currency,
                    // transfer business type, stock quantity and the stock and base units, and it
                    // adds FProductId.
                    head.FDate = dr["FDate"].ToString();
                    head.FStockOrgId.FNumber = dr["FStockOrgId"].ToString();
                    head.FPrdOrgId.FNumber = dr["FPrdOrgId"].ToString();
                    head.FBillType.FNumber = dr["FBillType"].ToString();
                    head.FOwnerTypeId0 = dr["FOwnerTypeId0"].ToString();
                    head.FOwnerId0.FNumber = dr["FOwnerId0"].ToString();
                    SP_InStock_Save_FEntity entity1 = new SP_InStock_Save_FEntity();
                    entity1.FMaterialId.FNumber = dr["FMaterialId"].ToString();
                    entity1.FOwnerTypeId = dr["FOwnerTypeId"].ToString();
                    entity1.FOwnerId.FNumber = dr["FOwnerId"].ToString();
                    entity1.FStockId.FNumber = dr["FStockId"].ToString();
                    entity1.FInStockType = dr["FInStockType"].ToString();
                    entity1.FUnitID.FNumber = dr["FUnitID"].ToString();
                    entity1.FWorkShopId1.FNumber = dr["FWorkShopId1"].ToString();
                    entity1.FStockStatusId.FNumber = dr["FStockStatusId"].ToString();
                    entity1.FKeeperTypeId = dr["FKeeperTypeId"].ToString();
                    entity1.FKeeperId.FNumber = dr["FKeeperId"].ToString();
                    entity1.FMustQty = Convert.ToDouble(dr["FMustQty"]);
                    entity1.FRealQty = Convert.ToDouble(dr["FRealQty"]);

                    entity1.FBaseMustQty = Convert.ToDouble(dr["FBaseMustQty"]);
                    entity1.FBaseRealQty = Convert.ToDouble(dr["FBaseRealQty"]);
                    entity1.FMtoNo = dr["FMtoNo"].ToString();
                    entity1.FProductNo = dr["FProductNo"].ToString();
                    entity1.FProductId = dr["FProductId"].ToString();
                    head.FEntity.Add(entity1);
                    saveObj.Model.Add(head);
                }

                string json = JsonConvert.SerializeObject(saveObj);
                msgcode = alleTraHttpClient.Execute(formId, json, AlleTraActionEnum.BatchSave);
                // On success only "成功" is returned. The response text is kept only in the failure
                // message, after the prefix MsgCode:, and ResultObject is not set.
                if (msgcode.Contains("IsSuccess\":true"))
                    return new LogEntity { CodeNo = StrRes.s_ok, Msg = "成功" };
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = "MsgCode:" + msgcode };
            }
            catch (Exception ex)
            {
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }


    }
}
