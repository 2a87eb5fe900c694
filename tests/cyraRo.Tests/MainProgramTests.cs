using System;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using cyraRo.BO.Web;
using cyraRo.common;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using Newtonsoft.Json.Linq;
using Xunit;

namespace cyraRo.Tests
{
    /// <summary>
    /// The main program as Program.Main starts it: the config database, then FormMain, which signs
    /// in and loads its window, against the cloud stand-in.
    /// </summary>
    public class MainProgramTests
    {
        private const string User = "main_test";

        private static DataGridView TaskGrid(FormMain form) => UiTest.Get<DataGridView>(form, "grid_task");

        /// <summary>
        /// Stays false, instead of throwing, until the grid's DataSource is a DataTable.
        /// </summary>
        private static bool GridHas(DataGridView grid, string id) =>
            grid.DataSource is DataTable dt && dt.Rows.Cast<DataRow>().Any(r => r[StrRes.csf_id].ToString() == id);

        /// <summary>
        /// skipDay is sent as hlxq[0]. PaidInterface passes today's weekday number to make today a
        /// skipped day. The systems are always sys_mysql and sys_pg.
        /// </summary>
        private static string AddInterface(string cds, string cform, string xds, string xform, int skipDay = 0)
        {
            return TestEnv.Add(StrRes.cs_api_interface_add, new NameValueCollection
            {
                { "hlxq[0]", skipDay.ToString() },
                { "c_ds_id", cds }, { "c_xt_id", "sys_mysql" }, { "c_bd_id", cform },
                { "x_ds_id", xds }, { "x_xt_id", "sys_pg" }, { "x_bd_id", xform },
                { "yxjg", "5" }, { StrRes.csf_time_unit, "m" }, { StrRes.csf_per_read, "100" }, { StrRes.csf_per_save, "100" },
                { StrRes.csf_is_enabled, StrRes.num_1 }, { StrRes.csf_is_save_result, StrRes.num_0 }
            });
        }

        /// <summary>
        /// A data source in the cloud, its password kept locally as the data source dialog keeps it.
        /// </summary>
        private static string AddDataSource(WebDsDataEntity ds, string sysId)
        {
            // The cloud receives every setting except the password. The password goes only into
            // local t_ds, keyed by the id the cloud returned.
            string id = TestEnv.Add(StrRes.cs_api_shujuyuan_add, new NameValueCollection
            {
                { StrRes.csf_ds_name, ds.ds_name }, { StrRes.csf_sys_id, sysId }, { StrRes.csf_sys_host, ds.sys_host }, { StrRes.csf_sys_port, ds.sys_port },
                { StrRes.csf_sys_user_no, ds.sys_user_no }, { StrRes.csf_sys_db_name, ds.sys_db_name }, { StrRes.csf_ds_class, ds.ds_class }
            });
            using (var db = TestEnv.ConfigDb())
                db.ExecuteNonQuery("insert into t_ds(ds_id, sys_user_pswd) values ('" + id + "','" + ds.sys_user_pswd + "')");
            return id;
        }

        /// <summary>
        /// An interface in force (set so by the test's own call to the stand-in) from a MariaDB
        /// table to a PostgreSQL table, for a user saved as signed in.
        /// </summary>
        private static string PaidInterface(string user, string table, int skipDay = 0)
        {
            TestEnv.SignIn(user);
            // Two rows, so a complete copy shows as a count of 2.
            TestEnv.ExecMySql("drop table if exists " + table + "; create table " + table + "(id int primary key, name varchar(20), upd datetime)");
            TestEnv.ExecMySql("insert into " + table + " values (1,'a','2026-01-01 10:00:00'),(2,'b','2026-01-01 10:00:01')");
            TestEnv.ExecPg("drop table if exists " + table + "_copy; create table " + table + "_copy(id int, name text, upd timestamp)");
            string cds = AddDataSource(TestEnv.MySqlDs(), "sys_mysql");
            string xds = AddDataSource(TestEnv.PgDs(), "sys_pg");
            string cform = TestEnv.Add(StrRes.cs_api_form_woadd, new NameValueCollection { { "xt_id", "sys_mysql" }, { "bdmc", table }, { "duqusql", "select id, name, upd from " + table }, { "pk_field", "id" }, { "update_field", "upd" } });
            string xform = TestEnv.Add(StrRes.cs_api_form_woadd, new NameValueCollection { { "xt_id", "sys_pg" }, { "bdmc", table + "_copy" }, { "xietable", table + "_copy" } });
            string id = AddInterface(cds, cform, xds, xform, skipDay);
            TestEnv.Post("test/setpaid", new NameValueCollection { { StrRes.csf_id, id }, { "dqsj", DateTime.Now.AddMonths(1).ToString(StrRes.s_time_format) } });
            using (var db = TestEnv.ConfigDb())
                db.ExecuteNonQuery("delete from t_task_zt");
            return id;
        }

        /// <summary>
        /// Reads App's live task list; First throws if the id is not there.
        /// </summary>
        private static WebTaskDataEntity Task(string id) => App.WebTaskList.data.First(t => t._id == id);

        [Fact]
        public void ResumedInterfaceRunsThroughTheWorkerUntilStopped()
        {
            string id = PaidInterface("run_test", "r_orders");
            // A stored Run state makes the window resume the interface when it starts.
            using (var db = TestEnv.ConfigDb())
                db.ExecuteNonQuery("insert into t_task_zt(task_id, user_id, zt_code) values ('" + id + "','" + App.Instance.UserId + "','" + (int)RunTaskTypeEnum.Run + "')");

            UiTest.WithMainWindow("run_test", form =>
            {
                Assert.True(UiTest.Pump(() => Task(id).RunResultDesc == "成功", 60));
                // Both source rows must have reached the copy table.
                Assert.Equal(2L, TestEnv.QueryPg("select count(*) from r_orders_copy").Rows[0][0]);
                // DataRowCollection.Find needs a primary key, so the grid's table must be keyed on
                // the interface id.
                Assert.Equal("成功", ((DataTable)TaskGrid(form).DataSource).Rows.Find(id)["RunResultDesc"]);

                // The stop-all handler is called by name with a null sender.
                UiTest.Call(form, "sbtn_intf_stop_all_Click", null, EventArgs.Empty);
                Assert.Equal(RunTaskTypeEnum.Stop, Task(id).RunTaskType);
            });
            using (var db = TestEnv.ConfigDb())
            {
                // After stop-all, the task has no row in t_task and its stored state is Stop.
                Assert.Equal(0, db.GetTableData("select * from t_task where task_id='" + id + "'").Rows.Count);
                Assert.Equal(((int)RunTaskTypeEnum.Stop).ToString(), db.GetTableData("select zt_code from t_task_zt where task_id='" + id + "'").Rows[0][0].ToString());
            }
        }

        [Fact]
        public void StoredRunResultsAreEachLoggedAndTheNewestIsShown()
        {
            TestEnv.SignIn("result_test");
            string id = AddInterface("ds_x", "form_x", "ds_y", "form_y");
            // Two results: a (ok, 10:00) and b (error, 10:05). Their ids and messages embed the
            // interface id, so they stay apart from other tests' results.
            using (var db = TestEnv.ConfigDb())
                foreach (string[] r in new[] { new[] { "a", StrRes.s_ok, "2026-01-01 10:00:00" }, new[] { "b", StrRes.s_error, "2026-01-01 10:05:00" } })
                    db.ExecuteNonQuery("insert into t_run_result(result_id, intf_id, code, msg, crt_time, log_type, rows_count, data_size, net_flow, is_weblog) values ('"
                        + id + r[0] + "','" + id + "','" + r[1] + "','result " + r[0] + id + "','" + r[2] + "',0,1,1,0,0)");
            UiTest.WithMainWindow("result_test", form =>
            {
                var sys = new WebSystemDataEntity { _id = "sys_mysql" };
                var bd = new WebFormDataEntity { _id = "form_x" };
                UiTest.Call(form, "ReadTaskLog", Task(id), sys, bd, sys, bd);
                // Switching to the log page is what the wait below relies on to see both messages
                // in MemLogTable.
                UiTest.Get<TabControl>(form, "tab_main").SelectedTab = UiTest.Get<TabPage>(form, "page_log");
                Assert.True(UiTest.Pump(() => new[] { "a", "b" }.All(r => MemDbLog.MemLogTable.Rows.Cast<DataRow>().Any(l => l[StrRes.csf_msg].ToString() == "result " + r + id))));
                // The newer result, b, has an error code, so the task shows failure.
                Assert.Equal("失败", Task(id).RunResultDesc);
            });
            using (var db = TestEnv.ConfigDb())
                Assert.Equal(0, db.GetTableData("select * from t_run_result where intf_id='" + id + "'").Rows.Count);
        }

        /// <summary>A process that runs for a minute holding the given megabytes, as a worker that hangs.</summary>
        private static Process Hanging(int megabytes) =>
            Process.Start(new ProcessStartInfo("perl", "-e \"$x = 'a' x (" + megabytes + " * 1024 * 1024); sleep 60\"") { UseShellExecute = false });

        private static Process Ended()
        {
            // The process has already exited when it is returned.
            Process p = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false });
            p.WaitForExit();
            return p;
        }

        [Fact]
        public void HeartBeatManagerEndsHungAndOversizedWorkersPastOneThatEnded()
        {
            var watch = new HeartBeatManager();
            // The ended process is in the list before the watcher starts; the sleep lets the
            // watcher pass over it at least once.
            watch.Add("ended", Ended(), 0, 0);
            watch.TryAlwaysKillAllAsync();
            Thread.Sleep(1500);
            Process hung = Hanging(0), big = Hanging(50);
            watch.Add("hung", hung, 0, 0);
            // big holds 50 MB against the 10 passed to it. Both hung and big must be ended within
            // 10 seconds.
            watch.Add("big", big, 10, 3600);
            Assert.True(hung.WaitForExit(10000));
            Assert.True(big.WaitForExit(10000));

            // Stop all kills the others though one in the list has ended.
            var stop = new HeartBeatManager();
            Process other = Hanging(0);
            stop.Add("ended", Ended(), 0, 3600);
            stop.Add("other", other, 0, 3600);
            // The stop must get past the ended process and still end other.
            stop.ForceKillAllAsync();
            Assert.True(other.WaitForExit(10000));
        }

        [Fact]
        public void ACommandWithItsOutputWatchedEndsThoughItWritesMoreThanThePipeHolds()
        {
            // seq writes 100000 lines. The run must finish within 30 seconds although that output
            // is more than the pipe holds.
            var run = RunCmdExe.RunExeAsync("seq", "1 100000", new Progress<ProcessProgressEventArgs>());
            Assert.True(run.Wait(30000));
        }

        [Fact]
        public void PartnerPostKeepsValuesWithAmpersandsWhole()
        {
            TestEnv.StartStandIn("PartnerStandIn.exe", 8703);
            string store = Path.Combine(TestEnv.BinDir, "PartnerStandIn.data", "pridaza", "main_post.json");
            File.Delete(store);
            // The static WebHelper identity is set before GetPostData builds the post.
            WebHelper.UserId = "u1";
            WebHelper.CompanyId = "c1";
            WebHelper.CompanyKey = "k1";
            // The values contain &, +, = and %, characters that form encoding treats specially.
            string reply = WebHelper.Post("http://127.0.0.1:8703/pridaza/", WebHelper.GetPostData("main_post", "[{\"sb_bh\":\"SB&01\"}]", "{\"jkmc\":\"R&D 1+1=2 50%\"}"));
            Assert.Equal("1", reply.GetJsonItemValue(StrRes.csf_code));
            JToken post = JArray.Parse(File.ReadAllText(store)).Single();
            // The row value and jkxq's jkmc must both come through unchanged.
            Assert.Equal("SB&01|R&D 1+1=2 50%", post["rows"][0]["sb_bh"] + "|" + JObject.Parse((string)post["jkxq"])["jkmc"]);
        }

        [Fact]
        public void UnboughtInterfaceIsStoppedAndASkippedWeekdayWaitsForMidnight()
        {
            // DayOfWeek counts Sunday as 0. Mapping it to 7 gives Monday 1 through Sunday 7; for
            // example, Wednesday gives 3.
            int today = DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Now.DayOfWeek;
            string id = PaidInterface("skip_test", "s_orders", today);
            WebTaskDataEntity paid = AxWeb.GetUserInterfaceById(id);
            // Uses the same sources and forms, but this interface is never paid.
            string unpaid = AddInterface(paid.c_ds_id, paid.c_bd_id, paid.x_ds_id, paid.x_bd_id);
            UiTest.WithMainWindow("skip_test", form =>
            {
                UiTest.Call(form, "RunOneTask", unpaid, RunTaskTypeEnum.Run, "");
                // Running an unpaid interface leaves it stopped.
                Assert.Equal(RunTaskTypeEnum.Stop, Task(unpaid).RunTaskType);

                UiTest.Call(form, "RunOneTask", id, RunTaskTypeEnum.Run, "");
                // Today is skipped for the paid interface, so it waits: more than a minute left
                // and no run yet.
                Assert.True(UiTest.Pump(() => Task(id).SecondLeft > 60));
                Assert.Equal(0, Task(id).RunTimes);
                UiTest.Call(form, "sbtn_intf_stop_all_Click", null, EventArgs.Empty);
            });
        }

        [Fact]
        public void HttpRequestRunsTheInterfaceAndBadRequestsAreRefused()
        {
            string id = PaidInterface("http_test", "h_orders");
            // Saved before the window opens, so the window listens on 19100.
            AppShare.Instance.SaveNetPort(App.Instance.UserId, "127.0.0.1", "19100");
            UiTest.WithMainWindow("http_test", form =>
            {
                // An unknown path gives error, an unknown id gives the not-found message, and the
                // right id gives ok and sets the task running.
                Assert.Equal(StrRes.s_error, Get("http://127.0.0.1:19100/foo").GetJsonItemValue(StrRes.csf_code));
                Assert.Contains("未找到接口", Get("http://127.0.0.1:19100/_id=nope").GetJsonItemValue(StrRes.csf_msg));
                Assert.Equal(StrRes.s_ok, Get("http://127.0.0.1:19100/_id=" + id).GetJsonItemValue(StrRes.csf_code));
                Assert.Equal(RunTaskTypeEnum.Run, Task(id).RunTaskType);
                UiTest.Call(form, "sbtn_intf_stop_all_Click", null, EventArgs.Empty);
            });
        }

        /// <summary>A GET answered while the window keeps working.</summary>
        private static string Get(string url)
        {
            // The request runs on a pool thread while Pump keeps the window thread handling
            // messages, so the window can answer it.
            var reply = System.Threading.Tasks.Task.Run(() => new System.Net.WebClient().DownloadString(url));
            UiTest.Pump(() => reply.IsCompleted);
            return reply.Result;
        }

        [Fact]
        public void QueueMessageRunsTheInterface()
        {
            // A unique user gives a queue, /queue/jkds/<user id>, that no other run shares.
            string user = "mq_" + Guid.NewGuid().ToString("N");
            string id = PaidInterface(user, "q_orders");
            UiTest.WithMainWindow(user, form =>
            {
                Stomp.Send("/queue/jkds/" + App.Instance.UserId, "{\"cmd\":\"run_interface\",\"_id\":\"" + id + "\"}");
                Assert.True(UiTest.Pump(() => Task(id).RunTaskType == RunTaskTypeEnum.Run));
                UiTest.Call(form, "sbtn_intf_stop_all_Click", null, EventArgs.Empty);
            });
        }

        [Fact]
        public void UpdateCheckStartsTheUpdaterWithTheNewVersion()
        {
            TestEnv.SignIn("update_test");
            // The updater writes its plugin path and version file relative to the working
            // directory.
            Environment.CurrentDirectory = TestEnv.BinDir;
            string versionFile = Path.Combine(TestEnv.BinDir, StrRes.cs_version_file);
            string plugin = Path.Combine(TestEnv.BinDir, StrRes.s_plugin_path, "Kingdee.AlleTra", "Kingdee.AlleTra.dll");
            // Both files are deleted, so their appearing again proves the updater ran.
            File.Delete(versionFile);
            File.Delete(plugin);

            new UpgradeMgr().AutoCheckUpdate();
            UiTest.Run(() => Assert.True(UiTest.Pump(() => File.Exists(versionFile) && File.Exists(plugin))));
            string bb = AxWeb.GetVersionJson().GetJsonItemValue(StrRes.csf_data).GetJsonItemValue("zip").GetJsonItemValue("bb");
            // The version recorded locally must match the cloud's zip version.
            Assert.Equal(bb, File.ReadAllText(versionFile).GetJsonItemValue(StrRes.csf_data).GetJsonItemValue("zip").GetJsonItemValue("bb"));

            UiTest.Run(() => new UpgradeMgr().AutoCheckUpdate(false));
            Assert.Contains("已经是最新版本", UiTest.Messages);
        }

        [Fact]
        public void WebLogEntriesReachTheCloudStatistics()
        {
            string id = PaidInterface("log_test", "l_orders");
            UiTest.WithMainWindow("log_test", form =>
            {
                // An ok web log entry must show up in the cloud's run info as a count of 1.
                AppShare.Instance.Info(new LogEntity { IntfId = id, CodeNo = StrRes.s_ok, RowsCount = 2, DataSize = 10, IsWebLog = true });
                Assert.True(UiTest.Pump(() => AxWeb.GetInterfaceRunInfo(id).data?.run_count_ok == 1));
            });
        }

        [Fact]
        public void SignInDialogRefusesEmptyAndWrongUsersAndSavesTheRightOne()
        {
            TestEnv.SignIn(User);
            UiTest.Run(() =>
            {
                using (var login = new FormLogin())
                {
                    // Cleared so Contains sees only this dialog's messages.
                    UiTest.Messages.Clear();
                    UiTest.Call(login, "DoOkClick");
                    Assert.Contains("用户名不能为空", UiTest.Messages);

                    UiTest.Get<TextBox>(login, "txt_user_no").Text = User;
                    UiTest.Get<TextBox>(login, "txt_user_pswd").Text = "wrong";
                    UiTest.Call(login, "DoOkClick");
                    // A wrong password leaves DialogResult at None, so the dialog stays open.
                    Assert.Equal(DialogResult.None, login.DialogResult);
                    Assert.StartsWith("登录失败", UiTest.Messages.Last());

                    UiTest.Get<TextBox>(login, "txt_user_pswd").Text = User;
                    UiTest.Call(login, "DoOkClick");
                    Assert.Equal(DialogResult.OK, login.DialogResult);
                }
            });
            using (var db = TestEnv.ConfigDb())
                Assert.Equal(User, db.GetTableData("select * from t_user").Rows[0]["user_id"]);
            Assert.True(FormLogin.DoAutoLogin());
        }

        [Fact]
        public void StartsSignedInWithTheInterfacesOfTheCloud()
        {
            TestEnv.SignIn(User);
            string id = AddInterface("ds_x", "form_x", "ds_y", "form_y");
            // A run result kept without the interface's systems gets them at the start.
            using (var db = TestEnv.ConfigDb())
                db.ExecuteNonQuery("insert into t_run_result(result_id, intf_id) values ('" + id + "','" + id + "')");
            UiTest.WithMainWindow(User, form => Assert.True(UiTest.Pump(() => GridHas(TaskGrid(form), id))));
            using (var db = TestEnv.ConfigDb())
            {
                Assert.Equal("sys_mysql sys_pg", string.Join(" ", db.GetTableData("select c_xt_id, x_xt_id from t_run_result where intf_id='" + id + "'").Rows[0].ItemArray));
                // Removed so that later tests do not see this result.
                db.ExecuteNonQuery("delete from t_run_result where intf_id='" + id + "'");
            }
        }

        [Fact]
        public void ALegacyDataFileBesideTheProgramBecomesTheConfigDatabase()
        {
            string config = Path.Combine(TestEnv.BinDir, StrRes.cs_db_config), legacy = Path.Combine(TestEnv.BinDir, "pridaza.dat");
            using (var db = TestEnv.ConfigDb())
                db.ExecuteNonQuery("delete from t_user; insert into t_user(user_id, user_pswd) values ('legacy','legacy')");
            // The open config database is closed and cleared before its file is moved.
            AppShare.Instance.DbCfg.Dispose();
            AppShare.Instance.DbCfg = null;
            File.Move(config, legacy);
            try
            {
                // CreateConfigDb must take over the legacy file and remove it from its old place.
                AppShare.Instance.CreateConfigDb();
                Assert.False(File.Exists(legacy));
                Assert.Equal("legacy", AppShare.Instance.DbCfg.GetTableData("select * from t_user").Rows[0]["user_id"]);
            }
            finally
            {
                // The config file is restored only if the legacy file is still there.
                if (File.Exists(legacy))
                {
                    AppShare.Instance.DbCfg.Dispose();
                    AppShare.Instance.DbCfg = null;
                    File.Delete(config);
                    File.Move(legacy, config);
                }
            }
        }
    }
}
