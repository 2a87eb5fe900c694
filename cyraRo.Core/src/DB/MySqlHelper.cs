/*
 * Pulls rows from a MySQL source query in ordered batches keyed by an update-time field, inserts
 * them into a target table, and checks that a connection string opens. GetJsonData wraps the
 * configured query, picks a select from the form's flags and the last update time, and runs it
 * through GetTableData. SaveJsonData fills a target schema table, copies the batch into it, and
 * writes it in one transaction with an optional delete before and a stored procedure after. Both
 * methods share one lazily created connection guarded by hasConnection and close it in their
 * finally blocks, so each call opens it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Intf;
using cyraRo.Log;
using MySql.Data.MySqlClient;

namespace cyraRo.DB
{
	/// <summary>
	/// Reads source rows in batches and writes them to a target table over one connection per
	/// instance, opened for each read or save and closed again when it ends.
	/// </summary>
	public class MySqlHelper : IGetJsonData, ISaveJsonData, ITestSysConfig
	{
		/// <summary>
		/// Every access builds a fresh helper, so each caller gets its own connection, command and
		/// adapter instead of sharing one instance's state.
		/// </summary>
		public static MySqlHelper NewInstance
		{
			get
			{

				return new MySqlHelper();
			}
		}
		#region 初始化连接
		/// <summary>
		/// Created on first access of dbConnection and reused by reads and saves; its connection
		/// string is set from the data source each time it is opened.
		/// </summary>
		MySqlConnection _dbConnection;
		private MySqlConnection dbConnection
		{
			get
			{
				if (_dbConnection == null)
					_dbConnection = new MySqlConnection();
				return _dbConnection;
			}
			set
			{
				_dbConnection = value;
			}

		}
		/// <summary>
		/// Set while the shared connection is open; reading and saving open it when unset and close
		/// it when they end.
		/// </summary>
		bool hasConnection;
		/// <summary>
		/// Shared command for SaveJsonData: it carries the save query for the adapter and is then
		/// passed to AxDB.ExecProc, while GetTableData builds its own command.
		/// </summary>
		private MySqlCommand _dbCmd;
		private MySqlCommand dbCmd
		{
			get
			{
				if (_dbCmd == null)
					_dbCmd = new MySqlCommand();
				return _dbCmd;
			}
			set
			{
				_dbCmd = value;
			}
		}
		/// <summary>
		/// Holds the save query as its SelectCommand; the command builder bound to it supplies the
		/// commands Update uses to write added rows.
		/// </summary>
		private MySqlDataAdapter _dataAdapter;
		private MySqlDataAdapter dataAdapter
		{
			get
			{
				if (_dataAdapter == null)
					_dataAdapter = new MySqlDataAdapter();
				return _dataAdapter;

			}
			set
			{
				_dataAdapter = value;
			}
		}
		/// <summary>
		/// Kept for the life of the instance; binding it to dataAdapter before Update lets the
		/// adapter derive its write commands from the select.
		/// </summary>
		MySqlCommandBuilder _cmdBuilder;
		private MySqlCommandBuilder cmdBuilder
		{
			get
			{
				if (_cmdBuilder == null)
					_cmdBuilder = new MySqlCommandBuilder();
				return _cmdBuilder;
			}
			set
			{
				_cmdBuilder = value;
			}
		}
		#endregion

		/// <summary>
		/// 从数据库抽取记录
		/// </summary>
		/// <param name="webDsDataEntity">数据源</param>
		/// <param name="formEntity">表单设置</param>
		/// <returns>返回取出的数据</returns>
		public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
		{
			DataTable result;

			string connStr = webDsDataEntity.ConnectionString;
			string strPkField = formEntity.pk_field;
			string strUpdField = formEntity.update_field;
			// Wrapping the configured query as a derived table lets filters, order and limit be
			// appended with "and"; for example, "select * from t" becomes "select * from (select *
			// from t) as tmp_get where 1=1".
			string strSql = "select * from (" + formEntity.duqusql + ") as tmp_get where 1=1";
			string strSqlTmp = strSql;
			string strOrderBy = string.Empty;

			int perRead = webDsDataEntity.per_read;
			int rowCount = 0;
			bool isSameTime = webDsDataEntity.is_same_time;
			string strLastUpdTime = formEntity.last_upd_time;
			// True when the stored time equals DateTime.MinValue in the shared time format, which
			// means no batch has been recorded yet.
			bool isTimeMin = strLastUpdTime == DateTime.MinValue.ToString(Res.StrRes.s_time_format);
			List<string> sortFields = new List<string>();

			// With update field "upd" and key "id", strOrderBy is " order by upd,id", so batches
			// come in a repeatable order; with neither field set, no order is added.
			if (!string.IsNullOrEmpty(strUpdField))
				sortFields.Add(strUpdField);
			if (!string.IsNullOrEmpty(strPkField))
				sortFields.Add(strPkField);
			if (sortFields.Any())
				strOrderBy = " order by " + string.Join(",", sortFields);

			try
			{
				if (!hasConnection)
				{
					dbConnection.ConnectionString = connStr;
					dbConnection.Open();
					hasConnection = true;
				}
				// Full mode reads every row newer than the last time, ordered and with no limit;
				// clearing isSameTime afterwards marks that the read itself succeeded.
				if (formEntity.is_alletra)
				{
					strSqlTmp = strSql + " and " + strUpdField + " >@last_upd_time " + strOrderBy;
					result = GetTableData(strSqlTmp, dbConnection, strLastUpdTime);
					isSameTime = false;
				}
				else if (isSameTime)
				{
					// With perRead 500 this builds "... where 1=1 and upd >@last_upd_time  order
					// by upd,id limit 500"; without an update field it takes the first 500 rows in
					// key order, whatever their time.
					if (!string.IsNullOrEmpty(strUpdField))
						strSqlTmp = string.Format("{0} and {1} >@last_upd_time {2} limit {3}", strSql, strUpdField
							, strOrderBy, perRead);
					else
						strSqlTmp = string.Format("{0} {1} limit {2}", strSql, strOrderBy, perRead);
					result = GetTableData(strSqlTmp, dbConnection, strLastUpdTime);
					isSameTime = false;
				}
				else
				{
					// Without an update field, strSqlTmp stays the bare wrapped query, so the
					// whole source is read unordered and unlimited.
					if (!string.IsNullOrEmpty(strUpdField))
					{
						// On the first run the first batch after the minimum time is read. Later
						// runs read again every row whose time equals the stored one, because a
						// batch cut off by the limit can leave rows with that same time unread.
						if (isTimeMin)
						{
							strSqlTmp = string.Format("{0} and {1} >@last_upd_time {2} limit {3}", strSql, strUpdField
								, strOrderBy, perRead);
						}
						else
						{
							strSqlTmp = strSql + " and " + strUpdField + " =@last_upd_time " + strOrderBy;
						}
					}
					result = GetTableData(strSqlTmp, dbConnection, strLastUpdTime);
					rowCount = result.Rows.Count;

					// When the stored time is already set, an empty equal-time read moves on to
					// the next batch of newer rows; on the first run the batch query has already
					// come back empty, so the empty table is returned as success.
					if (rowCount == 0) //上一次读取大于time，说明上次没读一行或者最后一行全部执行完毕
					{
						if (isTimeMin)
						{
							return new TranReadEntity(Res.StrRes.s_ok, "1成功。来源没有数据。" + strSqlTmp, result) { IsSynced = false };
						}
						// This form is overwritten just below when an update field exists, so it
						// runs only for sources without one.
						strSqlTmp = string.Format("{0} {1} limit {2}", strSql, strOrderBy, perRead);
						if (!string.IsNullOrEmpty(strUpdField))
							strSqlTmp = string.Format("{0} and {1} >@last_upd_time {2} limit {3}", strSql, strUpdField
								, strOrderBy, perRead);
						result = GetTableData(strSqlTmp, dbConnection, strLastUpdTime);
						rowCount = result.Rows.Count;
						if (rowCount == 0)
						{
							return new TranReadEntity(Res.StrRes.s_ok, "2成功。来源没有数据。" + strSqlTmp, result) { IsSynced = false };
						}
					}
				}
				// The full and same-time branches reach this point even with no rows and report a
				// count of 0; the last branch reaches it only with at least one row.
				rowCount = result.Rows.Count;
				return new TranReadEntity(Res.StrRes.s_ok, string.Format("从来源读取{0}条。", rowCount), result) { IsSynced = false };
			}
			catch (Exception ex)
			{

				// isSameTime is cleared only after a branch's read returns, so a failed read
				// reports the configured is_same_time value in IsSynced, and the message carries
				// the query that failed.
				return new TranReadEntity(Res.StrRes.s_error, "4失败:" + strSqlTmp, null) { Exception = ex, IsSynced = isSameTime };

			}
			finally
			{
				// Also runs after each early return above; resetting hasConnection makes the next
				// read or save set the connection string and open again.
				dbConnection.Close();
				hasConnection = false;
			}
		}
		#region 数据执行
		/// <summary>
		/// 从数据库抽取记录
		/// </summary>
		/// <param name="strSql">要执行的SQL</param>
		/// <param name="dbConn">数据库连接</param>
		/// <param name="lastUpdTime">上次更新时间</param>
		/// <returns>返回取出的数据</returns>
#pragma warning disable CA1822 // 将成员标记为 static
		private DataTable GetTableData(string strSql, MySqlConnection dbConn, string lastUpdTime)
		{
			// A new command and adapter for each call, both disposed here, run on the already open
			// connection passed in.
			using (MySqlCommand dbCmd = new MySqlCommand(strSql, dbConn))
			{
				// The time is bound as a parameter only when the built query holds the
				// placeholder; the bare form and the plain-limit form run without parameters.
				if (strSql != null && strSql.Contains("@last_upd_time"))
					dbCmd.Parameters.AddWithValue("@last_upd_time", lastUpdTime);

				DataTable dtResult = new DataTable();

				using (MySqlDataAdapter dbAdapter = new MySqlDataAdapter())
				{
					dbAdapter.SelectCommand = dbCmd;
					dbAdapter.Fill(dtResult);

					return dtResult;
				}
			}
		}
#pragma warning restore CA1822 // 将成员标记为 static
		#endregion
		/// <summary>
		/// 删除已存在的记录
		/// </summary>
		/// <param name="strAllIds">记录ID集</param>
		/// <param name="strPkField">关键字段名</param>
		/// <param name="dtTmp">要检查的结果集</param>
		private static void RemoveDupPk(string strAllIds, string strPkField, DataTable dtTmp)
		{
			if (!string.IsNullOrEmpty(strAllIds) && !string.IsNullOrEmpty(strPkField))
			{
				List<string> ids = strAllIds.Split(',').ToList();
				// Walking backwards keeps the indexes still to visit valid while rows are removed.
				// For example, strAllIds "3,5" and rows keyed 1, 3 and 5 leave only the row keyed
				// 1; an empty list or empty key field leaves the table unchanged.
				for (int i = (dtTmp.Rows.Count - 1); i >= 0; i--)
				{
					DataRow dr = dtTmp.Rows[i];
					string rowId = dr[strPkField].ToString();
					if (ids.Any(r => r == rowId))
						dtTmp.Rows.Remove(dr);
				}
			}
		}

		/// <summary>
		/// 保存数据到数据库
		/// </summary>
		/// <param name="saveReadEntity"></param>
		/// <returns>返回操作结果，CodeNo为成功或失败</returns>
		public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
		{
			try
			{
				DataTable dataTable = saveReadEntity.ResultTable;

				string connStr = webDsDataEntity.ConnectionString;
				if (!hasConnection)
				{
					dbConnection.ConnectionString = connStr;
					dbConnection.Open();
					hasConnection = true;
				}
				// The shared command runs on the connection opened above and is reused for the
				// target query and the stored procedure.
				dbCmd.Connection = dbConnection;

				string strSql = string.Empty;
				strSql = AxDB.GetSaveSql(formEntity);

				dbCmd.CommandText = strSql;
				DataTable dtTarDt = new DataTable();
				dataAdapter.SelectCommand = dbCmd;
				// Filling from the save query gives dtTarDt the target's columns; the rows it
				// loads are unchanged, so Update writes only the rows added below.
				dataAdapter.Fill(dtTarDt);

				cmdBuilder.DataAdapter = dataAdapter;

				if (fieldMaps != null && fieldMaps.Length > 0)
				{
					foreach (DataRow dr in dataTable.Rows)
					{
						DataRow tarDr = dtTarDt.NewRow();
						foreach (var fm in fieldMaps)
						{
							// Each map copies one source column into a target column that may have
							// a different name; a name missing from either table makes the indexer
							// throw, and the outer catch reports that as a "2" failure.
							tarDr[fm.to_field_name] = dr[fm.from_field_name];
						}
						dtTarDt.Rows.Add(tarDr);
					}
				}
				else
				{
					// Without field maps, values are copied as strings for each field name
					// returned by GetFieldMap; nulls stay null.
					List<string> fieldList = AxDB.GetFieldMap(dataTable, dtTarDt);
					foreach (DataRow dr in dataTable.Rows)
					{
						DataRow tarDr = dtTarDt.NewRow();
						foreach (var field in fieldList)
						{
							tarDr[field] = dr[field] is DBNull ? dr[field] : Convert.ToString(dr[field]);
						}
						dtTarDt.Rows.Add(tarDr);
					}
				}
				// Any failure before this point, such as in opening, filling or mapping, goes to
				// the outer catch with no transaction to undo.
				using (MySqlTransaction myTrans = dbConnection.BeginTransaction())
				{
					try
					{
						// Stale target rows are deleted, then Update inserts every added row; the
						// delete and the stored procedure run inside the same transaction, so they
						// commit or roll back together with them.
						if (saveReadEntity.DeleteBeforeSave)
							DeleteBeforeSave(dbConnection, dataTable, formEntity.xietable, formEntity.pk_field);
						dataAdapter.Update(dtTarDt);
						if (!string.IsNullOrEmpty(formEntity.xieccgc))
							AxDB.ExecProc(dbCmd, DbTypeMgr.GetDbType(webDsDataEntity.ds_class), formEntity.xieccgc);
						myTrans.Commit();
						return new LogEntity()
						{
							CodeNo = Res.StrRes.s_ok,
							Msg = "保存到" + formEntity.xietable + "成功"
						};
					}
					catch (System.Exception ex)
					{
						// Rolling back undoes this batch's delete and inserts before the failure
						// is returned; the finally block still closes the connection.
						myTrans.Rollback();
						return new LogEntity()
						{
							CodeNo = Res.StrRes.s_error,
							Msg = "1保存到" + formEntity.xietable + "失败",
							Exception = ex
						};
					}
				}
			}
			catch (Exception e)
			{
				return new LogEntity()
				{
					CodeNo = Res.StrRes.s_error,
					Exception = e,
					Msg = "2保存到" + formEntity.xietable + "失败",
				};
			}
			finally
			{
				// Clears the open state after every outcome, so the next call reopens the
				// connection with its own connection string.
				dbConnection.Close();
				hasConnection = false;
			}
		}

		private void DeleteBeforeSave(MySqlConnection conn, DataTable dtSource, string tableName, string pkFieldName)
		{
			// An empty batch deletes nothing. The delete runs in the caller's transaction; an error
			// ends the save.
			if (dtSource.Rows.Count == 0)
				return;
			// Keys are compared as strings and kept once each, in first-seen order; for example,
			// keys 7, 7 and 9 give "7" and "9".
			List<string> strIds = new List<string>();
			foreach (DataRow dr in dtSource.Rows)
			{
				string strId = dr[pkFieldName].ToString();
				if (strIds.Any(r => r == strId))
					continue;

				strIds.Add(strId);
			}

			// Placeholders are numbered by position: two keys give "delete from T where 1=1  and
			// pk in (@id0,@id1)", and one key gives "... and pk=@id0".
			List<string> paramNames = strIds.Select((r, i) => "@id" + i).ToList();
			string strSql = "delete from " + tableName + " where 1=1 ";
			if (1 == strIds.Count)
				strSql += " and " + pkFieldName + "=" + paramNames[0];
			else
				strSql += " and " + pkFieldName + " in (" + String.Join(",", paramNames) + ")";
			using (MySqlCommand cmd = new MySqlCommand(strSql, conn))
			{
				// Each key is bound to the placeholder with the same index, so the values reach
				// the statement as parameters.
				for (int i = 0; i < strIds.Count; i++)
					cmd.Parameters.AddWithValue(paramNames[i], strIds[i]);
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 测试数据库连接
		/// </summary>
		/// <param name="systemItem">数据源</param>
		/// <returns>连接成功时CodeNo为"0"</returns>
		public LogEntity TestConnection(WebDsDataEntity systemItem)
		{
			// Uses its own short-lived connection and leaves the shared one and hasConnection
			// untouched; the using block disposes it even when Open throws.
			using (MySqlConnection conn = new MySqlConnection(systemItem.ConnectionString))
			{
				try
				{
					conn.Open();
					conn.Close();
					return new LogEntity() { CodeNo = Res.StrRes.s_ok, Msg = "连接成功" };
				}
				catch (Exception e)
				{
					return new LogEntity() { CodeNo = Res.StrRes.s_error, Msg = "连接失败", Exception = e };
				}
			}
		}
	}
}
