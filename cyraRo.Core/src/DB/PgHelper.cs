/*
 * Reads rows from a PostgreSQL source, writes rows to a PostgreSQL target, and tests connections.
 * GetJsonData wraps the configured SQL with time, order and limit conditions and fills a DataTable
 * through GetTableData. SaveJsonData fills a table from the target's save SQL, appends mapped rows
 * and lets a command builder insert them in a transaction, optionally deleting matching keys
 * first. Both share one lazily created connection per instance, opened at the start and closed in
 * finally, so calls on one instance must not overlap.
 */
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Intf;
using cyraRo.Log;
using cyraRo.Res;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


namespace cyraRo.DB
{


	/// <summary>
	/// PostgreSQL 数据读写
	/// </summary>
	public class PgHelper:IGetJsonData,ISaveJsonData,ITestSysConfig
	{
		/// <summary>
		/// Created on first access and reused by every read and save; its connection string is set
		/// again before each open.
		/// </summary>
		private NpgsqlConnection _dbConnection = null;
		private NpgsqlConnection dbConnection
		{
			get
			{
				if(_dbConnection == null)
				{
					_dbConnection = new NpgsqlConnection();
				}
				return _dbConnection;
			}
			set
			{
				this._dbConnection = value;
			}
		}
		private NpgsqlCommand _dbCmd = null;
		private NpgsqlCommand dbCmd
		{
			get
			{
				if(_dbCmd == null)
				{
					_dbCmd = new NpgsqlCommand();
				}
				return _dbCmd;
			}
			set
			{
				this._dbCmd = value;
			}
		}
		/// <summary>
		/// Keeps the save select as its SelectCommand, which the command builder needs to derive
		/// insert commands.
		/// </summary>
		private NpgsqlDataAdapter _dataAdapter = null;
		private NpgsqlDataAdapter dataAdapter
		{
			get
			{
				if(_dataAdapter == null)
				{
					_dataAdapter = new NpgsqlDataAdapter();
				}
				return _dataAdapter;
			}
			set
			{
				this._dataAdapter = value;
			}
		}
		private NpgsqlCommandBuilder _cmdBuilder = null;
		private NpgsqlCommandBuilder cmdBuilder
		{
			get
			{
				if(_cmdBuilder == null)
				{
					_cmdBuilder = new NpgsqlCommandBuilder();
				}
				return _cmdBuilder;
			}
			set
			{
				this._cmdBuilder = value;
			}
		}
		/// <summary>
		/// Each access returns a new instance with its own connection and command objects.
		/// </summary>
		public static PgHelper NewInstance
		{
			get
			{
				return new PgHelper();
			}
		}

		/// <summary>
		/// True only while the shared connection is open; both read and save reset it in finally.
		/// </summary>
		private bool hasConnection = false;
		/// <summary>
		/// 从数据库读取
		/// </summary>
		/// <param name="webDsDataEntity">数据源</param>
		/// <param name="formEntity">指定配置参数</param>
		public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
		{
			DataTable dtSource;
			var strCon = webDsDataEntity.ConnectionString;
			var pk_id = formEntity.pk_ids;
			var pk_field = formEntity.pk_field;
			var update_field = formEntity.update_field;
			// Wrapping the SQL as a subquery lets conditions use its columns, and where 1=1 lets
			// each added condition start with and; e.g. select a from t becomes select * from
			// (select a from t) as tmp_get where 1=1.
			var duqusqlClear = $"select * from ({formEntity.duqusql}) as tmp_get where 1=1";
			var duqusql = duqusqlClear;
			var orderSql = string.Empty;
			var limitSqlTmp = string.Empty;
			//读取条数
			int read_num = webDsDataEntity.per_read;
			//读到的条数
			int row_count = 0;
			bool is_same_time = webDsDataEntity.is_same_time;
			//获取最后读取时间
			var last_upd_time = EscapeSqlValue(formEntity.last_upd_time);
			// True when no earlier read time is recorded, compared as text in the
			// StrRes.s_time_format form.
			var is_min_time = last_upd_time == DateTime.MinValue.ToString(StrRes.s_time_format);
			List<string> orderFields = new List<string> { };
			List<string> fieldsList = new List<string> { };
			if(!string.IsNullOrEmpty(update_field))
				orderFields.Add(update_field);
			if(!string.IsNullOrEmpty(pk_field))
				orderFields.Add(pk_field);
			// E.g. fields upd and id give order by upd,id, so rows with equal times come in key
			// order.
			if(orderFields.Any())
				orderSql = " order by " + string.Join(",", orderFields);
			try
			{
				if(!hasConnection)
				{
					dbConnection.ConnectionString = strCon;
					dbConnection.Open();
					hasConnection = true;
				}
				//使用指定SQL读取
				if(false!=formEntity.is_alletra)
				{//AlleTra数据时标处理
					duqusql = $"{duqusqlClear} and {update_field} >'{last_upd_time}' {orderSql}";
					dtSource = GetTableData(duqusql, dbConnection);
					is_same_time = false;
				}
				else if(is_same_time)
				{
					if(!string.IsNullOrEmpty(update_field))
						duqusql = string.Format("{0} and {1} >'{2}' {3} limit {4}", duqusqlClear, update_field, last_upd_time, orderSql, read_num);
					else
						duqusql = string.Format("{0} {1} limit {2}", duqusqlClear, orderSql, read_num);




					dtSource = GetTableData(duqusql, dbConnection);
					is_same_time = false;
				}
				else
				{
					bool last_end = false;//上一次循环的结束时间，没有数据
					// Without an update field the query stays unfiltered, with no order or limit.
					if(!string.IsNullOrEmpty(update_field))
					{
						// A first read takes the next read_num newer rows; a later read returns
						// every row exactly at the last time, with no limit.
						if(is_min_time)
						{
							duqusql = string.Format("{0} and {1} >'{2}' {3} limit {4}", duqusqlClear, update_field, last_upd_time, orderSql, read_num);
						}
						else
						{
							duqusql = duqusqlClear + " and " + update_field + " ='" + last_upd_time + "' " + orderSql;
							last_end = true;
						}
					}

					dtSource = GetTableData(duqusql, dbConnection);
					row_count = dtSource.Rows.Count;
					// An empty first read ends here; otherwise it falls back to the next read_num
					// rows newer than the last time.
					if(0 == row_count)
					{//之前有数据，之后没有数据，是不是要重新读取
						if(is_min_time)
						{
							return new TranReadEntity(StrRes.s_ok, "1成功。来源没有数据。" + duqusql, dtSource) { IsSynced = false };
						}
						else
						{
							duqusql = string.Format("{0} {1} limit {2}", duqusqlClear, orderSql, read_num);
							if(!string.IsNullOrEmpty(update_field))
								duqusql = string.Format("{0} and {1} >'{2}' {3} limit {4}",
									duqusqlClear, update_field, last_upd_time, orderSql, read_num);
							dtSource = GetTableData(duqusql, dbConnection);
							row_count = dtSource.Rows.Count;
							if(0 == row_count)
								return new TranReadEntity(StrRes.s_ok, "2成功。来源没有数据。" + duqusql, dtSource) { IsSynced = false };
						}
					}
					else
					{
						if(!is_min_time)
							last_end = true;
					}
				}
				row_count = dtSource.Rows.Count;
				return new TranReadEntity(StrRes.s_ok, $"从来源读取{row_count}条。", dtSource) { IsSynced = false };


			}
			catch(Exception exp)
			{
				// IsSynced keeps the configured is_same_time unless a query in the first two
				// branches had already returned and cleared it.
				return new TranReadEntity(StrRes.s_error, "4失败:" + duqusql, null) { Exception = exp, IsSynced = is_same_time };
			}
			finally
			{
				// Also runs after each return, so every call closes the connection it opened.
				dbConnection.Close();
				hasConnection = false;
			}
		}

		private DataTable GetTableData(string strSql, NpgsqlConnection dbConn)
		{
			// The command and adapter are disposed on exit; Fill leaves the already open
			// connection open.
			using(NpgsqlCommand npsCmd = new NpgsqlCommand(strSql, dbConn))
			{
				DataTable dtbTmp = new DataTable();
				using(NpgsqlDataAdapter npsAdapter = new NpgsqlDataAdapter())
				{
					npsAdapter.SelectCommand = npsCmd;
					npsAdapter.Fill(dtbTmp);
					return dtbTmp;
				}
			}
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		/// <param name="value"></param>
		private static string EscapeSqlValue(string value)
		{
			// E.g. a'b becomes a''b, so the text stays inside its single quotes; null stays null.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 一去重
		/// </summary>
		/// <param name="strAllIds"></param>
		/// <param name="strPkField"></param>
		/// <param name="dtTmp"></param>
		private static void RemoveDupPk(string strAllIds, string strPkField, DataTable dtTmp)
		{
			if(!string.IsNullOrEmpty(strAllIds) && !string.IsNullOrEmpty(strPkField))
			{
				var ids = strAllIds.Split(',').ToList();
				// Walking backwards keeps removals from shifting unvisited rows; a row goes when
				// its key text equals one of the comma-separated ids exactly, untrimmed.
				for(int i = dtTmp.Rows.Count - 1; i >= 0; i--)
				{
					var dr = dtTmp.Rows[i];
					var rowId = dr[strPkField].ToString();
					if(ids.Any(r => r == rowId))
						dtTmp.Rows.Remove(dr);
				}
			}
		}

		/// <summary>
		/// 保存数据到数据
		/// </summary>
		/// <param name="saveReadEntity"></param>
		/// <param name="webDsDataEntity"></param>
		/// <param name="formEntity"></param>
		/// <param name="fieldMaps"></param>
		public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
		{
			string strInsSql = string.Empty;
			try
			{
				var dtTmp = saveReadEntity.ResultTable;
				var strCon = webDsDataEntity.ConnectionString;
				if(!hasConnection)
				{
					dbConnection.ConnectionString = strCon;
					dbConnection.Open();
					hasConnection = true;
				}
				dbCmd.Connection = dbConnection;
				// The table filled by this select gives the target columns; its rows stay
				// unchanged, so Update inserts only rows added below.
				strInsSql = AxDB.GetSaveSql(formEntity);
				
				dbCmd.CommandText = strInsSql;
				DataTable dt = new DataTable();
				dataAdapter.SelectCommand = dbCmd;
				dataAdapter.Fill(dt);
				//dtTmp 对应字段
				//遍历dtTmp进行新增
				cmdBuilder.DataAdapter = dataAdapter;
				if(fieldMaps == null || false == fieldMaps.Any())
				{ //上级未传入对应字段
					//自己生成
					var fieldsTmp = AxDB.GetFieldMap(dtTmp, dt);
					foreach(DataRow dr in dtTmp.Rows)
					{
						var newRow = dt.NewRow();
						foreach(var strField in fieldsTmp)
						{
							newRow[strField] = dr[strField] is DBNull ? dr[strField] : Convert.ToString(dr[strField]);
						}
						dt.Rows.Add(newRow);
					}
				}
				else
				{
					//使用上级对应字段
					foreach(DataRow dr in dtTmp.Rows)
					{
						var newRow = dt.NewRow();
						foreach(var fieldMap in fieldMaps)
							newRow[fieldMap.to_field_name] = dr[fieldMap.from_field_name];
						dt.Rows.Add(newRow);
					}
				}

				using(NpgsqlTransaction dbTran = dbConnection.BeginTransaction())
				{
					try
					{
						//删除与新增在同一事务中
						if(saveReadEntity.DeleteBeforeSave)
							DeleteBeforeSave(dbConnection,dtTmp, formEntity.xietable, formEntity.pk_field);
						dataAdapter.Update(dt);
						if(!string.IsNullOrEmpty(formEntity.xieccgc))
						{
							// The procedure named in xieccgc runs before commit, so its failure
							// also rolls back the save.
							AxDB.ExecProc(dbCmd, DbTypeMgr.GetDbType(webDsDataEntity.ds_class), formEntity.xieccgc);
						}
						dbTran.Commit();
						return new LogEntity { CodeNo = StrRes.s_ok, Msg = "保存到" + formEntity.xietable + "成功" };
					}
					catch(Exception ex)
					{
						dbTran.Rollback();
						return new LogEntity { CodeNo = StrRes.s_error, Msg = "1保存到" + formEntity.xietable + "失败", Exception = ex };
					}
				}

			}
			catch(Exception ee)
			{
				return new LogEntity { CodeNo = StrRes.s_error, Msg = "2保存到" + formEntity.xietable + "失败", Exception = ee };
			}
			finally
			{
				dbConnection.Close();
				hasConnection = false;
			}
		}

		/// <summary>
		/// 保存前，先进行删除（在调用方的事务中，出错即保存失败）
		/// </summary>
		/// <param name="conn"></param>
		/// <param name="dtSource"></param>
		/// <param name="tableName"></param>
		/// <param name="pkFieldName"></param>
		private void DeleteBeforeSave(NpgsqlConnection conn, DataTable dtSource, string tableName,string pkFieldName)
		{
			if(dtSource.Rows.Count == 0)
				return;
			var strIds = new List<string> { };
			// Keys are taken as text and deduplicated in first-seen order.
			foreach(DataRow dr in dtSource.Rows)
			{
				string strId = dr[pkFieldName].ToString();
				if(strIds.Any(r => r == strId))
					continue;
				strIds.Add(strId);
			}
			// E.g. keys 1, 2, 2 give 1','2 and pk in ('1','2'); a single key 1 gives pk='1'. The
			// early return keeps the list from being empty.
			var strJoinId = string.Join("','", strIds.Select(EscapeSqlValue));
			//仅当主键时，使用
			string strSql = "delete from " + tableName + " where 1=1 ";
			//使用主键
			if(1 == strIds.Count)
				strSql += " and " + pkFieldName + "='" + strJoinId + "'";
			else
				strSql += " and " + pkFieldName + " in ('" + strJoinId + "')";

			using(NpgsqlCommand dbCmd = new NpgsqlCommand(strSql, conn))
			{
				dbCmd.ExecuteNonQuery();
			}

		}

		#region 测试数据库连接
		/// <summary>
		/// 测试连接操作
		/// </summary>
		/// <param name="systemItem"></param>
		public LogEntity TestConnection(WebDsDataEntity systemItem)
		{
			// A separate connection, disposed on both outcomes, leaves the shared one and
			// hasConnection untouched.
			using(NpgsqlConnection dbConn = new NpgsqlConnection(systemItem.ConnectionString))
			{
				try
				{
					dbConn.Open();
					dbConn.Close();

					return new LogEntity { CodeNo = StrRes.s_ok, Msg = "连接成功" };
				}
				catch(Exception ex)
				{
					return new LogEntity { CodeNo = StrRes.s_error, Msg = "连接失败", Exception = ex };
				}
			}
		}
		#endregion
	}
}
