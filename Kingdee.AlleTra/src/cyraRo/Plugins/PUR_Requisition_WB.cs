/*
 * Reads the rows of a source table into purchase requisition bills, merges them by the hid column
 * and sends the result to the AlleTra web API in one BatchSave request. SaveJsonData only forwards
 * to AlleTraBatchSave. That method logs in with the connection settings from the data-source
 * entity, builds one head with one entry line per row, regroups the heads by hid and serializes
 * the grouped set with Newtonsoft.Json. A new client is created and validated on every call, so
 * nothing is kept between calls. Every outcome, including a thrown exception, is reported as a
 * LogEntity.
 */
using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.pub;
using Kingdee.AlleTra.BO.SC.CG;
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
    /// Plug-in that turns source rows into purchase requisitions, one per hid, and sends them
    /// through the web API's BatchSave action.
    /// </summary>
    public class PUR_Requisition_WB:ISaveJsonData
    {

        /// <summary>
        /// Entry point of the ISaveJsonData contract. formEntity and fieldMaps are passed on, but
        /// the receiving method reads neither of them, and all column names are fixed in code.
        /// </summary>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
        }

        /// <summary>
        /// Each row becomes its own head with one entry line; after that, the rows are merged by
        /// hid and every hid's bill is sent.
        /// </summary>
        private LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            // Everything below sits in one try block. A bad port string, a missing column or a
            // value that cannot be converted ends the whole batch with a failure entry that
            // carries the exception message.
            try
            {
                string formId = "PUR_Requisition";//采购申请单
                string sert_server = webDsDataEntity.sys_host;
                string sert_user = webDsDataEntity.sys_user_no;
                string sert_DatabaseName = webDsDataEntity.sys_db_name;
                string sert_passwd = webDsDataEntity.sys_user_pswd;
                string str_port = webDsDataEntity.sys_port;
                // Convert.ToInt32 returns 0 for a null port. It throws FormatException for text
                // that is not a number, and the catch turns that into a failure result.
                int port = Convert.ToInt32(str_port);
                string result = string.Empty;
                AlleTraHttpClient client = new AlleTraHttpClient(sert_server, sert_DatabaseName, sert_user, sert_passwd, port);
                // Login happens before any row is read. On failure the client's CheckMsg is
                // appended to the message and the table is not touched.
                bool status = client.ValidateUser();
                if (!status)
                    return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败。" + client.CheckMsg };
                DataTable rs = saveReadEntity.ResultTable;
                // saveObj only collects one single-line head per row and is never sent itself. It
                // is the input for the grouping step below.
                PUR_Requisition_BatchSave saveObj = new PUR_Requisition_BatchSave { IsAutoSubmitAndAudit = "false" };
                foreach (DataRow dr in rs.Rows)
                {
                    PUR_Requisition_Save_FBillHead head = new PUR_Requisition_Save_FBillHead();
                    head.hid = dr["hid"].ToString();
                    head.FBillTypeID.FNumber = dr["FBillTypeID"].ToString();
                    head.FApplicationDate = dr["FApplicationDate"].ToString();
                    head.FRequestType = dr["FRequestType"].ToString();
                    head.FApplicationOrgId.FNumber = dr["FApplicationOrgId"].ToString();
                    head.FApplicationDeptId.FNumber = dr["FApplicationDeptId"].ToString();
                    head.FCurrencyId.FNumber = dr["FCurrencyId"].ToString();
                    head.FExchangeTypeId.FNumber = dr["FExchangeTypeId"].ToString();
                    // Convert.ToBoolean accepts a bool column or the text "True"/"False". A DBNull
                    // cell or any other text throws and fails the batch.
                    head.FISPRICEEXCLUDETAX = Convert.ToBoolean(dr["FISPRICEEXCLUDETAX"]);
                    head.FIsConvert = Convert.ToBoolean(dr["FIsConvert"]);
                    head.FMobBillHead.FIsMobBill = Convert.ToBoolean(dr["FIsMobBill"]);
                    head.FMobBillHead.FMobIsPending = Convert.ToBoolean(dr["FMobIsPending"]);
                    PUR_Requisition_Save_FEntity entity = new PUR_Requisition_Save_FEntity();
                    entity.FRequireOrgId.FNumber = dr["FRequireOrgId"].ToString();
                    entity.FMaterialId.FNumber = dr["FMaterialId"].ToString();
                    entity.FMaterialDesc = dr["FMaterialDesc"].ToString();
                    entity.FPurchaseOrgId.FNumber = dr["FPurchaseOrgId"].ToString();
                    entity.FReceiveOrgId.FNumber = dr["FReceiveOrgId"].ToString();
                    entity.FUnitId.FNumber = dr["FUnitId"].ToString();
                    entity.FPriceUnitId.FNumber = dr["FPriceUnitId"].ToString();
                    entity.FREQSTOCKUNITID.FNumber = dr["FREQSTOCKUNITID"].ToString();
                    entity.FSalUnitID.FNumber = dr["FSalUnitID"].ToString();
                    entity.FReqQty = Convert.ToDouble(dr["FReqQty"]);
                    entity.FApproveQty = Convert.ToDouble(dr["FApproveQty"]);
                    entity.FPriceUnitQty = Convert.ToDouble(dr["FPriceUnitQty"]);
                    entity.FREQSTOCKQTY = Convert.ToDouble(dr["FREQSTOCKQTY"]);
                    entity.FBaseReqQty = Convert.ToDouble(dr["FBaseReqQty"]);
                    entity.FSalQty = Convert.ToDouble(dr["FSalQty"]);
                    entity.FSalBaseQty = Convert.ToDouble(dr["FSalBaseQty"]);
                    entity.FMtoNo = dr["FMtoNo"].ToString();
                    entity.FContractNumber = dr["FContractNumber"].ToString();
                    // FIsVmiBusiness is fixed to false for every line and does not come from the
                    // table.
                    entity.FIsVmiBusiness = false;
                    head.FEntity.Add(entity);
                    saveObj.Model.Add(head);
                }


                //对model去重
                PUR_Requisition_BatchSave tempSaveObj = new PUR_Requisition_BatchSave { IsAutoSubmitAndAudit = "false" };
                // For an empty table the loop does not run. The request then goes out with an
                // empty Model.
                PUR_Requisition_Save_FBillHead head1 = null;
                // GroupBy keeps the order in which each hid first appears, so bills are sent in
                // the order of their first row. The head fields of later rows with the same hid
                // are ignored.
                foreach (var thead in saveObj.Model.GroupBy(r => r.hid).Select(g => g.First()))
                {
                    // The clone of each hid's first head starts without lines, and every matching
                    // head's lines, including that first head's, are added to it once.
                    head1 = (PUR_Requisition_Save_FBillHead)thead.Clone();
                    // Matching is an exact string compare on hid. For example, rows with hid
                    // "A","A","B" send one head with the lines of the two "A" rows and one with
                    // the "B" row.
                    var ilist = saveObj.Model.Where(r => r.hid == head1.hid).ToList();
                    foreach (var itembill in ilist)
                    {
                        foreach (var item in itembill.FEntity)
                        {
                            head1.FEntity.Add((PUR_Requisition_Save_FEntity)item.Clone());
                        }
                    }
                    tempSaveObj.Model.Add(head1);
                }


                string json = JsonConvert.SerializeObject(tempSaveObj);
                result = client.Execute(formId, json, AlleTraActionEnum.BatchSave);
                // Success is decided by a plain substring search of the raw response for
                // IsSuccess":true. The response text is returned in ResultObject in both cases.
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
