using System;
using System.Data;
using System.IO;
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.DB;
using cyraRo.Helper;
using cyraRo.Res;
using Xunit;

namespace cyraRo.Tests
{
    /// <summary>The shared library's own parts that the program and the worker rest on.</summary>
    public class CoreTests
    {
        [Fact]
        public void ConfigDatabaseIsCreatedPatchedAndWrittenBack()
        {
            using (var db = new SQLiteHelper(Path.GetTempFileName()))
            {
                db.InitConfigDb();
                db.ExecuteNonQuery("create table t_old(a text primary key)");
                db.PatchField("t_old", "b", "text");
                db.PatchField("t_old", "b", "text");
                db.PatchField(StrRes.cst_run_result, StrRes.csf_is_used, "integer");

                DataTable dt = db.GetTableData("select * from t_old");
                Assert.Equal(new[] { "a", "b" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName });
                dt.Rows.Add("k1", "v1");
                dt.Rows.Add("k2", "v2");
                Assert.Equal(2, db.Update(dt));
                dt = db.GetTableData("select * from t_old order by a");
                dt.Rows[0]["b"] = "changed";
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
            Assert.Equal("", json.GetJsonItemValue("msg"));
            Assert.Equal("", "<html>".GetJsonItemValue("code"));
            Assert.Equal("{\"code\":\"0\",\"data\":{\"_id\":\"x\"}}", JsonHelper.RemoveProps(json, new[] { "TaskDataRow", "ReturnJson", "DataRowIntf" }));
        }

        private static readonly string[] Times = { "2026-01-01 10:00:00", "2026-01-01 10:00:01", "2026-01-01 10:00:02" };

        private static WebFormDataEntity Form(string table, string lastUpdTime) => new WebFormDataEntity
        {
            duqusql = "select id, name, upd from " + table, pk_field = "id", update_field = "upd", xietable = table + "_to", last_upd_time = lastUpdTime
        };

        private static int Copy(WebDsDataEntity from, WebDsDataEntity to, WebFormDataEntity form)
        {
            from.per_read = 100;
            TranReadEntity read = AxDbFactory.NewInstance.GetJsonData(from, form);
            Assert.Equal("0", read.Code);
            Assert.True(AxDbFactory.NewInstance.SaveJsonData(read, to, form, null).IsSuccessful);
            return read.Count;
        }

        [Fact]
        public void MariaDbRowsAfterTheLastUpdateTimeGoToPostgres()
        {
            TestEnv.ExecMySql("drop table if exists c_rows; create table c_rows(id int primary key, name varchar(20), upd datetime)");
            TestEnv.ExecMySql("insert into c_rows values (1,'a','" + Times[0] + "'),(2,'b','" + Times[1] + "'),(3,'c','" + Times[2] + "')");
            TestEnv.ExecPg("drop table if exists c_rows_to; create table c_rows_to(id int, name text, upd timestamp)");
            var from = TestEnv.MySqlDs();
            from.is_same_time = true;

            Assert.Equal(2, Copy(from, TestEnv.PgDs(), Form("c_rows", Times[0])));
            Assert.Equal("2,3", TestEnv.QueryPg("select string_agg(id::text, ',' order by id) from c_rows_to").Rows[0][0]);
        }

        [Fact]
        public void PostgresRowsAtTheLastUpdateTimeAreReadAgainIntoMariaDb()
        {
            TestEnv.ExecPg("drop table if exists p_rows; create table p_rows(id int primary key, name text, upd timestamp)");
            TestEnv.ExecPg("insert into p_rows values (1,'a','" + Times[0] + "'),(2,'b','" + Times[1] + "'),(3,'c','" + Times[1] + "')");
            TestEnv.ExecMySql("drop table if exists p_rows_to; create table p_rows_to(id int, name varchar(20), upd datetime)");

            Assert.Equal(2, Copy(TestEnv.PgDs(), TestEnv.MySqlDs(), Form("p_rows", Times[1])));
            Assert.Equal("2,3", TestEnv.QueryMySql("select group_concat(id order by id) from p_rows_to").Rows[0][0]);
        }

        [Fact]
        public void ConnectionTestAnswersOnGoodAndWrongSettings()
        {
            Assert.Equal(StrRes.s_ok, AxDbFactory.NewInstance.TestConnection(TestEnv.MySqlDs()).CodeNo);
            Assert.Equal(StrRes.s_ok, AxDbFactory.NewInstance.TestConnection(TestEnv.PgDs()).CodeNo);
            var wrong = TestEnv.PgDs();
            wrong.sys_user_pswd = "wrong";
            Assert.NotNull(AxDbFactory.NewInstance.TestConnection(wrong).Exception);
            Assert.Equal("暂不支持", AxDbFactory.NewInstance.TestConnection(new WebDsDataEntity { ds_class = "Sqlite" }).Msg);
        }
    }
}
