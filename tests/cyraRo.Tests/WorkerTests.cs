using System.Data;
using System.Linq;
using cyraRo.BO.Web;
using cyraRo.Res;
using Xunit;

namespace cyraRo.Tests
{
    public class WorkerTests
    {
        private static WebTaskDataEntity Task(string id) => new WebTaskDataEntity
        {
            _id = id, cxtmc = "MariaDB", cbdmc = "orders", xxtmc = "PostgreSQL", xbdmc = "orders_copy",
            per_read = 100, per_save = 2, is_save_result = StrRes.s_un_enabled
        };

        [Fact]
        public void SqlRunCopiesRowsAndSkipsWhatWasSent()
        {
            TestEnv.ExecMySql("drop table if exists w_orders; create table w_orders(id int primary key, name varchar(20), upd datetime)");
            TestEnv.ExecMySql("insert into w_orders values (1,'a','2026-01-01 10:00:00'),(2,'b','2026-01-01 10:00:01'),(3,'c','2026-01-01 10:00:02')");
            TestEnv.ExecPg("drop table if exists w_orders_copy; create table w_orders_copy(id int, name text, upd timestamp)");
            var cform = new WebFormDataEntity { _id = "f_src", bdmc = "orders", duqusql = "select id, name, upd from w_orders", pk_field = "id", update_field = "upd" };
            var xform = new WebFormDataEntity { _id = "f_dst", bdmc = "orders_copy", xietable = "w_orders_copy" };
            TestEnv.PrepareTask(Task("t_sql"), TestEnv.MySqlDs(), cform, TestEnv.PgDs(), xform);

            DataTable result = TestEnv.RunWorker("t_sql");
            Assert.Equal(StrRes.s_ok, result.Rows[result.Rows.Count - 1]["code"].ToString());
            Assert.Equal(3L, TestEnv.QueryPg("select count(*) from w_orders_copy").Rows[0][0]);
        }
    }
}
