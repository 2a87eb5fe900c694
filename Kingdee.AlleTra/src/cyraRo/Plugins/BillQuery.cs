/*
 * Reads rows from a Kingdee form through an ExecuteBillQuery call and returns them twice: as the
 * raw JSON text and as a DataTable of strings. The form's where text is not used as a filter. It
 * is parsed into column=fieldKey pairs: the field keys become the query's field list, and the
 * column names label the result table. The client logs in before querying. An empty where text or
 * a failed login returns a failure entity without sending a query.
 */
using cyraRo.Intf;
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Res;
using System.Data;
using System.Collections.Generic;
using Kingdee.AlleTra.BO.pub;
using Newtonsoft.Json;
using cyraRo.Helper;
using cyraRo.Log;

namespace cyraRo.Plugins
{
	/// <summary>
	/// 通用的金蝶云表单查询(ExecuteBillQuery)插件
	/// </summary>
	public class BillQuery : IGetJsonData
	{
		/// <summary>
		/// 提取数据。
		/// </summary>
		/// <param name="webDsDataEntity">外部接口/数据库连接的各项参数</param>
		/// <param name="formEntity">下载格式,下载条件,和保存源数据的各项参数,静态方法从这里获得源数据生成各类json</param>
		/// <returns></returns>
		public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
		{
			string sys_host = webDsDataEntity.sys_host;
			string sys_user_no = webDsDataEntity.sys_user_no;
			string sys_db_name = webDsDataEntity.sys_db_name;
			string sys_user_pswd = webDsDataEntity.sys_user_pswd; //加密的密码
			string sys_port = webDsDataEntity.sys_port;
			string wb_bd_id = formEntity.wb_bd_id;

			if (string.IsNullOrEmpty(formEntity.where)) return new TranReadEntity { Code = StrRes.s_failure, Message = "接口查询条件不能为空" };

			// 解析后的查询条件
			List<string> fieldKeyValues = new List<string>();
			List<string> columnNames = new List<string>();

			var queryFields = formEntity.where;

			// Example: "Code=FNumber,Name=FName" sends FieldKeys "FNumber,FName" and builds a
			// table with columns Code and Name.
			var conditions = queryFields.Split(new char[] { ',' });
			for (int i = 0; i < conditions.Length; i++)
			{
				// Each comma-separated piece must contain '='. A piece without one, such as the
				// empty piece after a trailing comma, makes f[1] throw, and this method has no try
				// block.
				var f = conditions[i].Split(new char[] { '=' });
				fieldKeyValues.Add(f[1]);
				columnNames.Add(f[0]);
			}

			string fieldKeys = string.Join(",", fieldKeyValues);

			//创建HTTP客户端对象
			int port = System.Convert.ToInt32(sys_port);
			var client = new Kingdee.AlleTra.AlleTraHttpClient(sys_host, sys_db_name, sys_user_no, sys_user_pswd, port);
			var IsLogin = client.ValidateUser();
			// A login failure returns here, so Execute below only runs on a validated client.
			if (!IsLogin) return new TranReadEntity { Code = StrRes.s_failure, Message = "失败:" + client.CheckMsg };



			// 构造表单查询参数
			var billQueryEntity = new Kingdee.AlleTra.BO.pub.BillQueryEntity
			{
				FormId = wb_bd_id,                     // 单据标识
				FieldKeys = fieldKeys, // 字段列表
				StartRow = 0,
			};



			var queryJson = JsonConvert.SerializeObject(billQueryEntity);

			var resultData = client.Execute(wb_bd_id, queryJson, Kingdee.AlleTra.BO.pub.AlleTraActionEnum.ExecuteBillQuery);
			AppLog.Info(new LogEntity { CodeNo = StrRes.s_ok, Msg = "查询:" + resultData });

			var resultTable = new DataTable();
			for (int n = 0; n < columnNames.Count; n++)
				resultTable.Columns.Add(columnNames[n], typeof(string));

			// Each inner list fills the columns by position. A row with more values than there are
			// columns makes Rows.Add throw.
			var rowList = JsonHelper.DeserializeJsonToObject<List<List<string>>>(resultData);
			foreach (List<string> rowData in rowList)
				resultTable.Rows.Add(rowData.ToArray());

			// ExtraData carries the request JSON alongside the raw response, so a caller can see
			// what was sent.
			return new TranReadEntity { Code = StrRes.s_ok, Message = "成功", JsonData = resultData, ResultTable = resultTable, ExtraData = new List<string> { queryJson } };

		}
	}
}
