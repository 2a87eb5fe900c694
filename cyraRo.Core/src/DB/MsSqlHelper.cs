/*
 * SQL Server side of the read/save flow. GetJsonData pulls one page of rows from the form's query,
 * filtered against the last sync time, into a DataTable. SaveJsonData writes such a table into the
 * target table through an adapter and command builder, or, for one particular target table,
 * through per-row MERGE statements. One connection, command, adapter and builder are created
 * lazily and reused by every call on the instance, and hasConnection tracks whether that
 * connection is open. Each read or save closes the connection in finally and clears the flag, so
 * every call opens it again.
 */
using System.Data;
using System.Data.SqlClient;
using cyraRo.Intf;
using cyraRo.BO.Web;
using cyraRo.Log;
using System.Collections.Generic;

using System;
using System.Linq;
using cyraRo.Res;
using cyraRo.BO.Pub;

namespace cyraRo.DB
{
  public class MsSqlHelper : IGetJsonData, ISaveJsonData, ITestSysConfig
  {
    /// <summary>
    /// Shared ADO.NET objects reused by every call on this instance, created through the lazy
    /// properties below.
    /// </summary>
    private SqlConnection _dbConnection;
    private SqlCommand _dbCmd;
    private SqlDataAdapter _dataAdapter;
    private SqlCommandBuilder _cmdBuilder;

    private SqlConnection dbConnection { get { if (_dbConnection == null) _dbConnection = new SqlConnection(); return _dbConnection; } set { _dbConnection = value; } }
    private SqlCommand dbCmd { get { if (_dbCmd == null) _dbCmd = new SqlCommand(); return _dbCmd; } set { _dbCmd = value; } }
    private SqlDataAdapter dataAdapter { get { if (_dataAdapter == null) _dataAdapter = new SqlDataAdapter(); return _dataAdapter; } set { _dataAdapter = value; } }
    private SqlCommandBuilder cmdBuilder { get { if (_cmdBuilder == null) _cmdBuilder = new SqlCommandBuilder(); return _cmdBuilder; } set { _cmdBuilder = value; } }
    /// <summary>
    /// True only between opening the shared connection and the finally block that closes it; it
    /// lets the open step be skipped when the connection is already open.
    /// </summary>
    private bool hasConnection;

    public MsSqlHelper()
    {
    }

    public static MsSqlHelper NewInstance
    {
      get
      {
        return new MsSqlHelper();
      }
    }

    /// <summary>
    /// 从数据源表取数据
    /// </summary>
    /// <param name="webDsDataEntity"></param>
    /// <param name="formEntity"></param>
    /// <returns></returns>
    public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
    {
      #region 变量解析
      DataTable dt;
      string strConn = webDsDataEntity.ConnectionString;
      string _strPkIds = formEntity.pk_ids;
      string _pkField = formEntity.pk_field;
      string _getTime = formEntity.update_field;
      int per_read = webDsDataEntity.per_read;
      int iReadCount = 0;
      // Wraps the form's query as a subquery capped at per_read rows. For example, per_read 100
      // and duqusql "select * from t" give "select Top 100 * from (select * from t) as tmp_get
      // where 1=1". The trailing 1=1 lets each branch append " and …" filters.
      string _strSql = string.Format("select Top {0} * from ({1}) as tmp_get where 1=1", per_read, formEntity.duqusql);
      // Unfiltered base, kept so every branch builds its final SQL from it.
      string tmpSql = _strSql;
      string _orderby = string.Empty;
      string _wheretime = string.Empty;
      // 同步时间如果是date，截止时间不一定是同一天
      // 数据的畅通是同一天，尤其对于京东返回多页的情况
      bool _is_same_time = webDsDataEntity.is_same_time;
      // 有可能初始获得的startTime和endTIme全部是0，表示取数组里面最大一个时间
      string _synctime = formEntity.last_upd_time;
      // True when last_upd_time equals DateTime.MinValue formatted with s_time_format, meaning no
      // earlier sync time is recorded.
      bool _fromBaseTime = _synctime == DateTime.MinValue.ToString(StrRes.s_time_format);
      List<string> sortFields = new List<string>();
      List<string> ls2 = new List<string>();
      if (!string.IsNullOrEmpty(_getTime))
        sortFields.Add(_getTime);
      if (!string.IsNullOrEmpty(_pkField))
        sortFields.Add(_pkField);
      // Example: update_field "upd" and pk_field "id" give " order by upd,id". With both empty, no
      // ordering is added.
      if (sortFields.Any()) _orderby = " order by " + string.Join(",", sortFields);
      #endregion

      try
      {
        #region 查询
        // Opens the shared connection only when the flag says it is closed.
        if (!hasConnection)
        {
          dbConnection.ConnectionString = strConn;
          dbConnection.Open();
          hasConnection = true;
        }
        // 金蝶的最后时间判断必须加入datediff，否则时分秒对比不准
        if (formEntity.is_alletra)
        {
          // Keeps rows whose time column is at least one second boundary after the sync time; rows
          // stamped in the same second as the sync time are excluded.
          _strSql = tmpSql + " and datediff(second,convert(datetime,@synctime),convert(datetime," + _getTime + "))>0 " + _orderby;
          dt = GetTableData(_strSql, dbConnection, _synctime);
          // The flag is read again only by the catch block, so after a successful query the
          // failure path would report false.
          _is_same_time = false;
        }
        // 全部同一个时间的
        else if (_is_same_time)
        {
          // 2019-12-11 首次获取时，get_time为空，不用过滤时间，其他情况都按同时间过滤
          // 2020-01-10 首次获取时，获得的get_time不会为空，需将lastSyncTime为最小时间作为判断。
          // 时间相等就用于原值下保存处理等动作，不会产生重复性的数据。
          if (!string.IsNullOrEmpty(_getTime))
            _strSql = tmpSql + " and datediff(second,convert(datetime,@synctime),convert(datetime," + _getTime + "))>0 " + _orderby;
          else
            _strSql = tmpSql + " " + _orderby;
          // With no time column the query only orders, so each call returns the same first
          // per_read rows of the source.
          dt = GetTableData(_strSql, dbConnection, _synctime);
          _is_same_time = false;
        }
        else
        {
          //未保存的DataSource非空 或 保存的id有记录，但表改为同一时间戳的日期范围内小于3条，只用时间戳判断来抽取数据
          // 如果保存的最后时间为空，不能动态切换到时分秒判断
          // iCount是在查询到了几条数据返回的
          bool isFinishedDay = false;
          if (!string.IsNullOrEmpty(_getTime))
          {
            if (_fromBaseTime)
            {
              _strSql = tmpSql + " and datediff(second,convert(datetime,@synctime),convert(datetime," + _getTime + "))>0 " + _orderby + " ";
            }
            else
            {
              // Later syncs first re-read rows stamped in the same second as the last sync time.
              // This picks up rows sharing that timestamp that may not have fit in the previous
              // page.
              _strSql = tmpSql + " and datediff(second,convert(datetime,@synctime),convert(datetime," + _getTime + "))=0 " + _orderby;
              isFinishedDay = true;
            }
          }

          // When update_field is empty the initial SQL runs as it is: limited to one page,
          // unfiltered and with no order by.
          dt = GetTableData(_strSql, dbConnection, _synctime);
          iReadCount = dt.Rows.Count;

          // Nothing found in the first stage. On a first sync that means the source is empty;
          // otherwise the read moves on to rows after the sync time.
          if (iReadCount == 0)
          {
            #region 全等时间没有取到值，先将全等时间改成大于，再切换到下一阶段的其他时间查询
            //第二个分支不管是什么情况，pk_ids一定是有记录的
            //其他原因，这一天碰巧所有数据取完，切换到其他时间
            if (_fromBaseTime)
              return new TranReadEntity(StrRes.s_ok, "1成功。来源没有数据。" + _strSql, dt) { IsSynced = false };//先不改_is_same_time，1天内用一个状态
            _strSql = tmpSql + " " + _orderby + " ";
            if (!string.IsNullOrEmpty(_getTime))
              _strSql = tmpSql + " and datediff(second,convert(datetime,@synctime),convert(datetime," + _getTime + "))>0 " + _orderby + " ";
            dt = GetTableData(_strSql, dbConnection, _synctime);
            iReadCount = dt.Rows.Count;
            // Both stages empty: reported as success with an empty table, not as an error.
            if (iReadCount == 0)
              return new TranReadEntity(StrRes.s_ok, "2成功。来源没有数据。" + _strSql, dt) { IsSynced = false };//_is_same_time不改变,其他时间上查不到时，无论pk_ids有多少数据，相当于数据源没有数据
            #endregion
          }
          else
          {
            //如果本次取数是时分秒查出来的，使用的时另一个SQL了，要将全同时间改为false
            if (!_fromBaseTime)
              isFinishedDay = true;
          }
        }

        // Counted again because the is_alletra and same-time branches never set iReadCount.
        iReadCount = dt.Rows.Count;
        // Every successful read returns IsSynced false; only the catch path can return true.
        return new TranReadEntity(StrRes.s_ok, string.Format("从来源读取{0}条。", iReadCount), dt) { IsSynced = false };
        #endregion
      }
      catch (Exception ex)
      {
        // The failure message carries the SQL that was running, so the failing statement can be
        // inspected.
        return new TranReadEntity(StrRes.s_failure, "4失败:" + _strSql, null) { Exception = ex, IsSynced = _is_same_time };
      }
      finally
      {
        // Runs on every exit, including the early empty-result returns, so the connection does not
        // stay open between calls.
        dbConnection.Close();
        hasConnection = false;
      }
    }

    /// <summary>
    /// Runs a query with no parameters on the given connection and returns all its rows. The
    /// command and adapter are disposed; the connection is left as it was.
    /// </summary>
    private DataTable GetTableData(string strSql, SqlConnection dbConn)
    {
      using (SqlCommand axCmd = new SqlCommand(strSql, dbConn))
      {
        DataTable dt = new DataTable();
        using (SqlDataAdapter axAdapter = new SqlDataAdapter())
        {
          axAdapter.SelectCommand = axCmd;
          axAdapter.Fill(dt);
          return dt;
        }
      }
    }

    private DataTable GetTableData(string strSql, SqlConnection dbConn, string syncTime)
    {
      using (SqlCommand axCmd = new SqlCommand(strSql, dbConn))
      {
        // Always binds @synctime as text, using an empty string when null. The SQL converts it
        // with convert(datetime, …), and a query that never mentions @synctime still runs with the
        // extra parameter.
        axCmd.Parameters.Add("@synctime", SqlDbType.NVarChar).Value = syncTime ?? string.Empty;
        DataTable dt = new DataTable();
        using (SqlDataAdapter axAdapter = new SqlDataAdapter())
        {
          axAdapter.SelectCommand = axCmd;
          axAdapter.Fill(dt);
          return dt;
        }
      }
    }

    /// <summary>
    /// Drops rows whose key value appears in a comma-separated id list. Nothing happens unless both
    /// the list and the key field name are given.
    /// </summary>
    private static void RemoveDupPk(string strAllIds, string strPkField, DataTable dtTmp)
    {
      // 需要判重
      if (!string.IsNullOrEmpty(strAllIds) && !string.IsNullOrEmpty(strPkField))
      {
        List<string> ids = strAllIds.Split(',').ToList();
        // Walks backward so that removing a row does not shift rows not yet visited. Example: ids
        // "1,2" and rows keyed 1, 3, 2 leave only key 3. Matching is exact, so " 2" in "1, 2"
        // would not match 2.
        for (int i = dtTmp.Rows.Count - 1; i >= 0; i--)
        {
          DataRow dr = dtTmp.Rows[i];
          string rowId = dr[strPkField].ToString();
          if (ids.Any(r => r == rowId))
            dtTmp.Rows.Remove(dr);
        }
      }
    }

    /// <summary>
    /// 采集结果保存到数据源表
    /// </summary>
    /// <param name="saveReadEntity"></param>
    /// <param name="webDsDataEntity"></param>
    /// <returns></returns>
    public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
    {
      // The target name is compared case-insensitively; this one table is saved by MERGE instead
      // of through the adapter.
      if ("t_pur_receiveentry_s" == formEntity.xietable.ToLower())
      {
        return UpdatePurReceiveBill(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
      }

      try
      {
        DataTable sourceTable = saveReadEntity.ResultTable;
        string strConn = webDsDataEntity.ConnectionString;
        if (!hasConnection)
        {
          dbConnection.ConnectionString = strConn;
          dbConnection.Open();
          hasConnection = true;
        }
        dbCmd.Connection = dbConnection;

        // Runs on the same open connection before any insert. Its delete is committed on its own,
        // so it stands even if the later Update fails.
        if (saveReadEntity.DeleteBeforeSave) DeleteBeforeSave(dbConnection, sourceTable,
          formEntity.xietable, formEntity.pk_field);

        string axSaveCmd = string.Empty;
        // The save SQL is run as a select. The filled table supplies the target's column schema,
        // and the command builder derives its insert statements from this select.
        axSaveCmd = AxDB.GetSaveSql(formEntity);
        dbCmd.CommandText = axSaveCmd;
        DataTable schemaTable = new DataTable();
        dataAdapter.SelectCommand = dbCmd;
        // Any rows the select returns stay Unchanged, so Update writes only the rows added below.
        dataAdapter.Fill(schemaTable);
        cmdBuilder.DataAdapter = dataAdapter;
        // Explicit mapping: each source column from_field_name is copied into target column
        // to_field_name. A wrong name on either side throws and is reported through the outer
        // catch.
        if (fieldMaps?.Length > 0)
        {
          foreach (DataRow dr in sourceTable.Rows)
          {
            DataRow newRow = schemaTable.NewRow();
            foreach (FieldMapEntity fieldMap in fieldMaps)
              newRow[fieldMap.to_field_name] = dr[fieldMap.from_field_name];
            schemaTable.Rows.Add(newRow);
          }
        }
        else
        {
          // Without mappings, AxDB.GetFieldMap supplies the column names used on both sides.
          List<string> schColName = AxDB.GetFieldMap(sourceTable, schemaTable);
          foreach (DataRow dr in sourceTable.Rows)
          {
            DataRow newRow = schemaTable.NewRow();
            foreach (string colName in schColName)
              newRow[colName] = dr[colName] is DBNull ? dr[colName] : Convert.ToString(dr[colName]);//不行就会报错：“报文数据不匹配: 年经营服务收入>年经营服务收入合计”
            schemaTable.Rows.Add(newRow);
          }
        }
        try
        {
          dataAdapter.Update(schemaTable);
          // The procedure named by xieccgc runs only after Update succeeded; a failure there is
          // reported the same way as an update failure.
          if (!string.IsNullOrEmpty(formEntity.xieccgc))
            AxDB.ExecProc(dbCmd, DbTypeMgr.GetDbType(webDsDataEntity.ds_class),formEntity.xieccgc);
          return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "保存到" + formEntity.xietable+ "成功" };
        }
        catch (Exception e1)
        {
          // The "1" prefix marks a failure in Update or the procedure. The "2" below marks an
          // earlier failure, such as connecting, deleting, reading the schema or copying rows.
          return new LogEntity() { CodeNo = StrRes.s_error, Msg = "1保存到" + formEntity.xietable+ "失败", Exception = e1 };
        }
      }
      catch (Exception e2)
      {
        return new LogEntity() { CodeNo = StrRes.s_error, Msg = "2保存到" + formEntity.xietable + "失败", Exception = e2 };

      }
      finally
      {
        dbConnection.Close();
        hasConnection = false;
      }
    }

    /// <summary>
    /// Deletes target rows whose key matches any key in the source table, so the insert that
    /// follows replaces them. Distinct keys have their single quotes doubled and are joined into
    /// one literal list. For example, keys 5, 5 and O'N give "in ('5','O''N')", while a single key
    /// gives "='5'".
    /// </summary>
    private void DeleteBeforeSave(SqlConnection conn ,DataTable dtSource, string tableName, string pkFieldName)
    {
      // peer adapter在update之前，已经没有rollback操作，本方法也在同一个连接中执行
      if (dtSource.Rows.Count == 0) return;
      List<string> ls = new List<string>();
      foreach (DataRow dr in dtSource.Rows)
      {
        string strId = dr[pkFieldName].ToString();
        if (ls.Any(r => r == strId)) continue;
        ls.Add(strId);
      }
      string deleteStr = string.Join("','", ls.Select(r => r.Replace("'", "''")));
      string deleteSql = "delete from " + tableName + " where 1=1 ";
      if (1 == ls.Count)
        deleteSql += " and " + pkFieldName + "='" + deleteStr + "'";
      else
        deleteSql += " and " + pkFieldName + " in ('" + deleteStr + "')";
      //插入之前先删除掉重复的单号，实际来说delete与peerAdapter.upate按理不会引起冲突
      using (SqlTransaction delTran = conn.BeginTransaction())
      {
        try
        {
          // The command must carry the transaction, because SqlClient refuses to run a command
          // without it while the connection has a pending local transaction.
          using (SqlCommand delCmd = new SqlCommand(deleteSql, conn, delTran))
          {
            delCmd.ExecuteNonQuery();
            delTran.Commit();
          }
        }
        catch (Exception)
        {
          // Rolls back and rethrows, so SaveJsonData's outer catch reports the failure and no rows
          // are saved.
          delTran.Rollback();
          throw;
        }
      }
    }

    /// <summary>
    /// 连接数据库
    /// </summary>
    /// <returns></returns>
    public LogEntity TestConnection(WebDsDataEntity systemItem)
    {

      // Uses its own short-lived connection rather than the shared one, so hasConnection is
      // untouched.
      using (SqlConnection conn = new SqlConnection(systemItem.ConnectionString))
      {
        try
        {
          conn.Open();
          conn.Close();
          return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "连接成功" };
        }
        catch (Exception ex)
        {
          return new LogEntity() { CodeNo = StrRes.s_error, Msg = "连接失败", Exception = ex };
        }
      }
    }

    /// <summary>
    /// Upserts each source row into xietable with one MERGE statement keyed on pk_field: a matching
    /// target row is updated column by column, and a missing one is inserted. The statements run
    /// one by one without a transaction.
    /// </summary>
    public LogEntity UpdatePurReceiveBill(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
    {
      try
      {
        DataTable sourceTable = saveReadEntity.ResultTable;
        string strConn = webDsDataEntity.ConnectionString;
        if (!hasConnection)
        {
          dbConnection.ConnectionString = strConn;
          dbConnection.Open();
          hasConnection = true;
        }
        dbCmd.Connection = dbConnection;

        // Maps each column name to its .NET type name, which decides how each value is written as
        // a literal.
        Dictionary<string, string> fromDataColumnMap = new Dictionary<string, string>();
        for (int i = 0; i < sourceTable.Columns.Count; i++)
        {
          DataColumn column = sourceTable.Columns[i];
          fromDataColumnMap.Add(column.ColumnName, column.DataType.ToString());
        }
        string axSaveCmd = string.Empty;
        axSaveCmd = AxDB.GetSaveSql(formEntity);
        dbCmd.CommandText = axSaveCmd;
        DataTable schemaTable = new DataTable();
        dataAdapter.SelectCommand = dbCmd;
        dataAdapter.Fill(schemaTable);
        cmdBuilder.DataAdapter = dataAdapter;


        string tableName = formEntity.xietable;
        string pk_field = formEntity.pk_field;
        // Placeholders, in order: target table, one-row source select, key column, SET list,
        // insert column list, insert value list.
        string template = @"MERGE {0} AS t
    USING ({1}) AS s
    ON (t.{2}=s.{2})
    WHEN MATCHED THEN
        UPDATE SET {3}
    WHEN NOT MATCHED THEN
        INSERT ({4})
        VALUES ({5});";
        List<string> sqls = new List<string>();
        string updStr = "";
        string insertKeys = string.Join(",", fromDataColumnMap.Keys);
        // Example: columns id and qty give insertKeys "id,qty" and insertVals "s.id,s.qty".
        string insertVals = "s." + insertKeys.Replace(",", ",s.");
        foreach (KeyValuePair<string, string> item in fromDataColumnMap)
        {
          if (item.Key != pk_field)
          {
            // The key column is left out of the SET list because rows are matched on it.
            updStr = updStr + "," + item.Key+"=s." + item.Key ;
          }
        }
        // Drops the leading comma, so ",qty=s.qty" becomes "qty=s.qty".
        updStr = updStr.Substring(1, updStr.Length - 1);
        foreach (DataRow dr in sourceTable.Rows)
        {
          string selectStr = "select ";
          foreach (KeyValuePair<string, string> item in fromDataColumnMap)
          {
            string key = item.Key;
            string val = item.Value;
            string oldVal = dr[key].ToString();
            if (item.Value == "System.String")
            {
              // Strings are quoted with single quotes doubled; a DBNull string value becomes an
              // empty string, not null.
              selectStr = selectStr + "'" + oldVal.Replace("'", "''") + "' as " + key + ",";
            }
            else if (item.Value == "System.Decimal")
            {
              // Decimals are written unquoted, and an empty value becomes null.
              selectStr = selectStr + (string.IsNullOrEmpty(oldVal) ? "null" : oldVal) + " as " + key + ",";
            }
            else
            {
              // 其他类型（整数、日期等）以文本给出，由SQL Server转换；日期用ISO格式
              string strVal = dr[key] is DateTime ? ((DateTime)dr[key]).ToString("s") : oldVal;
              // Other types go in as quoted text for SQL Server to convert. DateTime uses the
              // sortable yyyy-MM-ddTHH:mm:ss form, and DBNull becomes null.
              selectStr = selectStr + (dr[key] is DBNull ? "null" : "'" + strVal.Replace("'", "''") + "'") + " as " + key + ",";
            }
          }
          selectStr = selectStr.Substring(0, selectStr.Length - 1);

          // Example: a row with id "A7" and qty 3 gives "MERGE t AS t USING (select 'A7' as id,3
          // as qty) AS s ON (t.id=s.id) WHEN MATCHED THEN UPDATE SET qty=s.qty WHEN NOT MATCHED
          // THEN INSERT (id,qty) VALUES (s.id,s.qty);".
          string sql = string.Format(template, tableName, selectStr, pk_field, updStr, insertKeys, insertVals);
          sqls.Add(sql);
        }
        string SqlAll = string.Join("\n", sqls);
        string rst = StrRes.s_ok;
        List<string> errMsg = new List<string>();
        // When a statement fails, its error is collected and the loop continues, so rows written
        // before and after the failure stay written.
        foreach (string sql in sqls)
        {
          try
          {
            dbCmd.CommandText = sql;
            dbCmd.ExecuteNonQuery();
          }
          catch (Exception ex)
          {
            rst = StrRes.s_failure;
            errMsg.Add("执行出错:" + sql + "\n" + ex.Message);
          }
        }
        // CodeNo is s_ok only if every statement succeeded; the message lists each failed
        // statement with its error text.
        return new LogEntity() { CodeNo = rst, Msg = "更新完毕"+string.Join("\n", errMsg) };
      }
      catch (Exception e2)
      {
        return new LogEntity() { CodeNo = StrRes.s_error, Msg = "2保存到" + formEntity.xietable + "失败", Exception = e2 };
      }
      finally
      {
        dbConnection.Close();
        hasConnection = false;
      }
    }
  }
}
