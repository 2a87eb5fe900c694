/*
 * Tests of the worker process, each run end to end against the MariaDB and PostgreSQL test
 * databases. Each test builds its source table in MariaDB and its target table in PostgreSQL,
 * writes the task and its forms into the config database with TestEnv.PrepareTask, and then runs
 * the worker with TestEnv.RunWorker, more than once where a test follows state from one run to the
 * next. The checks read the result rows the worker leaves in t_run_result and count or list the
 * rows that arrived in PostgreSQL.
 */
using System.Data;
using System.Linq;
using cyraRo.BO.Web;
using cyraRo.Res;
using Xunit;

namespace cyraRo.Tests
{
    public class WorkerTests
    {
        /// <summary>
        /// Every task reads up to 100 rows and saves them two at a time, so five source rows go out
        /// in the chunks {1,2}, {3,4} and {5}.
        /// </summary>
        private static WebTaskDataEntity Task(string id, string saveResult) => new WebTaskDataEntity
        {
            _id = id, cxtmc = "MariaDB", cbdmc = "orders", xxtmc = "PostgreSQL", xbdmc = "orders_copy",
            per_read = 100, per_save = 2, is_save_result = saveResult
        };

        /// <summary>
        /// RunWorker orders the results by crt_time, so the last row holds the newest run's code;
        /// this throws if the task has no result rows.
        /// </summary>
        private static string LastCode(DataTable result) => result.Rows[result.Rows.Count - 1][StrRes.csf_code].ToString();

        [Fact]
        public void SqlRunSendsNewAndChangedRowsOnceAndWritesBackResults()
        {
            TestEnv.ExecMySql("drop table if exists w_orders; create table w_orders(id int primary key, name varchar(20), upd datetime)");
            TestEnv.ExecMySql("insert into w_orders values (1,'a','2026-01-01 10:00:00'),(2,'b','2026-01-01 10:00:01'),(3,'c','2026-01-01 10:00:02')");
            TestEnv.ExecPg("drop table if exists w_orders_copy; create table w_orders_copy(id int, name text, upd timestamp)");
            // The per-row log table is named after the task id; since pk_id is its primary key, it
            // holds at most one row per source key.
            TestEnv.ExecPg("drop table if exists cyraro_data_log_t_sql; create table cyraro_data_log_t_sql(pk_id text primary key, is_successed text, remark01 text, remark02 text, remark03 text, crt_time timestamp)");
            var cform = new WebFormDataEntity { _id = "f_src", bdmc = "orders", duqusql = "select id, name, upd from w_orders", pk_field = "id", update_field = "upd" };
            var xform = new WebFormDataEntity { _id = "f_dst", bdmc = "orders_copy", xietable = "w_orders_copy" };
            // Only this test passes a log data source, and it points the per-row log at
            // PostgreSQL.
            TestEnv.PrepareTask(Task("t_sql", StrRes.s_is_enabled), TestEnv.MySqlDs(), cform, TestEnv.PgDs(), xform, TestEnv.PgDs());

            DataTable result = TestEnv.RunWorker("t_sql");
            Assert.Equal(StrRes.s_ok, LastCode(result));
            // Row 0 is the oldest result row, the first message of this run.
            Assert.Contains("第1次 写入1条", result.Rows[0][StrRes.csf_msg].ToString());
            Assert.Equal(3L, TestEnv.QueryPg("select count(*) from w_orders_copy").Rows[0][0]);
            Assert.Equal(3L, TestEnv.QueryPg("select count(*) from cyraro_data_log_t_sql where is_successed='0'").Rows[0][0]);

            // The next run finishes the rows at the last update time, all of them sent already.
            TestEnv.ExecMySql("update w_orders set name='a2', upd='2026-01-02 09:00:00' where id=1; insert into w_orders values (4,'d','2026-01-02 09:00:01')");
            // Two changes follow the first run: row 1 gets a new name and time, and row 4 is
            // added.
            TestEnv.RunWorker("t_sql");
            Assert.Equal(3L, TestEnv.QueryPg("select count(*) from w_orders_copy").Rows[0][0]);

            result = TestEnv.RunWorker("t_sql");
            Assert.Equal(StrRes.s_ok, LastCode(result));
            // The target has no key, so the old copy of row 1 stays; the filter on upd shows only
            // rows from the change.
            DataTable copied = TestEnv.QueryPg("select id, name from w_orders_copy where upd >= '2026-01-02' order by id");
            Assert.Equal(new[] { "1 a2", "4 d" }, copied.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
            // Four log rows, one for each of the source ids 1 to 4, although row 1 was sent twice.
            Assert.Equal(4L, TestEnv.QueryPg("select count(*) from cyraro_data_log_t_sql").Rows[0][0]);
        }

        [Fact]
        public void FailingReadEndsRunWithItsMessageAndARefusedChunkIsSentNextRun()
        {
            // MariaDB refuses the read because the table does not exist, and its error text names
            // the table, which the second check looks for.
            var cform = new WebFormDataEntity { _id = "f_bad", bdmc = "bad", duqusql = "select * from no_such_table", pk_field = "id" };
            var xform = new WebFormDataEntity { _id = "f_dst", bdmc = "orders_copy", xietable = "w_orders_copy" };
            TestEnv.PrepareTask(Task("t_bad", StrRes.s_un_enabled), TestEnv.MySqlDs(), cform, TestEnv.PgDs(), xform);

            DataTable result = TestEnv.RunWorker("t_bad");
            Assert.Equal(StrRes.s_error, LastCode(result));
            Assert.Contains("no_such_table", result.Rows[result.Rows.Count - 1][StrRes.csf_msg].ToString());

            // The target refuses the first chunk (rows 1 and 2) while the later chunks go through;
            // once it takes them, the next run sends them, and every row arrives once.
            TestEnv.ExecMySql("drop table if exists r_orders; create table r_orders(id int primary key, name varchar(20), upd datetime)");
            TestEnv.ExecMySql("insert into r_orders values (1,'a','2026-01-01 10:00:00'),(2,'b','2026-01-01 10:00:01'),(3,'c','2026-01-01 10:00:02'),(4,'d','2026-01-01 10:00:03'),(5,'e','2026-01-01 10:00:04')");
            // The check constraint refuses ids 1 and 2, which make up the first chunk. The chunks
            // {3,4} and {5} still go through, which gives the three rows counted below.
            TestEnv.ExecPg("drop table if exists r_orders_copy; create table r_orders_copy(id int constraint r_refuse check (id > 2), name text, upd timestamp)");
            cform = new WebFormDataEntity { _id = "f_ref", bdmc = "orders", duqusql = "select id, name, upd from r_orders", pk_field = "id", update_field = "upd" };
            xform = new WebFormDataEntity { _id = "f_ref_dst", bdmc = "orders_copy", xietable = "r_orders_copy" };
            TestEnv.PrepareTask(Task("t_refuse", StrRes.s_un_enabled), TestEnv.MySqlDs(), cform, TestEnv.PgDs(), xform);
            Assert.Equal(StrRes.s_error, LastCode(TestEnv.RunWorker("t_refuse")));
            Assert.Equal(3L, TestEnv.QueryPg("select count(*) from r_orders_copy").Rows[0][0]);
            // Once the constraint is dropped, the target takes rows 1 and 2.
            TestEnv.ExecPg("alter table r_orders_copy drop constraint r_refuse");
            TestEnv.RunWorker("t_refuse");
            // Each id appears once, so the next run sent only the refused rows and did not resend
            // 3 to 5.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, TestEnv.QueryPg("select id from r_orders_copy order by id").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void SelfDrivenPluginSavesThroughTheWorkersCallbacks()
        {
            TestEnv.ExecMySql("drop table if exists d_orders; create table d_orders(id int primary key, name varchar(20), upd datetime)");
            TestEnv.ExecMySql("insert into d_orders values (1,'a','2026-01-01 10:00:00'),(2,'b','2026-01-01 10:00:01')");
            TestEnv.ExecPg("drop table if exists d_orders_copy; create table d_orders_copy(id int, name text, upd timestamp)");
            // The form names the test plug-in, whose Init beats, reads the rows, saves them
            // through the worker's callback and logs "self-driven " followed by the row count. The
            // minimal last_upd_time lets both rows be read.
            var cform = new WebFormDataEntity { _id = "f_self", bdmc = "self", dllming = "cyraRo.Tests/SelfDrivenTestPlugin", duqusql = "select id, name, upd from d_orders", pk_field = "id", update_field = "upd", last_upd_time = "0001-01-01 00:00:00" };
            var xform = new WebFormDataEntity { _id = "f_dst", bdmc = "d_orders_copy", xietable = "d_orders_copy" };
            TestEnv.PrepareTask(Task("t_self", StrRes.s_un_enabled), TestEnv.MySqlDs(), cform, TestEnv.PgDs(), xform);

            DataTable result = TestEnv.RunWorker("t_self");
            Assert.Contains(result.Rows.Cast<DataRow>(), r => r[StrRes.csf_msg].ToString() == "self-driven 2" && r[StrRes.csf_code].ToString() == StrRes.s_ok);
            Assert.Equal(2L, TestEnv.QueryPg("select count(*) from d_orders_copy").Rows[0][0]);
            // A single heartbeat row matches the one beat() call the plug-in makes.
            using (var db = TestEnv.ConfigDb())
                Assert.Single(db.GetTableData("select * from t_heart_beat where intf_id='t_self'").Rows);
        }
    }
}
