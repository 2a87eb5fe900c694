/*
 * Pulls receipt documents from a web endpoint and flattens them into a DataTable for the caller.
 * GetJsonData posts the account, password and the form's last update time to host plus wb_bd_id,
 * then logs the raw reply. It returns early with an empty table when the reply has no records, or
 * with a failure when the nested code is not ok. Otherwise each detail line of each receipt
 * becomes one row: header fields are copied onto every line, and organization, currency, bill type
 * and stock status get fixed codes. SaveJsonData is not supported.
 */
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using cyraRo.SCM.BO;
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;

namespace cyraRo.Plugins
{
    public class ActShouHuoDan : IGetJsonData, ISaveJsonData
    {
        public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
        {
            string host= webDsDataEntity.sys_host;
            string userNo = webDsDataEntity.sys_user_no;
            string dbName = webDsDataEntity.sys_db_name;
            string userPwd = webDsDataEntity.sys_user_pswd;

            // The endpoint is the host string joined directly to wb_bd_id, so any needed separator
            // must already be part of one of them.
            String url = host + formEntity.wb_bd_id; //bd_id 

            var last_upd_time= formEntity.last_upd_time;
            // The form fields zh, mm and sj carry the account, the password and the form's last
            // update time.
            NameValueCollection nvc = new NameValueCollection{
                                {"zh",userNo},
                                {"mm",userPwd},
                                {"sj",last_upd_time}
                            };

            String jsonData = AxWeb.DoWebPost(url, nvc);
            AppLog.Info(new  LogEntity{ Msg= (formEntity.FormId + ":" + jsonData) });
            // This raw text check runs before deserializing. A reply containing an empty data
            // array written exactly as "data":[]} returns success with an empty table and IsSynced
            // true. Any other spacing misses this match and falls through to the checks below.
            if (jsonData.Contains("\"data\":[]}")) return new TranReadEntity(StrRes.s_ok, "成功:没有读取到数据", new DataTable()) { Exception = null, IsSynced = true, JsonData = jsonData }; //没读取到 
            
            ShouHuoDanResp orgResp = JsonHelper.DeserializeJsonToObject<ShouHuoDanResp>(jsonData);

            // The nested data.code is compared with the integer form of StrRes.s_ok. A mismatch
            // returns failure with a null table, and the message is built from the code and msg.
            if (Convert.ToInt32(StrRes.s_ok) != orgResp.data.code) return new TranReadEntity(StrRes.s_failure, String.Format("失败:{0} {1}",orgResp.data.code,orgResp.data.msg), null) { Exception = null, IsSynced = true, JsonData = JsonHelper.SerializeObject(orgResp) }; //检查reponse返回的code是否成功
            // A successful code with an empty receipt list is reported like the raw empty-array
            // case above.
            if(orgResp.data.data.Count == 0) return new TranReadEntity(StrRes.s_ok, "成功:没有读取到数据", new DataTable()) { Exception = null, IsSynced = true, JsonData = JsonHelper.SerializeObject(orgResp) }; //没读取到 

            // Every column is typed as string, so dates and quantities are stored exactly as
            // received, without parsing.
            DataTable td = new DataTable();
            td.Columns.Add("hid", typeof(string));
            td.Columns.Add("FDate", typeof(string));//单据日期
            td.Columns.Add("FSupplierId", typeof(string));
            td.Columns.Add("FSupplyId", typeof(string));
            td.Columns.Add("FSettleId", typeof(string));
            td.Columns.Add("FChargeId", typeof(string));
            td.Columns.Add("FOwnerIdHead", typeof(string));

            td.Columns.Add("FBillNo", typeof(string));//采购收货单号   供应商出货单
            td.Columns.Add("FSendBillNo", typeof(string));//仓库收货单号   供应商出货单
            td.Columns.Add("FMaterialId", typeof(string));
            td.Columns.Add("FMaterialName", typeof(string));
            td.Columns.Add("FUnitId", typeof(string));
            td.Columns.Add("FStockUnitID", typeof(string));
            td.Columns.Add("FPriceUnitId", typeof(string));
            td.Columns.Add("FActReceiveQty", typeof(string));// SCM:sl
            td.Columns.Add("FSUPDELQTY", typeof(string));// SCM:sl
            td.Columns.Add("FActlandQty", typeof(string));// SCM:sl
            td.Columns.Add("FStockQty", typeof(string));// SCM:sl，
            td.Columns.Add("FStockBaseQty", typeof(string));// SCM: sl
            td.Columns.Add("FStockInMaxQty", typeof(string));// SCM: sl
            td.Columns.Add("FPriceBaseQty", typeof(string));// SCM: sl
            td.Columns.Add("FStockInMinQty", typeof(string));// SCM: sl
            td.Columns.Add("FPriceUnitQty", typeof(string));// SCM: sl
            td.Columns.Add("FBillTypeID", typeof(string));

            td.Columns.Add("FStockOrgId", typeof(string));
            td.Columns.Add("FDemandOrgId", typeof(string));
            td.Columns.Add("FPurOrgId", typeof(string));
            td.Columns.Add("FSettleOrgId", typeof(string));
            td.Columns.Add("FSettleCurrId", typeof(string));
            td.Columns.Add("FPricePoint", typeof(string));
            td.Columns.Add("FLocalCurrId", typeof(string));
            td.Columns.Add("FExchangeTypeId", typeof(string));
            td.Columns.Add("FMaterialDesc", typeof(string));
            td.Columns.Add("FStockStatusId", typeof(string));//库存状态
            td.Columns.Add("FPreDeliveryDate", typeof(string));//预计到货日期

            // Because hid is the primary key, Rows.Find can look it up, and Rows.Add throws if a
            // row with the same key already exists.
            DataColumn[] uniquecolumns = { td.Columns["hid"] }; //设置主键
            td.PrimaryKey = uniquecolumns;// hid不允许重复
            // Receipt header fields are repeated onto each detail row. A receipt with an empty
            // MxList adds no rows.
            foreach (ShouHuoDanEntity shouHuoDan in orgResp.data.data)
            {
                foreach (ShouHuoDanDetailEntity shouHuoDanDetail in shouHuoDan.MxList) 
                {
                    DataRow dr = td.NewRow();
                    // hid is the receipt _id followed by the material number, e.g. "abc" + "M01" =
                    // "abcM01". A material repeated on one receipt adds its line number, e.g. "abcM01-3".
                    string hid = shouHuoDan._id + shouHuoDanDetail.wl_bh;
                    // IndexOf compares detail objects by reference, because ShouHuoDanDetailEntity
                    // does not override Equals, so it yields this line's 1-based position. The
                    // first occurrence keeps the plain key and later ones get the suffix.
                    if (td.Rows.Find(hid) != null) hid += "-" + (shouHuoDan.MxList.IndexOf(shouHuoDanDetail) + 1);
                    dr["hid"] = hid;
                    dr["FBillTypeID"] = "SLD01_SYS";
                    dr["FDate"] = shouHuoDan.sh_rq;

                    // All four organization columns share the same fixed organization code.
                    var allOrgId = "100";
                    dr["FStockOrgId"] = allOrgId;
                    dr["FDemandOrgId"] = allOrgId;/* 请购组织*/
                    dr["FPurOrgId"] = allOrgId;
                    dr["FSettleOrgId"] = allOrgId;

                    dr["FPreDeliveryDate"] = shouHuoDan.sh_rq;//预计到货日期
                    var supNo = shouHuoDan.gys_bh;
                    dr["FSupplierId"] = supNo;
                    dr["FSupplyId"] = supNo; //供货商
                    dr["FSettleId"] = supNo  ; //结算方
                    dr["FChargeId"] = supNo;//付款方
                    dr["FOwnerIdHead"] = supNo;//货主
                    // The supplier shipment number fills both the send bill number and the bill
                    // number.
                    dr["FSendBillNo"] = shouHuoDan.gys_shd_bh;//供应商出货单
                    dr["FBillNo"] = shouHuoDan.gys_shd_bh;//供应商出货单
                    dr["FMaterialId"] = shouHuoDanDetail.wl_bh;
                    dr["FMaterialName"] = shouHuoDanDetail.wl_mc;
                    dr["FMaterialDesc"] = shouHuoDanDetail.wl_gg ;
                    // The unit code dw_bh fills all three unit columns. The unit name dw is not
                    // used.
                    var dw = shouHuoDanDetail.dw_bh;
                    dr["FUnitId"] = dw;
                    dr["FStockUnitID"] = dw;
                    dr["FPriceUnitId"] = dw;
                    // The single quantity sl is copied unchanged into all nine quantity columns.
                    var sl = shouHuoDanDetail.sl;
                    dr["FActReceiveQty"] = sl;
                    dr["FSUPDELQTY"] = sl;
                    dr["FActlandQty"] = sl;
                    dr["FStockQty"] = sl;
                    dr["FStockBaseQty"] = sl;
                    dr["FStockInMaxQty"] = sl;
                    dr["FStockInMinQty"] = sl;
                    dr["FPriceBaseQty"] = sl;
                    dr["FPriceUnitQty"] = sl;

                    // Settlement and local currency use the same code.
                    var CNY = "PRE001";//人民币
                    dr["FSettleCurrId"] = CNY;
                    dr["FLocalCurrId"] = CNY;
                    
                    dr["FExchangeTypeId"] = "HLTX01_SYS"; //固定记录，可为空
                    dr["FStockStatusId"] = "KCZT02_SYS"; //仓库状态为可用
                    td.Rows.Add(dr);
                }
                
            }

            // The filled table is returned with IsSynced false, unlike the early returns above,
            // which set it to true.
            return new TranReadEntity(StrRes.s_ok, "成功:没有读取到数据", td) { Exception = null, IsSynced = false }; //读取完毕
        }


        /// <summary>
        /// This plugin only reads, so saving always throws.
        /// </summary>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            throw new NotSupportedException();
        }
    }
}
