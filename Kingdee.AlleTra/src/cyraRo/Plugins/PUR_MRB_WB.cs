/*
 * Saves purchase return bills to Kingdee in a single BatchSave call. SaveJsonData hands off to
 * AlleTraBatchSave, which logs in and turns every row of the result table into a header with one
 * entry. It then merges headers that share a hid into one bill, so one bill is sent per distinct
 * hid, in order of first appearance. Return type, return mode, tax and price flags, exchange rate
 * and entry tax rate are set in code rather than read from the row. Any exception, such as a
 * missing column or a quantity that cannot be converted, comes back as a failure log entity
 * instead of propagating.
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
	/// 采购退料单
	/// </summary>
	public class PUR_MRB_WB : ISaveJsonData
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
		/// Same flow as the other save plugins: one header per row, then the rows sharing a hid are
		/// posted as one bill, one bill per hid.
		/// </summary>
		private LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, cyraRo.BO.Pub.FieldMapEntity[] fieldMaps)
		{
			try
			{

				// The form id comes from xietable here, not wb_bd_id. It is used both as the form
				// id of the BatchSave call and in the log text.
				string wb_bd_id = formEntity.xietable;

				string sys_host = webDsDataEntity.sys_host;
				string sys_user_no = webDsDataEntity.sys_user_no;
				string sys_db_name = webDsDataEntity.sys_db_name;
				string sys_user_pswd = webDsDataEntity.sys_user_pswd; //加密的密码
				string sys_port = webDsDataEntity.sys_port;
				// A port text that is not a number throws here and is returned as a failure
				// through the catch below.
				int port = Convert.ToInt32(sys_port);

				string RtnMsg = String.Empty;

				Kingdee.AlleTra.AlleTraHttpClient alleTraHttpClient = new Kingdee.AlleTra.AlleTraHttpClient(sys_host, sys_db_name, sys_user_no, sys_user_pswd, port);
				Boolean IsLogin = alleTraHttpClient.ValidateUser();
				// Nothing is built or sent when login fails. CheckMsg supplies the reason.
				if (!IsLogin)
				{
					return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败。" + alleTraHttpClient.CheckMsg };
				}

				DataTable saveData = saveReadEntity.ResultTable;

				PUR_MRB_BatchSave s0 = new PUR_MRB_BatchSave { IsAutoSubmitAndAudit = "false" };

				foreach (DataRow dr in saveData.Rows)
				{
					// 表头
					Kingdee.AlleTra.BO.SC.CG.PUR_MRB_Save_FBillHead m = new Kingdee.AlleTra.BO.SC.CG.PUR_MRB_Save_FBillHead();
					// DataRow values that are database nulls turn into empty strings through
					// ToString. A column name missing from the table throws ArgumentException,
					// which fails the whole call.
					m.hid = dr["hid"].ToString();
					m.FBillTypeID.FNumber = dr["FBillTypeID"].ToString();
					m.FDate = dr["FDate"].ToString();
					m.FMRTYPE = "B"; //退货单类型
					m.FMRMODE = "A";  //退货方式
					m.FStockOrgId.FNumber = dr["FStockOrgId"].ToString();  //收货组织
					m.FRequireOrgId.FNumber = dr["FRequireOrgId"].ToString(); //需求组织
					m.FPurchaseOrgId.FNumber = dr["FPurchaseOrgId"].ToString(); //采购组织
					m.FSupplierID.FNumber = dr["FSupplierID"].ToString(); //供应商
					m.FACCEPTORID.FNumber = dr["FACCEPTORID"].ToString(); //收货方
					m.FCHARGEID.FNumber = dr["FCHARGEID"].ToString(); //收款方
					m.FOwnerIdHead.FNumber = dr["FOwnerIdHead"].ToString(); //货主编码					
					m.FOwnerTypeIdHead = dr["FOwnerTypeIdHead"].ToString(); //货主类型
					m.FPURMRBFIN.FSettleOrgId.FNumber=dr["FSettleOrgId"].ToString(); //结算组织
					m.FPURMRBFIN.FSettleCurrId.FNumber = dr["FSettleCurrId"].ToString();  //结算币
					m.FPURMRBFIN.FLOCALCURRID.FNumber = dr["FLOCALCURRID"].ToString();  //本位币
					m.FPURMRBFIN.FEXCHANGETYPEID.FNumber = dr["FEXCHANGETYPEID"].ToString();  //汇率类型
					m.FPURMRBFIN.FIsIncludedTax = true;
					m.FPURMRBFIN.FPRICETIMEPOINT = "1";
					m.FPURMRBFIN.FEXCHANGERATE = 1;
					m.FPURMRBFIN.FISPRICEEXCLUDETAX = true;
					// 分录


					Kingdee.AlleTra.BO.SC.CG.PUR_MRB_Save_FPURMRBENTRY e0 = new Kingdee.AlleTra.BO.SC.CG.PUR_MRB_Save_FPURMRBENTRY();
					e0.FRowType = dr["FRowType"].ToString();
					e0.FMATERIALID.FNumber = dr["FMATERIALID"].ToString();
					e0.FMaterialDesc = dr["FMaterialDesc"].ToString();
					e0.FUnitID.FNumber = dr["FUnitID"].ToString();
					e0.FPRICEUNITID.FNumber = dr["FPRICEUNITID"].ToString();
					e0.FSTOCKID.FNumber = dr["FSTOCKID"].ToString();
					e0.FCarryUnitId.FNumber = dr["FCarryUnitId"].ToString();
					e0.FRMREALQTY = Convert.ToDouble(dr["FRMREALQTY"]);
					e0.FPriceBaseQty = Convert.ToDouble(dr["FPriceBaseQty"]);
					e0.FKEAPAMTQTY = Convert.ToDouble(dr["FKEAPAMTQTY"]);
					e0.FCarryQty = Convert.ToDouble(dr["FCarryQty"]);
					e0.FGiveAway = false;
					e0.FIsReceiveUpdateStock = false;
					e0.FBILLINGCLOSE = false;
					e0.FENTRYTAXRATE = 13;
					e0.FIsStock = false;

					m.FPURMRBENTRY.Add(e0);

					s0.Model.Add(m);
				}

				// 同一单据所有单身，放到第一个表头后面。不用自动提交审核，否则多次的意思是多次提交审核
				PUR_MRB_BatchSave s0_save = new PUR_MRB_BatchSave { IsAutoSubmitAndAudit = "false" };
				// Example: rows with hid A, B, A give two bills. A carries the entries of rows one
				// and three, B carries the entry of row two, and they are sent in the order A, B.
				foreach (PUR_MRB_Save_FBillHead first in s0.Model.GroupBy(r => r.hid).Select(g => g.First()))
				{
					// The header copy keeps the hid's first row's header fields; header columns on
					// later rows with the same hid are ignored.
					PUR_MRB_Save_FBillHead head = (PUR_MRB_Save_FBillHead)first.Clone();
					// This rescans all headers for every distinct hid. That includes the first
					// header itself, so its own entry is collected here along with the others.
					List<PUR_MRB_Save_FBillHead> entitys0 = s0.Model.Where(r => r.hid == head.hid).ToList();
					foreach (PUR_MRB_Save_FBillHead entryHead in entitys0)
					{
						foreach (PUR_MRB_Save_FPURMRBENTRY e in entryHead.FPURMRBENTRY)
						{
							head.FPURMRBENTRY.Add((PUR_MRB_Save_FPURMRBENTRY)e.Clone());
						}
					}
					s0_save.Model.Add(head);
				}

				var json = JsonConvert.SerializeObject(s0_save);
				AppLog.Info(new LogEntity { Msg = wb_bd_id + ":" + json });


				RtnMsg = alleTraHttpClient.Execute(wb_bd_id, json, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.BatchSave);

				// Success is a plain substring test on the response text. The exact characters
				// IsSuccess":true must appear with no space after the colon; anything else is
				// reported as failure, with the full response kept in ResultObject.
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
				return new LogEntity { CodeNo = StrRes.s_failure, Msg = ex.Message, Exception = ex };
			}
		}
	}
}
