/*
 * Turns rows of a result DataTable into miscellaneous stock bill JSON and submits it through the
 * AlleTra HTTP client's BatchSave operation. SaveJsonData routes to AlleTraBatchSave. That method
 * logs in with connection settings from webDsDataEntity and builds one header with one entry per
 * row. It then regroups the headers by hid so that each hid becomes one bill carrying all its
 * lines, serializes the result and judges the response text. AlleTraSave is a separate path that
 * reads other column names, fills fixed header values and does no grouping. Failures, including
 * exceptions, come back as a failure LogEntity rather than being thrown.
 */
using System;
using System.Linq;
using System.Data;
using Newtonsoft.Json.Linq;
using cyraRo.BO.Web;
using cyraRo.BO.Pub;
using Kingdee.AlleTra.BO.pub;
using cyraRo.Intf;
using cyraRo.Log;
using Kingdee.AlleTra;
using Kingdee.AlleTra.BO.SC.WMS;

namespace cyraRo.Plugins
{
    //手工出入库单STK_MISCELLANEOUS
    public class STK_MISCELLANEOUS_WB : ISaveJsonData
    {
        /// <summary>
        /// Throws NotSupportedException on every call, so this class only supports the save
        /// direction.
        /// </summary>
        public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Saving always goes through the batch path that merges lines sharing a hid into one
        /// document.
        /// </summary>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);

        }
        /// <summary>
        /// 把表格返回的DataTable数据转成json,调用BatchSave提交
        /// 相同hid的明细合并到同一张单据中，每个hid一张单据
        /// </summary>
        /// <param name="saveReadEntity"></param>
        /// <param name="webDsDataEntity"></param>
        /// <param name="formEntity"></param>
        /// <param name="fieldMaps"></param>
        /// <returns></returns>
        public LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            // Any exception is caught below and returned as a failure LogEntity carrying the
            // message, so callers never see it thrown. Examples are a missing column, non-numeric
            // port text, or FQty/FPrice text that Convert cannot parse.
            try
            {
                //表格数据
                DataTable dtSrc = saveReadEntity.ResultTable;
                //连接帐套
                string host = webDsDataEntity.sys_host;
                string user = webDsDataEntity.sys_user_no;
                string db = webDsDataEntity.sys_db_name;
                string pswd = webDsDataEntity.sys_user_pswd;
                string sport = webDsDataEntity.sys_port;
                // Non-numeric port text throws FormatException into the catch; a null port string
                // converts to 0.
                int port = Convert.ToInt32(sport);

                string formid = "STK_MISCELLANEOUS";

                //要执行的操作
                string actionName = string.Empty;
                //要写的重要字段，比如返回订单的ERP单号
                string saveField = formEntity.xieruziduan;
                //调用结果
                string result = string.Empty;
                // Login happens before any row is read; if ValidateUser returns false, nothing is
                // built or sent.
                AlleTraHttpClient client = new AlleTraHttpClient(host, db, user, pswd, port);
                bool blogined = client.ValidateUser();
                if (!blogined) return new LogEntity { CodeNo = Res.StrRes.s_failure, Msg = "AlleTra登陆失败" };
                STK_MISCELLANEOUS_BatchSave apijson = new STK_MISCELLANEOUS_BatchSave();
                // Each row becomes its own header with exactly one entry, so at this stage rows
                // sharing a hid are still separate headers that the loop below merges.
                foreach (DataRow row in dtSrc.Rows)
                {
                    STK_MISCELLANEOUS_FBillHead headModel = new STK_MISCELLANEOUS_FBillHead();
                    // hid is only used as the grouping key during the merge.
                    headModel.hid = row["hid"].ToString();
                    headModel.FBillTypeID.FNumber = row["FBillTypeID"].ToString();      //单据类型
                    headModel.FStockOrgId.FNumber = row["FStockOrgId"].ToString(); //库存组织
                    headModel.FStockDirect = row["FStockDirect"].ToString();
                    headModel.FDate = row["FDate"].ToString();               //日期
                    headModel.FDEPTID.FNumber = row["FDEPTID"].ToString();
                    headModel.FOwnerTypeIdHead = row["FOwnerTypeIdHead"].ToString();
                    headModel.FOwnerIdHead.FNumber = row["FOwnerIdHead"].ToString();
                    headModel.FBaseCurrId.FNumber = row["FBaseCurrId"].ToString();

                    STK_MISCELLANEOUS_FEntity entryModel = new STK_MISCELLANEOUS_FEntity();
                    //明细
                    entryModel.FMATERIALID.FNumber = row["FMATERIALID"].ToString();
                    entryModel.FUnitID.FNumber = row["FUnitID"].ToString();
                    entryModel.FSTOCKID.FNumber = row["FSTOCKID"].ToString();
                    // The stock location property name is built dynamically: FStockLocIdFF "X" and
                    // FStockLocId "L-01" give {"FSTOCKLOCID__FFX":{"FNumber":"L-01"}}.
                    string strfield = row["FStockLocIdFF"].ToString();
                    string FNumber = row["FStockLocId"].ToString();

                    JObject stockLocId = new JObject();
                    JObject locNumber = new JObject(new JProperty("FNumber", FNumber));
                    JToken locField = new JProperty("FSTOCKLOCID__FF" + strfield, locNumber);
                    stockLocId.AddFirst(locField);
                    entryModel.FStockLocId = stockLocId;

                    entryModel.FSTOCKSTATUSID.FNumber = row["FSTOCKSTATUSID"].ToString();
                    entryModel.FQty = Convert.ToDouble(row["FQty"]);
                    entryModel.FPrice = Convert.ToDouble(row["FPrice"]);
                    entryModel.FOWNERTYPEID = row["FOWNERTYPEID"].ToString();
                    entryModel.FOWNERID.FNumber = row["FOWNERID"].ToString();
                    entryModel.FKEEPERTYPEID = row["FKEEPERTYPEID"].ToString();
                    entryModel.FKEEPERID.FNumber = row["FKEEPERID"].ToString();

                    headModel.FEntity.Add(entryModel);
                    apijson.Model.Add(headModel);
                }

                // apijsonN receives only the merged headers; apijson is used solely as the source
                // for grouping.
                STK_MISCELLANEOUS_BatchSave apijsonN = new STK_MISCELLANEOUS_BatchSave();
                // With an empty table there is no header, so an empty Model list is serialized
                // and sent.
                STK_MISCELLANEOUS_FBillHead newModel = null;
                // GroupBy keeps keys in first-occurrence order and First picks the earliest row,
                // so hids A, B, A produce two bills, A then B, with A carrying two lines.
                foreach (STK_MISCELLANEOUS_FBillHead FstModel in apijson.Model.GroupBy(r => r.hid).Select(g => g.First()))
                {
                    // The header fields come from a clone of the hid's first row, so they win over
                    // header values on other rows with the same hid.
                    newModel = (STK_MISCELLANEOUS_FBillHead)FstModel.Clone();
                    // The first header is itself in this list, so its own line is copied in too;
                    // rows with a different hid go into their own document.
                    var FstModelLs = apijson.Model.Where(r => r.hid == newModel.hid).ToList();  //当前模型行
                    foreach (STK_MISCELLANEOUS_FBillHead oldModel in FstModelLs)
                    {
                        foreach (STK_MISCELLANEOUS_FEntity oldentrymodel in oldModel.FEntity)
                        {
                            // Entries are appended in row order, so line order within a bill
                            // follows the table order.
                            newModel.FEntity.Add((STK_MISCELLANEOUS_FEntity)oldentrymodel.Clone());

                        }
                    }
                    apijsonN.Model.Add(newModel);
                }
                // Only the merged apijsonN is serialized; the unmerged per-row headers are never
                // sent.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(apijsonN);
                // All bills go out in a single BatchSave request.
                result = client.Execute(formid, json, AlleTraActionEnum.BatchSave);
                // Success is decided by a substring match on the raw response, not by parsing it.
                // Any other text, including different spacing around the colon, counts as failure.
                // The raw response is returned in ResultObject either way.
                if (result.Contains("IsSuccess\":true"))
                    return new LogEntity { CodeNo = Res.StrRes.s_ok, Msg = "成功", ResultObject = result };
                else
                    return new LogEntity { CodeNo = Res.StrRes.s_failure, Msg = "失败", ResultObject = result };
            }
            catch (Exception ex)
            {
                // Exception details go to both Msg and Exception for the caller to log.
                return new LogEntity { CodeNo = Res.StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }


        /// <summary>
        /// 把表格返回的DataTable数据转成json,调用BatchSave提交
        /// </summary>
        /// <param name="saveReadEntity"></param>
        /// <param name="webDsDataEntity"></param>
        /// <param name="formEntity"></param>
        /// <param name="fieldMaps"></param>
        /// <returns></returns>
        public LogEntity AlleTraSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            // Nothing in this class calls this method; SaveJsonData uses AlleTraBatchSave instead.
            try
            {
                //表格数据
                DataTable dtSrc = saveReadEntity.ResultTable;
                //连接帐套
                string host = webDsDataEntity.sys_host;
                string user = webDsDataEntity.sys_user_no;
                string db = webDsDataEntity.sys_db_name;
                string pswd = webDsDataEntity.sys_user_pswd;
                string sport = webDsDataEntity.sys_port;
                int port = Convert.ToInt32(sport);

                string formid = "STK_MISCELLANEOUS"; //目标ERP模板ID

                //要执行的操作
                string actionName = string.Empty;
                //要写的重要字段，比如返回订单的ERP单号
                string saveField = formEntity.xieruziduan;
                //调用结果
                string result = string.Empty;
                AlleTraHttpClient client = new AlleTraHttpClient(host, db, user, pswd, port);
                bool blogined = client.ValidateUser();
                // Unlike the batch path, a login failure here reports only a generic failure
                // message.
                if (!blogined) return new LogEntity { CodeNo = Res.StrRes.s_failure, Msg = "失败" };
                else
                {
                    DateTime curr = DateTime.Now;
                    STK_MISCELLANEOUS_BatchSave apijson = new STK_MISCELLANEOUS_BatchSave();
                    // There is no hid grouping here: each row becomes one bill with a single
                    // entry.
                    foreach (DataRow row in dtSrc.Rows)
                    {
                        STK_MISCELLANEOUS_FBillHead headModel = new STK_MISCELLANEOUS_FBillHead();
                        // Creator and IsAutoSubmitAndAudit sit on the shared batch object and are
                        // rewritten with the same values for every row; with an empty table they
                        // are never set by this method.
                        apijson.Creator = "RF";//设置单据创建人
                        apijson.IsAutoSubmitAndAudit = "false";//设置单据保存后是否自动审核

                        // DateTime.Today has no time part, so the time in this string always reads
                        // 00:00, and any date in the row is ignored.
                        headModel.FDate = DateTime.Today.ToString("yyyy-MM-dd HH:mm");               //日期
                        // The stock organization is the fixed literal "100" for every bill, not a
                        // value from the row.
                        headModel.FStockOrgId.FNumber = "100";												//库存组织

                        STK_MISCELLANEOUS_FEntity entryModel = new STK_MISCELLANEOUS_FEntity();
                        //明细
                        entryModel.FSTOCKID.FNumber = row["invp_area_no"].ToString();    //仓库
                        // The stock location object is built the same way as in AlleTraBatchSave.
                        string strfield = row["FStockLocIdFF"].ToString();
                        string FNumber = row["FStockLocId"].ToString();         //仓位

                        JObject stockLocId = new JObject();
                        JObject locNumber = new JObject(new JProperty("FNumber", FNumber));
                        JToken locField = new JProperty("FSTOCKLOCID__FF" + strfield, locNumber);
                        stockLocId.AddFirst(locField);
                        entryModel.FStockLocId = stockLocId;
                        entryModel.FUnitID.FNumber = row["part_unit"].ToString();    //单位


                        headModel.FEntity.Add(entryModel);
                        apijson.Model.Add(headModel);
                    }
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(apijson);
                    // The full request JSON is logged before sending, so the log shows exactly
                    // what was submitted.
                    AppLog.Info(new LogEntity { CodeNo = Res.StrRes.s_ok, Msg = "json:" + json });
                    result = client.Execute(formid, json, AlleTraActionEnum.BatchSave);
                    // Uses the same substring success test; on failure the raw response goes into
                    // Msg after "MsgCode:" and no ResultObject is set.
                    if (result.Contains("IsSuccess\":true"))
                        return new LogEntity { CodeNo = Res.StrRes.s_ok, Msg = "成功" };
                    else
                        return new LogEntity { CodeNo = Res.StrRes.s_failure, Msg = "MsgCode:" + result };
                }
            }
            catch (Exception ex)
            {
                // Exceptions from conversion, login or Execute end up here as a failure entry.
                return new LogEntity { CodeNo = Res.StrRes.s_failure, Msg = ex.Message, Exception = ex };
            }
        }

    }
}
