using System;
using System.Data;
using System.Data.SQLite;
using cyraRo.Res;

namespace cyraRo.DB
{
    /// <summary>
    /// One open connection to a local SQLite file: the config database xs.db that the program and
    /// the worker share, or a worker's per-task run database.
    /// </summary>
    public class SQLiteHelper : IDisposable
    {
        private const string SelectSqlKey = "select_sql";

        public SQLiteConnection sqliteConnection;

        public SQLiteHelper(string dbFile)
        {
            sqliteConnection = new SQLiteConnection("Data Source=" + dbFile + ";Default Timeout=30");
            sqliteConnection.Open();
        }

        /// <summary>
        /// The rows of a query. The table remembers its query, so Update can write it back.
        /// </summary>
        public DataTable GetTableData(string sql)
        {
            DataTable dt = new DataTable();
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, sqliteConnection))
                da.Fill(dt);
            dt.ExtendedProperties[SelectSqlKey] = sql;
            return dt;
        }

        public int ExecuteNonQuery(string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, sqliteConnection))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of a table read by GetTableData back to the
        /// database, matching rows by the table's primary key.
        /// </summary>
        public int Update(DataTable dt)
        {
            using (SQLiteDataAdapter da = new SQLiteDataAdapter((string)dt.ExtendedProperties[SelectSqlKey], sqliteConnection))
            using (SQLiteCommandBuilder builder = new SQLiteCommandBuilder(da))
            {
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                return da.Update(dt);
            }
        }

        /// <summary>
        /// Adds a column to an existing table unless the table already has it.
        /// </summary>
        public void PatchField(string table, string field, string type)
        {
            DataTable dt = GetTableData("pragma table_info(" + table + ")");
            if (dt.Rows.Count == 0) return;
            foreach (DataRow dr in dt.Rows)
                if (string.Equals(dr["name"].ToString(), field, StringComparison.OrdinalIgnoreCase)) return;
            ExecuteNonQuery("alter table " + table + " add column " + field + " " + type);
        }

        public void AddTable(string name, string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("select count(*) from sqlite_master where type='table' and name=@name", sqliteConnection))
            {
                cmd.Parameters.AddWithValue("@name", name);
                if (Convert.ToInt32(cmd.ExecuteScalar()) > 0) return;
            }
            ExecuteNonQuery(sql);
        }

        /// <summary>
        /// The tables of the config database that the program and the worker read and write.
        /// </summary>
        public void InitConfigDb()
        {
            AddTable(StrRes.cst_task_zt, "create table " + StrRes.cst_task_zt + "(task_id text primary key, user_id text, zt_code text, upd_time text)");
            AddTable("t_user", "create table t_user(user_id text primary key, user_pswd text, upd_time text)");
            AddTable(StrRes.cst_cfg, "create table " + StrRes.cst_cfg + "(user_id text primary key, cfg_id text, cfg_json text, upd_time text)");
            AddTable(StrRes.cst_ds, "create table " + StrRes.cst_ds + "(ds_id text primary key, sys_user_pswd text)");
            AddTable(StrRes.cst_task, "create table " + StrRes.cst_task + "(task_id text primary key, task_json text, cds_json text, cform_json text, xds_json text, xform_json text, logds_json text, upd_time text)");
            AddTable(StrRes.cst_heart_beat, "create table " + StrRes.cst_heart_beat + "(process_id integer primary key, intf_id text, upd_time text)");
            AddTable(StrRes.cst_run_result, "create table " + StrRes.cst_run_result + "(result_id text primary key, intf_id text, data_size integer, rows_count integer, net_flow integer, code text, msg text, is_weblog integer, is_posted integer, crt_time text, begin_time timestamp, end_time timestamp, log_type integer, is_used integer, c_ds_id text, x_ds_id text, c_bd_id text, x_bd_id text, c_xt_id text, x_xt_id text)");
        }

        /// <summary>
        /// The tables of a worker's per-task run database: the keys already sent, and the last
        /// update time read.
        /// </summary>
        public void CreateHisDataDb()
        {
            AddTable(StrRes.cst_save_all, "create table " + StrRes.cst_save_all + "(pk_id text primary key, is_successed text, is_logged text, crt_time text, upd_time text, remark text, return_id text)");
            AddTable(StrRes.cst_save_error, "create table " + StrRes.cst_save_error + "(pk_id text primary key, is_successed text, is_logged text, crt_time text, upd_time text, remark text)");
            AddTable(StrRes.cst_last_upd_time, "create table " + StrRes.cst_last_upd_time + "(task_id text primary key, last_pk_id text, last_upd_time timestamp, is_same_time text)");
        }

        public void Dispose()
        {
            sqliteConnection?.Dispose();
            sqliteConnection = null;
        }
    }
}
