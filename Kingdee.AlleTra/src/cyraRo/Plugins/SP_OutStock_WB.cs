/*
 * Turns source rows into simple production material issues (form SP_OUTSTOCK) and posts them to
 * the AlleTra web API in one BatchSave request. SaveJsonData forwards to AlleTraBatchSave. That
 * method logs in once per instance through a cached client and builds one head with one line per
 * row, keyed by the form's pk_field column or hid. It then merges heads that share a key, logs the
 * JSON under the form's full name and sends it. Errors of any kind come back as a failure
 * LogEntity rather than as an exception.
 */
using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using cyraRo.BO.Pub;
using cyraRo.Intf;
using cyraRo.Log;
using Kingdee.AlleTra.BO.SC.WMS;
using cyraRo.Res;


namespace cyraRo.Plugins
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly, unlike the other
    /// plug-ins here.
    /// </summary>
    class SP_OutStock_WB : ISaveJsonData
    {
        /// <summary>
        /// Shared by every call on the same instance. After a successful login it is reused, and
        /// the connection settings passed to later calls are not read.
        /// </summary>
        private AlleTraHttpClient alleTraHttpClient;

        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, BO.Web.WebDsDataEntity webDsDataEntity, BO.Web.WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
        }

        public LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, BO.Web.WebDsDataEntity webDsDataEntity, BO.Web.WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            try
            {
                DataTable rs = saveReadEntity.ResultTable;

                string sert_server = webDsDataEntity.sys_host;
                string sert_user = webDsDataEntity.sys_user_no;
                string sert_DatabaseName = webDsDataEntity.sys_db_name;
                string sert_passwd = webDsDataEntity.sys_user_pswd;
                string str_port = webDsDataEntity.sys_port;
                // Parsed before the cached client is checked, so a non-numeric port fails the call
                // even when the client already exists.
                int port = Convert.ToInt32(str_port);
                string formId = "SP_OUTSTOCK";//简单生产领料单
                string result = string.Empty;
                string pkField = formEntity.pk_field;//数据源获取回写金蝶单据内码的字段
                // An empty or null pk_field falls back to the column "hid". Whichever name results
                // must exist in the table, or dr[pkField] throws and the whole batch fails.
                if (string.IsNullOrEmpty(pkField))
                    pkField = "hid";

                // The client is stored before validation and dropped again after a failed login, so
                // the next call logs in again.
                if (alleTraHttpClient == null)
                {
                    alleTraHttpClient = new AlleTraHttpClient(sert_server, sert_DatabaseName, sert_user, sert_passwd, port);
                    bool status = alleTraHttpClient.ValidateUser();
                    if (!status)
                    {
                        string checkMsg = alleTraHttpClient.CheckMsg;
                        alleTraHttpClient = null;
                        return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败:" + checkMsg };
                    }
                }

                SP_OutStock_BatchSave saveObj = new SP_OutStock_BatchSave();

                foreach (DataRow dr in rs.Rows)
                {
                    SP_OutStock_Save_FBillHead head = new SP_OutStock_Save_FBillHead();
                    head.hid = dr[pkField].ToString();
                    head.FDate = dr["FDate"].ToString();
                    head.FStockOrgId.FNumber = dr["FStockOrgId"].ToString();
                    head.FPrdOrgId.FNumber = dr["FPrdOrgId"].ToString();
                    head.FOwnerId0.FNumber = dr["FOwnerId0"].ToString();
                    head.FBillType.FNumber = dr["FBillType"].ToString();
                    head.FOwnerTypeId0 = dr["FOwnerTypeId0"].ToString();
                    head.FCurrId.FNumber = dr["FCurrId"].ToString();
                    head.FBizType = dr["FBizType"].ToString();
                    head.FTransferBizTypeId.FNumber = dr["FTransferBizTypeId"].ToString();
                    SP_OutStock_Save_FEntity entity1 = new SP_OutStock_Save_FEntity();
                    entity1.FMaterialId.FNumber = dr["FMaterialId"].ToString();
                    entity1.FUnitID.FNumber = dr["FUnitID"].ToString();
                    entity1.FStockId.FNumber = dr["FStockId"].ToString();
                    entity1.FWorkShopId1.FNumber = dr["FWorkShopId1"].ToString();
                    entity1.FOwnerId.FNumber = dr["FOwnerId"].ToString();
                    // Stock and base units are read from their own columns rather than copied from
                    // FUnitID, so the three can differ per line.
                    entity1.FStockUnitId.FNumber = dr["FStockUnitId"].ToString();
                    entity1.FBaseUnitId.FNumber = dr["FBaseUnitId"].ToString();
                    entity1.FStockStatusId.FNumber = dr["FStockStatusId"].ToString();
                    entity1.FKeeperId.FNumber = dr["FKeeperId"].ToString();
                    entity1.FLot.FNumber = dr["FLot"].ToString();
                    entity1.FOwnerTypeId = dr["FOwnerTypeId"].ToString();
                    entity1.FOutStockType = dr["FOutStockType"].ToString();
                    entity1.FKeeperTypeId = dr["FKeeperTypeId"].ToString();
                    entity1.FOutQty = Convert.ToDouble(dr["FOutQty"]);
                    entity1.FStockOutQty = Convert.ToDouble(dr["FStockOutQty"]);
                    entity1.FBaseOutQty = Convert.ToDouble(dr["FBaseOutQty"]);
                    entity1.FMtoNo = dr["FMtoNo"].ToString();
                    entity1.FProductId = dr["FProductId"].ToString();
                    entity1.FProductNo = dr["FProductNo"].ToString();
                    head.FEntity.Add(entity1);
                    saveObj.Model.Add(head);
                }


                //对model去重
                SP_OutStock_BatchSave tempSaveObj = new SP_OutStock_BatchSave();
                SP_OutStock_Save_FBillHead head1 = null;
                // GroupBy keeps keys in first-seen order. Only the head fields of the first row
                // for each key survive, and those of later rows with that key are dropped.
                foreach (var thead in saveObj.Model.GroupBy(r => r.hid).Select(g => g.First()))
                {
                    // The clone of each key's first head starts with no lines; every matching
                    // head's lines, the first one's included, are added to it.
                    head1 = (SP_OutStock_Save_FBillHead)thead.Clone();

                    // One document per key. Rows with "X","Y","X" send a document with the two
                    // "X" lines and one with the "Y" line.
                    var ilist = saveObj.Model.Where(r => r.hid == head1.hid).ToList();
                    foreach (var itembill in ilist)
                    {
                        foreach (var item in itembill.FEntity)
                        {
                            head1.FEntity.Add((SP_OutStock_Save_FEntity)item.Clone());
                        }
                    }
                    tempSaveObj.Model.Add(head1);
                }

                string json = JsonConvert.SerializeObject(tempSaveObj);
                // The request JSON is logged under formEntity.FullFormName before sending. A null
                // formEntity would already have thrown at pk_field above.
                AppLog.Info(new LogEntity() { CodeNo = StrRes.s_ok, Msg = formEntity.FullFormName + ":" + json });
                result = alleTraHttpClient.Execute(formId, json, AlleTraActionEnum.BatchSave);
                // Success is judged by finding IsSuccess":true anywhere in the raw response text.
                // That text is returned as ResultObject in both outcomes.
                if (result.Contains("IsSuccess\":true"))
                    return new LogEntity { CodeNo = StrRes.s_ok, Msg = "成功", ResultObject = result };
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败", ResultObject = result };
            }
            catch (Exception ex)
            {
                return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }
    }
}
