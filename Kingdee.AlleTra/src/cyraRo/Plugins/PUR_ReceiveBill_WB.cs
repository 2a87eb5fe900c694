/*
 * Saves purchase receipt bills to Kingdee in a single BatchSave call. AlleTraBatchSave logs in,
 * then maps each result-table row to a header with finance settings and one detail entry. Headers
 * sharing a hid are merged into one bill per distinct hid, in order of first appearance. Owner
 * type, warehouse number, tax rate and several flags are fixed in code whatever the row holds.
 * Login failure, a rejected response and any thrown exception each come back as a failure log
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using cyraRo.Intf;
using cyraRo.Log;
using System.Data.OleDb;
using cyraRo.Helper;
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Res;
using Newtonsoft.Json;
using Kingdee.AlleTra.BO.SC.CG;

namespace cyraRo.Plugins
{
	/// <summary>
	/// 采购收料单
	/// </summary>
	public class PUR_ReceiveBill_WB : ISaveJsonData
	{
		/// <summary>
		/// 保存订单。
		/// </summary>
		/// <param name="saveReadEntity">要写入的Json数据，该方法的变量一般为JsonData</param>
		/// <param name="webDsDataEntity">web_ds_data</param>
		/// <param name="formEntity">web_form_data</param>
		/// <param name="fieldMaps">页面的字段映射关系</param>
		/// <returns>反馈日志</returns>
		public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, cyraRo.BO.Pub.FieldMapEntity[] fieldMaps)
		{
			return AlleTraBatchSave(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
		}

		/// <summary>
		/// Saves purchase receipt rows as one bill per hid: rows with the same hid are merged under
		/// one header copy, and all bills are posted in one BatchSave call.
		/// </summary>
		private LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, cyraRo.BO.Pub.FieldMapEntity[] fieldMaps)
		{
			try
			{

				// Unlike the purchase return plugin, the form id here comes from wb_bd_id.
				string wb_bd_id = formEntity.wb_bd_id;

				string sys_host = webDsDataEntity.sys_host;
				string sys_user_no = webDsDataEntity.sys_user_no;
				string sys_db_name = webDsDataEntity.sys_db_name;
				string sys_user_pswd = webDsDataEntity.sys_user_pswd; //加密的密码
				string sys_port = webDsDataEntity.sys_port;
				// Convert.ToInt32 throws on non-numeric port text. The catch turns that into a
				// failure entity carrying the exception.
				int port = Convert.ToInt32(sys_port);

				string RtnMsg = String.Empty;

				Kingdee.AlleTra.AlleTraHttpClient alleTraHttpClient = new Kingdee.AlleTra.AlleTraHttpClient(sys_host, sys_db_name, sys_user_no, sys_user_pswd, port);
				Boolean IsLogin = alleTraHttpClient.ValidateUser();
				// Returning here keeps Execute from running on a client that did not log in.
				if (!IsLogin)
				{
					return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败。" + alleTraHttpClient.CheckMsg };
				}

				DataTable saveData = saveReadEntity.ResultTable;

				// => 一定要加上对象初始化，否则IsAutoSubmitAndAudit参数为null，将导致生成的json语句传给服务时，无该参数。
				PUR_ReceiveBill_BatchSave s0 = new PUR_ReceiveBill_BatchSave { IsAutoSubmitAndAudit = "false" };

				foreach (DataRow dr in saveData.Rows)
				{

					// 表头
					Kingdee.AlleTra.BO.SC.CG.PUR_ReceiveBill_Save_FBillHead m = new Kingdee.AlleTra.BO.SC.CG.PUR_ReceiveBill_Save_FBillHead();

					// Every column named in this loop must exist in ResultTable or the indexer
					// throws. Null cells become empty strings.
					m.hid = dr["hid"].ToString();
					m.FBillTypeID.FNumber = dr["FBillTypeID"].ToString();
					m.FDate = dr["FDate"].ToString();
					m.FBillNo = dr["FBillNo"].ToString();
					m.FStockOrgId.FNumber = dr["FStockOrgId"].ToString();  //物料采购
					m.FDemandOrgId.FNumber = dr["FDemandOrgId"].ToString(); //需求组织
					m.FPurOrgId.FNumber = dr["FPurOrgId"].ToString(); //采购组织
					m.FSupplierId.FNumber = dr["FSupplierId"].ToString(); //供应商
					m.FSupplyId.FNumber = dr["FSupplyId"].ToString(); //收货方
					m.FSettleId.FNumber = dr["FSettleId"].ToString(); //收款方
					m.FChargeId.FNumber = dr["FChargeId"].ToString(); //付款方
					m.FOwnerIdHead.FNumber = dr["FOwnerIdHead"].ToString(); //货主编码
					// The owner type is fixed to the supplier base data type; no FOwnerTypeIdHead
					// column is read.
					m.FOwnerTypeIdHead = "BD_Supplier"; //货主类型
					m.FIsInsideBill = false;
					m.FIsMobile = false;
					m.FIsChangeQty = false; //仅接受条形码扫描中生成的订单才会设置为true					
					//财务
					m.FinanceEntity.FSettleOrgId.FNumber=dr["FSettleOrgId"].ToString(); //结算组织
					m.FinanceEntity.FLocalCurrId.FNumber=dr["FLocalCurrId"].ToString();  //本位币
					m.FinanceEntity.FSettleCurrId.FNumber = dr["FSettleCurrId"].ToString();  //结算币
					m.FinanceEntity.FExchangeTypeId.FNumber = dr["FExchangeTypeId"].ToString();  //汇率类型
					m.FinanceEntity.FIsIncludedTax = true;
					m.FinanceEntity.FPricePoint = "1";
					m.FinanceEntity.FExchangeRate = 1;
					m.FinanceEntity.FISPRICEEXCLUDETAX = true;

					// 分录
					Kingdee.AlleTra.BO.SC.CG.PUR_ReceiveBill_Save_FDetailEntity e0 = new Kingdee.AlleTra.BO.SC.CG.PUR_ReceiveBill_Save_FDetailEntity();
					e0.FMaterialId.FNumber = dr["FMaterialId"].ToString();
					e0.FUnitId.FNumber = dr["FUnitId"].ToString();
					e0.FStockStatusId.FNumber = dr["FStockStatusId"].ToString();
					e0.FStockUnitID.FNumber = dr["FStockUnitID"].ToString();
					e0.FPriceUnitId.FNumber = dr["FPriceUnitId"].ToString();
					e0.FMaterialDesc = dr["FMaterialDesc"].ToString();
					// The delivery date is passed through as text, so its format is whatever the
					// source column holds.
					e0.FPreDeliveryDate = dr["FPreDeliveryDate"].ToString();
					e0.FActReceiveQty = Convert.ToDouble(dr["FActReceiveQty"]);
					e0.FSUPDELQTY = Convert.ToDouble(dr["FSUPDELQTY"]);
					e0.FStockInMaxQty = Convert.ToDouble(dr["FStockInMaxQty"]);
					e0.FStockInMinQty = Convert.ToDouble(dr["FStockInMinQty"]);
					e0.FPriceBaseQty = Convert.ToDouble(dr["FPriceBaseQty"]);
					e0.FStockQty = Convert.ToDouble(dr["FStockQty"]);
					e0.FStockBaseQty = Convert.ToDouble(dr["FStockBaseQty"]);
					e0.FActlandQty = Convert.ToDouble(dr["FActlandQty"]);
					e0.FPriceUnitQty = Convert.ToDouble(dr["FPriceUnitQty"]);
					e0.FEntryTaxRate = 13;
					e0.FGiveAway = false;
					e0.FCtrlStockInPercent = true;
					e0.FCheckInComing = false;
					e0.FIsReceiveUpdateStock = false;
					// Every entry gets this same warehouse number, because no stock column is read
					// from the row.
					e0.FStockID.FNumber = "P81"; 

					m.FDetailEntity.Add(e0);

					s0.Model.Add(m);
				}

				// 同一单据所有单身，放到第一个表头后面。不用自动提交审核，否则多次的意思是多次提交审核
				PUR_ReceiveBill_BatchSave s0_save = new PUR_ReceiveBill_BatchSave { IsAutoSubmitAndAudit = "false" };
				// Example: hids X, X, Y produce bill X with two detail entries and bill Y with
				// one, sent in that order.
				foreach (PUR_ReceiveBill_Save_FBillHead first in s0.Model.GroupBy(r => r.hid).Select(g => g.First()))
				{
					// The clone carries the hid's first row's header values; differing header
					// columns on later rows with the same hid are discarded.
					PUR_ReceiveBill_Save_FBillHead head = (PUR_ReceiveBill_Save_FBillHead)first.Clone();
					// The filter includes the first header too, so its own detail entry is
					// collected along with those of the later rows.
					List<PUR_ReceiveBill_Save_FBillHead> entitys0 = s0.Model.Where(r => r.hid == head.hid).ToList();
					foreach (PUR_ReceiveBill_Save_FBillHead entryHead in entitys0)
					{
						foreach (PUR_ReceiveBill_Save_FDetailEntity e in entryHead.FDetailEntity)
						{
							head.FDetailEntity.Add((PUR_ReceiveBill_Save_FDetailEntity)e.Clone());
						}
					}
					s0_save.Model.Add(head);
				}

				//=>2 序列化json
				var json = JsonConvert.SerializeObject(s0_save);
				// The full request JSON is logged before sending, so a failed batch can be matched
				// to its payload.
				AppLog.Info(new LogEntity { Msg = "提交" + wb_bd_id + ":" + json });


				RtnMsg = alleTraHttpClient.Execute(wb_bd_id, json, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.BatchSave);

				// The check needs the literal text IsSuccess":true with no space after the colon.
				// Any other response counts as failure, and the raw text is kept in ResultObject.
				if (RtnMsg.Contains("IsSuccess\":true"))
				{
					return new LogEntity { CodeNo = StrRes.s_ok, Msg = "成功", ResultObject = RtnMsg };
				}
				else
				{
					return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败", ResultObject = RtnMsg };
				}
			}
			catch (Exception ex)
			{
				// Exceptions from column access, conversion or the HTTP call all end here as one
				// failure for the whole batch.
				return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
			}
		}
	}
}
