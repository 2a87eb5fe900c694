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

namespace cyraRo.Plugins
{
	/// <summary>
	/// 报工入库
	/// </summary>
	public class WorkHour_Reg_WB : ISaveJsonData
	{
		/// <summary>
		/// The client is kept on the instance, so only the first call on an instance logs in; later
		/// calls reuse the same host, database and user even if webDsDataEntity differs. A client
		/// whose login failed is not kept.
		/// </summary>
		Kingdee.AlleTra.AlleTraHttpClient alleTraHttpClient;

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
		/// Builds one header per row, then sends one bill per hid, with every matching row's entry
		/// merged under a copy of that hid's first header.
		/// </summary>
		public LogEntity AlleTraBatchSave(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, cyraRo.BO.Pub.FieldMapEntity[] fieldMaps)
		{
			try
			{

				DataTable saveData = saveReadEntity.ResultTable;

				string sys_host = webDsDataEntity.sys_host;
				string sys_user_no = webDsDataEntity.sys_user_no;
				string sys_db_name = webDsDataEntity.sys_db_name;
				string sys_user_pswd = webDsDataEntity.sys_user_pswd; //加密的密码
				string sys_port = webDsDataEntity.sys_port;
				int port = Convert.ToInt32(sys_port);

				string FormId = "k387d19ad06b24cc49186f8171726bae7";
				string RtnMsg = String.Empty;

				string xieruziduan = formEntity.xieruziduan;

				string buquan = String.Empty;

				string pk_field = formEntity.pk_field;
				// Rows are grouped by this column; without a configured pk_field the column "hid"
				// must exist in the table.
				if (string.IsNullOrEmpty(pk_field)) pk_field = "hid";
				if (alleTraHttpClient == null)
				{
					alleTraHttpClient = new Kingdee.AlleTra.AlleTraHttpClient(sys_host, sys_db_name, sys_user_no, sys_user_pswd, port);
					Boolean IsLogin = alleTraHttpClient.ValidateUser();
					if (!IsLogin)
					{
						string checkMsg = alleTraHttpClient.CheckMsg;
						alleTraHttpClient = null;
						return new LogEntity { CodeNo = StrRes.s_failure, Msg = "失败:" + checkMsg };
					}
				}


				Kingdee.AlleTra.BO.OP.ANA.WH_Reg_BatchSave s0 = new Kingdee.AlleTra.BO.OP.ANA.WH_Reg_BatchSave();

				foreach (DataRow dr in saveData.Rows)
				{
					Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FBillHead m = new Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FBillHead();

					m.hid = dr[pk_field].ToString();
					m.FDate = dr["FDate"].ToString();
					m.FBillNo = dr["FBillNo"].ToString();
					m.FPrdOrgId.FNumber = dr["FPrdOrgId"].ToString();  //生产组织					

					// 分录
					Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FEntity e0 = new Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FEntity();
					e0.FWORKSHOPID.FNumber = dr["FWORKSHOPID"].ToString();  //生产车间
					// Convert.ToInt32 throws on DBNull or non-numeric text; the catch below turns
					// that into a failure log for the whole batch.
					e0.Fpeople = Convert.ToInt32(dr["Fpeople"]);
					e0.FProductionhour = Convert.ToDouble(dr["FProductionhour"]);
					m.FEntity.Add(e0);

					s0.Model.Add(m);

				}


				Kingdee.AlleTra.BO.OP.ANA.WH_Reg_BatchSave s0_save = new Kingdee.AlleTra.BO.OP.ANA.WH_Reg_BatchSave();
				// On an empty table the loop does not run, so an empty Model is serialized and
				// still sent.
				foreach (Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FBillHead first in s0.Model.GroupBy(r => r.hid).Select(g => g.First()))
				{
					// Cloning keeps s0 untouched; the first row's own entry is re-added by the
					// loop, and the copy starts with no entries, so it appears once.
					Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FBillHead head = (Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FBillHead)first.Clone();
					List<Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FBillHead> entitys0 = s0.Model.Where(r => r.hid == head.hid).ToList();
					foreach (Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FBillHead entryHead in entitys0)
					{
						foreach (Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FEntity e in entryHead.FEntity)
						{
							head.FEntity.Add((Kingdee.AlleTra.BO.OP.ANA.WH_Reg_Save_FEntity)e.Clone());
						}
					}
					s0_save.Model.Add(head);
				}


				var json = JsonConvert.SerializeObject(s0_save);

				RtnMsg = alleTraHttpClient.Execute(FormId, json, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.BatchSave);


				// Success is read by substring, so the check depends on the exact JSON spacing of
				// the response.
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
