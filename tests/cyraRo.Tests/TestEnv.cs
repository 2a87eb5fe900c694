using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using cyraRo.BO.Web;
using cyraRo.DB;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Res;
using MySql.Data.MySqlClient;
using Npgsql;

namespace cyraRo.Tests
{
    /// <summary>
    /// What the tests share: the MariaDB and PostgreSQL test databases that .ci/run prepares, the
    /// config database xs.db in bin/, and a run of the worker from bin/ as the program starts it.
    /// </summary>
    public static class TestEnv
    {
        public static string BinDir => AppDomain.CurrentDomain.BaseDirectory;

        public static WebDsDataEntity MySqlDs() => new WebDsDataEntity
        {
            _id = "ds_mysql", ds_name = "maria", ds_class = "MySQL", sys_full_name = "MariaDB",
            sys_host = "127.0.0.1", sys_port = "3306", sys_user_no = "cyraro", sys_user_pswd = "cyraro", sys_db_name = "cyraro"
        };

        public static WebDsDataEntity PgDs() => new WebDsDataEntity
        {
            _id = "ds_pg", ds_name = "pg", ds_class = "PostgreSQL", sys_full_name = "PostgreSQL",
            sys_host = "127.0.0.1", sys_port = "5432", sys_user_no = "cyraro", sys_user_pswd = "cyraro", sys_db_name = "cyraro"
        };

        public static void ExecMySql(string sql)
        {
            using (var conn = new MySqlConnection(MySqlDs().ConnectionString))
            {
                conn.Open();
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        public static void ExecPg(string sql)
        {
            using (var conn = new NpgsqlConnection(PgDs().ConnectionString))
            {
                conn.Open();
                new NpgsqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        public static DataTable QueryPg(string sql)
        {
            using (var conn = new NpgsqlConnection(PgDs().ConnectionString))
            {
                var dt = new DataTable();
                new NpgsqlDataAdapter(sql, conn).Fill(dt);
                return dt;
            }
        }

        public static DataTable QueryMySql(string sql)
        {
            using (var conn = new MySqlConnection(MySqlDs().ConnectionString))
            {
                var dt = new DataTable();
                new MySqlDataAdapter(sql, conn).Fill(dt);
                return dt;
            }
        }

        /// <summary>The config database in bin/, with its tables.</summary>
        public static SQLiteHelper ConfigDb()
        {
            var db = new SQLiteHelper(Path.Combine(BinDir, StrRes.cs_db_config));
            db.InitConfigDb();
            return db;
        }

        /// <summary>
        /// Writes a task's settings into t_task the way the program leaves them for the worker,
        /// and clears the task's earlier results and run database.
        /// </summary>
        public static void PrepareTask(WebTaskDataEntity task, WebDsDataEntity cds, WebFormDataEntity cform,
            WebDsDataEntity xds, WebFormDataEntity xform, WebDsDataEntity logds = null)
        {
            using (var db = ConfigDb())
            {
                db.ExecuteNonQuery("delete from t_task where task_id='" + task._id + "'");
                db.ExecuteNonQuery("delete from t_run_result where intf_id='" + task._id + "'");
                DataTable dt = db.GetTableData("select * from t_task where 1=0");
                DataRow dr = dt.NewRow();
                dr["task_id"] = task._id;
                dr["task_json"] = Escape(task.SerializeObject());
                dr["cds_json"] = Escape(cds.SerializeObject());
                dr["cform_json"] = Escape(cform.SerializeObject());
                dr["xds_json"] = Escape(xds.SerializeObject());
                dr["xform_json"] = Escape(xform.SerializeObject());
                dr["logds_json"] = logds == null ? "" : Escape(logds.SerializeObject());
                dt.Rows.Add(dr);
                db.Update(dt);
            }
            string runDir = Path.Combine(BinDir, StrRes.s_run_path, task._id);
            if (Directory.Exists(runDir)) Directory.Delete(runDir, true);
        }

        private static string Escape(string json) => json.Replace("\"", "\\\"");

        /// <summary>
        /// Signs in to the cloud stand-in as the sign-in dialog does; the session goes to
        /// App.Instance.
        /// </summary>
        public static void SignIn(string user)
        {
            StartStandIn("CloudStandIn.exe", 8701);
            string reply = AxWeb.DoWebPost(StrRes.cs_cyraro_base_url + StrRes.cs_api_user_login,
                new NameValueCollection { { "user_no", user }, { "user_pswd", user } });
            string data = reply.GetJsonItemValue(StrRes.csf_data);
            App.Instance.Access_Token = data.GetJsonItemValue(StrRes.csf_access_token);
            App.Instance.UserId = data.GetJsonItemValue(StrRes.csf_user_id);
        }

        /// <summary>A shared plug-in form of the cloud stand-in's seed, read by id as the program reads it.</summary>
        public static WebFormDataEntity SeededForm(string formId)
        {
            SignIn("plugin_test");
            return AxWeb.GetFormDataEntityById(formId);
        }

        /// <summary>Posts to the cloud stand-in with the signed-in user's token.</summary>
        public static string Post(string path, NameValueCollection fields)
        {
            fields.Add(StrRes.csf_access_token, App.Instance.Access_Token);
            return AxWeb.DoWebPost(StrRes.cs_cyraro_base_url + path, fields);
        }

        /// <summary>Posts an addition to the cloud stand-in and returns the id it gave.</summary>
        public static string Add(string path, NameValueCollection fields) =>
            Post(path, fields).GetJsonItemValue(StrRes.csf_data).GetJsonItemValue(StrRes.csf_id);

        private static readonly Dictionary<string, Process> standIns = new Dictionary<string, Process>();

        /// <summary>
        /// Starts a stand-in server from bin/ (unless something already listens on its port) and
        /// waits until it accepts connections; it is stopped when the test run ends.
        /// </summary>
        public static void StartStandIn(string exeName, int port)
        {
            lock (standIns)
            {
                if (standIns.ContainsKey(exeName) || IsListening(port)) return;
                var psi = new ProcessStartInfo("mono", exeName) { WorkingDirectory = BinDir, UseShellExecute = false };
                Process p = Process.Start(psi);
                standIns.Add(exeName, p);
                AppDomain.CurrentDomain.DomainUnload += (s, e) => { if (!p.HasExited) p.Kill(); };
                for (int i = 0; i < 100 && !IsListening(port); i++)
                    Thread.Sleep(200);
            }
        }

        private static bool IsListening(int port)
        {
            using (var client = new TcpClient())
            {
                try
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs cyraRo.InstW.exe for the task from bin/, as the program does, checks that it exits
        /// with code 0 and returns the task's rows of t_run_result, newest last.
        /// </summary>
        public static DataTable RunWorker(string taskId)
        {
            var psi = new ProcessStartInfo("mono", "cyraRo.InstW.exe user1 " + taskId)
            {
                WorkingDirectory = BinDir,
                UseShellExecute = false
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                if (!p.WaitForExit(120000))
                {
                    p.Kill();
                    throw new TimeoutException("worker did not end");
                }
                if (p.ExitCode != 0)
                    throw new Exception("worker exited with code " + p.ExitCode);
            }
            using (var db = ConfigDb())
                return db.GetTableData("select * from t_run_result where intf_id='" + taskId + "' order by crt_time");
        }
    }
}
