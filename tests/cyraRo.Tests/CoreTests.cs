/*
 * Exercises the shared library directly, without the main window. It covers the SQLite config
 * helper, the JSON helpers, the AxDbFactory read and save path between MariaDB and PostgreSQL, the
 * release of server connections, rollback of delete-before-save, TranReadEntity cloning, lookups
 * in the cloud through AxWeb, and connection tests. The copy tests share two helpers. Form builds
 * a source query keyed on id with upd as its update column, and a target table named with a "_to"
 * suffix. Copy reads through GetJsonData and writes that result with SaveJsonData. Each test drops
 * and recreates its tables, so it can run again against the same servers.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.DB;
using cyraRo.Helper;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using MySql.Data.MySqlClient;
using Npgsql;
using Xunit;

namespace cyraRo.Tests
{
    /// <summary>The shared library's own parts that the program and the worker rest on.</summary>
    public class CoreTests
    {
        [Fact]
        public void ConfigDatabaseIsCreatedPatchedAndWrittenBack()
        {
            // A new temp file for each run, so InitConfigDb builds the whole schema from an empty
            // file.
            using (var db = new SQLiteHelper(Path.GetTempFileName()))
            {
                db.InitConfigDb();
                db.ExecuteNonQuery("create table t_old(a text primary key)");
                // Patching the same column twice must leave one column b: the check below sees
                // exactly a and b.
                db.PatchField("t_old", "b", "text");
                db.PatchField("t_old", "b", "text");
                // Patching an existing config table must keep it usable and empty, as the last
                // assertion checks.
                db.PatchField(StrRes.cst_run_result, StrRes.csf_is_used, "integer");

                DataTable dt = db.GetTableData("select * from t_old");
                Assert.Equal(new[] { "a", "b" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName });
                dt.Rows.Add("k1", "v1");
                dt.Rows.Add("k2", "v2");
                // Update writes the two added rows back and returns the number of rows it
                // affected.
                Assert.Equal(2, db.Update(dt));
                dt = db.GetTableData("select * from t_old order by a");
                dt.Rows[0]["b"] = "changed";
                // The row is only marked deleted. Update must then send both the change and the
                // delete, which leaves a single row holding "changed".
                dt.Rows[1].Delete();
                db.Update(dt);
                dt = db.GetTableData("select * from t_old");
                Assert.Single(dt.Rows);
                Assert.Equal("changed", dt.Rows[0]["b"]);
                Assert.Equal(0, db.GetTableData("select * from " + StrRes.cst_run_result).Rows.Count);
            }
        }

        [Fact]
        public void JsonItemsAreReadAndPropertiesRemoved()
        {
            string json = "{\"code\":\"0\",\"data\":{\"_id\":\"x\"},\"TaskDataRow\":{},\"ReturnJson\":\"r\"}";
            Assert.Equal("0", json.GetJsonItemValue("code"));
            Assert.Equal("x", json.GetJsonItemValue("data").GetJsonItemValue("_id"));
            // A missing item gives "". Text that is not JSON, such as "<html>", also gives ""
            // rather than an exception.
            Assert.Equal("", json.GetJsonItemValue("msg"));
            Assert.Equal("", "<html>".GetJsonItemValue("code"));
            // Only the named top-level properties are dropped and the rest keep their order. A
            // name that is absent, here DataRowIntf, is ignored.
            Assert.Equal("{\"code\":\"0\",\"data\":{\"_id\":\"x\"}}", JsonHelper.RemoveProps(json, new[] { "TaskDataRow", "ReturnJson", "DataRowIntf" }));
        }

        /// <summary>
        /// One second apart, so each time is later than the one before it.
        /// </summary>
        private static readonly string[] Times = { "2026-01-01 10:00:00", "2026-01-01 10:00:01", "2026-01-01 10:00:02" };

        /// <summary>
        /// last_upd_time is the point in time the read starts from; the tests vary it.
        /// </summary>
        private static WebFormDataEntity Form(string table, string lastUpdTime) => new WebFormDataEntity
        {
            duqusql = "select id, name, qty, upd from " + table, pk_field = "id", update_field = "upd", xietable = table + "_to", last_upd_time = lastUpdTime
        };

        private static int Copy(WebDsDataEntity from, WebDsDataEntity to, WebFormDataEntity form)
        {
            // Overwrites the caller's value on the passed entity before every read.
            from.per_read = 100;
            TranReadEntity read = AxDbFactory.NewInstance.GetJsonData(from, form);
            Assert.Equal("0", read.Code);
            Assert.True(AxDbFactory.NewInstance.SaveJsonData(read, to, form, null).IsSuccessful);
            // Returns how many rows were read, for comparison with the rows that lie past the last
            // update time.
            return read.Count;
        }

        [Fact]
        public void MariaDbRowsAfterTheLastUpdateTimeGoToPostgres()
        {
            TestEnv.ExecMySql("drop table if exists c_rows; create table c_rows(id int primary key, name varchar(20), qty int, upd datetime)");
            TestEnv.ExecMySql("insert into c_rows values (1,'a',1,'" + Times[0] + "'),(2,'b',null,'" + Times[1] + "'),(3,'c',3,'" + Times[2] + "')");
            TestEnv.ExecPg("drop table if exists c_rows_to; create table c_rows_to(id int, name text, qty int, upd timestamp)");
            var from = TestEnv.MySqlDs();
            // With is_same_time set and Times[0] as last update time, row 1 (at Times[0]) is not
            // read, so 2 rows arrive.
            from.is_same_time = true;

            Assert.Equal(2, Copy(from, TestEnv.PgDs(), Form("c_rows", Times[0])));
            // coalesce turns a null qty into "", so "2:,3:3" shows that row 2's null arrived as
            // null and not as 0.
            Assert.Equal("2:,3:3", TestEnv.QueryPg("select string_agg(id || ':' || coalesce(qty::text, ''), ',' order by id) from c_rows_to").Rows[0][0]);
        }

        [Fact]
        public void PostgresRowsAtTheLastUpdateTimeAreReadAgainIntoMariaDb()
        {
            TestEnv.ExecPg("drop table if exists p_rows; create table p_rows(id int primary key, name text, qty int, upd timestamp)");
            TestEnv.ExecPg("insert into p_rows values (1,'a',1,'" + Times[0] + "'),(2,'b',2,'" + Times[1] + "'),(3,'c',null,'" + Times[1] + "')");
            TestEnv.ExecMySql("drop table if exists p_rows_to; create table p_rows_to(id int, name varchar(20), qty int, upd datetime)");

            // Without is_same_time and with Times[1] as last update time, rows 2 and 3, both
            // stamped Times[1], are read again while row 1 is not: 2 rows. "2:2,3:" shows the null
            // kept.
            Assert.Equal(2, Copy(TestEnv.PgDs(), TestEnv.MySqlDs(), Form("p_rows", Times[1])));
            Assert.Equal("2:2,3:", TestEnv.QueryMySql("select group_concat(id, ':', coalesce(qty, '') order by id) from p_rows_to").Rows[0][0]);
        }

        private static int ServerConnections()
        {
            // Clearing both pools and waiting briefly lets idle pooled connections close on the
            // servers before counting the sessions of user cyraro.
            MySqlConnection.ClearAllPools();
            NpgsqlConnection.ClearAllPools();
            Thread.Sleep(500);
            return Convert.ToInt32(TestEnv.QueryMySql("select count(*) from information_schema.processlist where user='cyraro'").Rows[0][0])
                + Convert.ToInt32(TestEnv.QueryPg("select count(*) from pg_stat_activity where usename='cyraro'").Rows[0][0]);
        }

        [Fact]
        public void ReadsAndSavesGiveTheirConnectionsBack()
        {
            TestEnv.ExecMySql("drop table if exists k_rows; create table k_rows(id int primary key, name varchar(20), qty int, upd datetime)");
            TestEnv.ExecMySql("insert into k_rows values (1,'a',1,'" + Times[0] + "')");
            TestEnv.ExecPg("drop table if exists k_rows_to; create table k_rows_to(id int, name text, qty int, upd timestamp)");
            // The baseline is taken after the pools are cleared, the same way as the final count.
            int before = ServerConnections();
            for (int i = 0; i < 3; i++)
                Copy(TestEnv.MySqlDs(), TestEnv.PgDs(), Form("k_rows", DateTime.MinValue.ToString(StrRes.s_time_format)));
            // Any connection a read or save leaves open would raise the count above the baseline.
            Assert.Equal(before, ServerConnections());
        }

        private static LogEntity SaveOver(WebDsDataEntity ds, string name)
        {
            var dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("name", typeof(string));
            dt.Rows.Add(1, name);
            // DeleteBeforeSave with pk id: saving row 1 removes the existing row 1 first. The
            // helper below checks that this delete does not outlive a failed save.
            var saving = new TranReadEntity("0", "", dt) { DeleteBeforeSave = true };
            return AxDbFactory.NewInstance.SaveJsonData(saving, ds, new WebFormDataEntity { xietable = "d_rows", pk_field = "id" }, null);
        }

        private static void DeleteBeforeSaveGoesWithTheSave(WebDsDataEntity ds, Action<string> exec, Func<string, DataTable> query)
        {
            // d_ref is dropped first because it refers to d_rows.
            exec("drop table if exists d_ref; drop table if exists d_rows; create table d_rows(id int primary key, name varchar(5))");
            exec("insert into d_rows values (1,'old')");
            // The insert fails on a name too long for its column: the old row stays.
            Assert.False(SaveOver(ds, "too long").IsSuccessful);
            Assert.Equal("old", query("select name from d_rows").Rows[0][0]);
            // A row another table refers to cannot be deleted: the save fails on that.
            exec("create table d_ref(id int, foreign key (id) references d_rows(id)); insert into d_ref values (1)");
            // Both servers' messages for this case contain "foreign key".
            Assert.Contains("foreign key", SaveOver(ds, "new").Exception.Message);
        }

        [Fact]
        public void DeleteBeforeSaveGoesWithTheSaveInMariaDbAndPostgres()
        {
            // The same scenario runs on each server through the exec and query delegates passed
            // in.
            DeleteBeforeSaveGoesWithTheSave(TestEnv.MySqlDs(), TestEnv.ExecMySql, TestEnv.QueryMySql);
            DeleteBeforeSaveGoesWithTheSave(TestEnv.PgDs(), TestEnv.ExecPg, TestEnv.QueryPg);
        }

        [Fact]
        public void ReadEntityCloneCarriesItsRows()
        {
            var dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Rows.Add(1);
            var clone = (TranReadEntity)new TranReadEntity("0", "", dt).Clone();
            Assert.Equal(1, clone.ResultTable.Rows.Count);
            // The clone holds its own table with the same rows, not the original table.
            Assert.NotSame(dt, clone.ResultTable);
        }

        [Fact]
        public void CloudSystemsAreReadByIdAndAMissingFormIsNull()
        {
            TestEnv.SignIn("core_test");
            // Sorted before comparing, so the order the cloud answers in does not matter.
            Assert.Equal(new[] { "sys_mysql", "sys_pg" }, AxWeb.GetApiSystemXzListByIds("sys_mysql,sys_pg").Select(s => s._id).OrderBy(s => s));
            // An unknown form id gives null rather than an exception.
            Assert.Null(AxWeb.GetFormDataEntityById("no_such_form"));
        }

        [Fact]
        public void ConnectionTestAnswersOnGoodAndWrongSettings()
        {
            Assert.Equal(StrRes.s_ok, AxDbFactory.NewInstance.TestConnection(TestEnv.MySqlDs()).CodeNo);
            Assert.Equal(StrRes.s_ok, AxDbFactory.NewInstance.TestConnection(TestEnv.PgDs()).CodeNo);
            var wrong = TestEnv.PgDs();
            wrong.sys_user_pswd = "wrong";
            // A wrong password shows up as an Exception on the result.
            Assert.NotNull(AxDbFactory.NewInstance.TestConnection(wrong).Exception);
            // A ds_class without support is answered with a message, not a connection attempt.
            Assert.Equal("暂不支持", AxDbFactory.NewInstance.TestConnection(new WebDsDataEntity { ds_class = "Sqlite" }).Msg);
        }
    }
}
