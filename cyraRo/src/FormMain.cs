/*
 * Hosts the main window after a login that runs inside the constructor, and lets scheduled tasks
 * be started from outside the window. On load it replays each task's saved run state from the
 * configuration database, then starts an HTTP listener that runs a task when sent a "_id=<task
 * id>" request. Two background loops read commands from a message broker over STOMP: a shared
 * topic that can launch the updater, and a per-user queue that can run a task or end the loop.
 * After a task is started from the web or the queue, SaveTaskStatu writes every task's state back
 * to the database. The web and queue paths share dictTaskReq, which holds the last web request
 * time per task id and limits repeats to one per 5 seconds.
 */
using cyraRo;
using cyraRo.BO.Web;
using cyraRo.common;
using cyraRo.DB;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Log;
using cyraRo.Res;
using cyraRo.Up;
using cyraRo.UI;
using Apache.NMS;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text;

namespace cyraRo
{
    public partial class FormMain : FormBase
    {
        #region HttpListener 相关
        /// <summary>
        /// Maps a task id to the time of its last accepted or refused web request. CheckHttpRequest
        /// uses it to refuse repeats within 5 seconds, and the queue listener reads it to skip run
        /// commands for recently requested ids. Entries are added only when the HTTP path starts a
        /// task and are never removed.
        /// </summary>
        private Dictionary<string, DateTime> dictTaskReq = new Dictionary<string, DateTime>();
        /// <summary>
        /// Replaced on every StartWebServer call; the previous listener is stopped first if it is
        /// still listening.
        /// </summary>
        private HttpListener httpListener;

        private bool StartWebServer(string strIp, string strPort)
        {
            if (httpListener != null && httpListener.IsListening) httpListener.Stop();
            httpListener = new HttpListener();
            string strUrl = "http://" + strIp + ":" + strPort + "/";
            if (string.IsNullOrEmpty(strIp))
            {
                strUrl = "http://+:" + strPort + "/";
            }
            httpListener.Prefixes.Add(strUrl);
            try
            {
                httpListener.Start();
                // Starts the accept chain. GetContext begins the next accept for each request it
                // receives, so the listener keeps serving after the first request.
                httpListener.BeginGetContext(new AsyncCallback(GetContext), httpListener);
                return true;
            }
            catch (Exception ex)
            {
                string strMsg = "请检查局域网调用地址设置，并以管理员身份运行。\n" + strUrl + "\n" + ex.Message;
                MessageBox.Show(strMsg);
                AppInst.Info(new LogEntity { CodeNo = StrRes.s_error, Msg = strMsg });
                return false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool callback once per incoming request. It ends the pending accept and
        /// begins the next one right away, so later requests can arrive while this one is handled.
        /// Every request gets a JSON body holding a code and a message from CheckHttpRequest. All
        /// exceptions are swallowed; if one is thrown before the next accept is begun, this
        /// listener accepts no further requests.
        /// </summary>
        private void GetContext(IAsyncResult ar)
        {
            try
            {
                HttpListener listener = ar.AsyncState as HttpListener;
                HttpListenerContext httpContext = listener.EndGetContext(ar);
                listener.BeginGetContext(new AsyncCallback(GetContext), listener);
                HttpListenerRequest request = httpContext.Request;
                HttpListenerResponse response = httpContext.Response;
                httpContext.Response.ContentType = "text/plain;charset=UTF-8";  //告诉客户端返回的ContentType类型为纯文本格式，编码为UTF-8
                httpContext.Response.AddHeader("Content-type", "text/plain");//添加响应头信息
                httpContext.Response.ContentEncoding = Encoding.UTF8;
                // ContentType and ContentEncoding are assigned a second time here, and the
                // response carries the values set last.
                response.ContentType = "html";
                response.ContentEncoding = Encoding.UTF8;

                // RawUrl holds the path plus any query text, for example "/_id=42";
                // CheckHttpRequest reads the task id from it.
                bool bSuccess = CheckHttpRequest(request.RawUrl, out string strMsg);
                string strRespCode = bSuccess ? StrRes.s_ok : StrRes.s_error;
                WebRespBaseEntity respEntity = new WebRespBaseEntity { code = strRespCode, msg = strMsg };
                // Disposing the output stream at the end of the using block completes the response
                // sent to the client.
                using (System.IO.Stream output = response.OutputStream)
                {
                    string strResult = JsonHelper.SerializeObject(respEntity);
                    byte[] buffer = Encoding.UTF8.GetBytes(strResult);
                    output.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 检查客户端url请求请求
        /// </summary>
        private bool CheckHttpRequest(string strRequest, out string strMsg)
        {
            // The accepted request is exactly "key=value" once all slashes are gone, with key
            // "_id" in any letter case. For example, "/_id=42" gives id "42". "/?_id=42" is
            // refused because its key becomes "?_id", and "/a/_id=42" is refused because its key
            // becomes "a_id".
            strMsg = "成功";
            // Every slash is removed, not just the leading one, so "/_id=4/2" yields the id "42".
            string strPath = strRequest.Replace("/", "");
            if (strPath == "" || strPath == "favicon.ico" || strPath.IndexOf("=") == -1)
            {
                strMsg = "错误请求";
                return false;
            }
            string[] arrKeyValue = strPath.Split(new char[] { '=' });
            // More than one '=' gives more than two parts and is refused. "_id=" gives an empty
            // id, which passes this check and goes on to the task lookup.
            if (arrKeyValue.Length != 2)
            {
                strMsg = "错误请求";
                return false;
            }
            string strKey = arrKeyValue[0];
            string strId = arrKeyValue[1];
            if (strKey.ToLower() != "_id")
            {
                strMsg = "错误请求";
                return false;
            }
            // A repeat within 5 seconds is refused, and its time is still refreshed. So a client
            // asking every 3 seconds is refused every time after the first: requests at 0 s
            // (runs), 3 s (3 < 5), 6 s (3 < 5) and so on. Only a gap of 5 seconds or more gets
            // through, and that gap also updates the stored time.
            if (dictTaskReq.ContainsKey(strId))
            {
                DateTime dtOld = dictTaskReq[strId];
                double iSecond = DateTime.Now.Subtract(dtOld).TotalSeconds;
                if (iSecond < 5)
                {
                    strMsg = "请求过于频繁";
                    dictTaskReq[strId] = DateTime.Now;
                    return false;
                }
                else
                    dictTaskReq[strId] = DateTime.Now;
            }
            // Requests are refused until the web task list holds at least one task. An id that is
            // already being throttled has its time updated above even when this check refuses the
            // request.
            if (Intf.App.WebTaskList.data.Any() == false)
            {
                strMsg = "接口尚未加载完成";
                return false;
            }

            WebTaskDataEntity newTask = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
            if (newTask == null)
            {
                strMsg = "未找到接口 " + strId;
                return false;
            }
            // A task that is already running returns true with an informational message. The task
            // is not restarted, its status is not saved, and no time is recorded for an id seen
            // for the first time.
            if (newTask.RunTaskType == RunTaskTypeEnum.Run)
            {
                strMsg = "接口" + strId + "正在运行";
                return true;
            }
            // Starts the task with "web" as its source, then saves the state of every task. The
            // time is added only for ids seen for the first time, because existing entries were
            // already refreshed above.
            RunOneTask(strId, RunTaskTypeEnum.Run, "web");
            SaveTaskStatu();
            if (!dictTaskReq.ContainsKey(strId)) dictTaskReq.Add(strId, DateTime.Now);
            return true;
        }

        #endregion

        #region 接收MQTT 消息
        /// <summary>
        /// Returns to the caller at once. StartNew given an async lambda produces a
        /// Task&lt;Task&gt;, so this await completes when the lambda first yields, not when the
        /// receive loop ends. The broker user, password, host and port come from environment
        /// variables, with built-in defaults used when a variable is unset. int.Parse throws if
        /// ACTIVEMQ_PORT is not a whole number.
        /// </summary>
        public async void MqttTopicListenAsync()
        {
            await Task.Factory.StartNew(async () =>
            {
                string user = env("ACTIVEMQ_USER", "YOUR_MQ_USER");
                string password = env("ACTIVEMQ_PASSWORD", "YOUR_MQ_PASSWORD");
                string host = env("ACTIVEMQ_HOST", "mq.example");
                int port = int.Parse(env("ACTIVEMQ_PORT", "1883"));

                // All clients subscribe to this topic. Only the update commands below are acted
                // on; any other text is just logged.
                string userTopic = "jkds/topic";
                string brokerUri = "stomp:tcp://" + host + ":" + port + "?transport.useLogging=true";

                //Now create the Connection factory and the Connection
                NMSConnectionFactory factory = new NMSConnectionFactory(brokerUri);
                IConnection connection = factory.CreateConnection(user, password);
                connection.Start();

                //Create a Session
                ISession session = connection.CreateSession(Apache.NMS.AcknowledgementMode.AutoAcknowledge);
                IDestination destTopic = session.GetTopic(userTopic);
                IMessageConsumer consumerTopic = session.CreateConsumer(destTopic);
                // Receive() blocks until a message arrives. The 500 ms delay after each message
                // limits processing to about two messages per second.
                while (true)
                {
                    IMessage msgTopic = consumerTopic.Receive();
                    if (msgTopic is ITextMessage)
                    {
                        ITextMessage txtMsg = msgTopic as ITextMessage;
                        string strTmp = txtMsg.Text;
                        LogMsg(strTmp);
                        // A plain substring test for "cmd" decides whether the text is parsed as a
                        // command; text without it is only logged.
                        int iIndex = strTmp.IndexOf("cmd");
                        if (iIndex >= 0)
                        {
                            TaskMqttCmdEntity cmdEntity = JsonHelper.DeserializeJsonToObject<TaskMqttCmdEntity>(strTmp);
                            // The command is lowered so it matches in any case. Both update
                            // commands start the updater with the update URL and executable name
                            // as arguments, then leave the loop so the connection closes. This
                            // process itself keeps running.
                            string strCmd = cmdEntity.cmd.ToLower();
                            if ("update_software".Equals(strCmd) || "force_upgrade".Equals(strCmd))
                            {
                                System.Diagnostics.Process.Start(StrRes.s_updater_exename, StrRes.cs_cyraro_base_url + StrRes.cs_update_url + " " + StrRes.s_cyraro_exe + " 接口大师");
                                break;
                            }
                        }
                    }
                    else
                    {
                        LogMsg("收到异常群组消息: " + msgTopic.GetType().Name);
                    }
                    await Task.Delay(TimeSpan.FromMilliseconds(500));//休眠 500 毫秒
                }
                // Reached only through the break above.
                connection.Close();
            });
        }

        /// <summary>
        /// Listens on the queue "jkds/&lt;UserId&gt;", so each user receives only the commands sent
        /// to them. It uses the same broker settings, loop and 500 ms pacing as the topic listener.
        /// "run_interface" starts the task named by _id, and "shutdown" ends the loop and closes
        /// the connection.
        /// </summary>
        public async void MqttQueueListenAsync()
        {
            await Task.Factory.StartNew(async () =>
            {
                string user = env("ACTIVEMQ_USER", "YOUR_MQ_USER");
                string password = env("ACTIVEMQ_PASSWORD", "YOUR_MQ_PASSWORD");
                string host = env("ACTIVEMQ_HOST", "mq.example");
                int port = int.Parse(env("ACTIVEMQ_PORT", "1883"));

                string userDest = "jkds/" + Intf.App.Instance.UserId;
                string brokerUri = "stomp:tcp://" + host + ":" + port + "?transport.useLogging=true";
                
                //Now create the Connection factory and the Connection
                NMSConnectionFactory factory = new NMSConnectionFactory(brokerUri);
                IConnection connection = factory.CreateConnection(user, password);
                connection.Start();

                //Create a Session
                ISession session = connection.CreateSession(Apache.NMS.AcknowledgementMode.AutoAcknowledge);
                IDestination destQueue = session.GetQueue(userDest);
                
                IMessageConsumer consumerQueue = session.CreateConsumer(destQueue);

                while (true)
                {
                    // Queue发出的消息
                    IMessage msgQueue = consumerQueue.Receive();
                    if (msgQueue is ITextMessage)
                    {
                        ITextMessage txtMsg = msgQueue as ITextMessage;
                        string strTmp = txtMsg.Text;
                        LogMsg(strTmp);
                        int iIndex = strTmp.IndexOf("cmd");
                        if (iIndex >= 0)
                        {
                            TaskMqttCmdEntity cmdEntity = JsonHelper.DeserializeJsonToObject<TaskMqttCmdEntity>(strTmp);
                            string strCmd = cmdEntity.cmd.ToLower();
                            if ("run_interface".Equals(strCmd))
                            {
                                DateTime dtOld;
                                // When the id is missing, dtOld stays DateTime.MinValue and the
                                // elapsed time is huge; the bHasOld test also covers that case.
                                // For example, after a web request at 0 s, a queue command at 3 s
                                // is skipped and one at 6 s runs. This path never records a time
                                // itself, so queue commands do not throttle one another.
                                bool bHasOld = dictTaskReq.TryGetValue(cmdEntity._id, out dtOld);
                                double iSecond = DateTime.Now.Subtract(dtOld).TotalSeconds;
                                if (!bHasOld || iSecond > 5)
                                {
                                    // Runs with "mqtt" as the source, then saves every task's
                                    // state, the same as the web path.
                                    RunOneTask(cmdEntity._id, RunTaskTypeEnum.Run, "mqtt");
                                    SaveTaskStatu();
                                }
                            }
                            else if ("shutdown".Equals(strCmd))
                            {
                                // Stops only this queue loop; the topic listener and the window
                                // keep running.
                                break;
                            }
                        }
                    }
                    else
                    {
                        LogMsg("收到异常消息: " + msgQueue.GetType().Name);
                    }
                    await Task.Delay(TimeSpan.FromMilliseconds(500));//休眠 500 毫秒
                }
                connection.Close();
            });
        }

        /// <summary>
        /// Falls back to the default only when the variable is unset. A variable that is set but
        /// empty returns an empty string.
        /// </summary>
        private static string env(string key, string defaultValue)
        {
            string rc = Environment.GetEnvironmentVariable(key);
            if (rc == null)
                return defaultValue;
            return rc;
        }

        /// <summary>
        /// Logs with IsMemDbLog set. DoFormLoadBefore subscribes common.MemDbLog.Info to
        /// AppLog.Instance.OnMemDbLog, and these entries pass through that handler.
        /// </summary>
        private static void LogMsg(string msg)
        {
            AppLog.Info(new LogEntity() { Msg = msg ,IsMemDbLog =true});
        }
        #endregion
        #region 初始构造

        /// <summary>
        /// The login runs here, before any control exists. InitializeComponent and the Form_Load
        /// handler are attached only after a successful login, so a failed login leaves an empty
        /// form and bLogin false for the caller to check. The Load handler is removed before it is
        /// added so it is attached exactly once.
        /// </summary>
        public FormMain()
        {
            AppInst = common.AppShare.Instance;
            this.dbCfg = common.AppShare.Instance.DbCfg;
            keepMainShowProc = new System.Diagnostics.Process();
            this.components = null;
            this.Load -= new System.EventHandler(this.Form_Load);
            bLogin = DoLogin();
            if (bLogin)
            {
                this.InitializeComponent();

                this.Load += new System.EventHandler(this.Form_Load);
            }
        }

        /// <summary>
        /// An automatic login is tried first; if it fails, the modal login dialog is shown. Only
        /// DialogResult.OK counts as success, and the dialog is closed explicitly only on failure.
        /// </summary>
        private bool DoLogin()
        {
            bool bAuto = FormLogin.DoAutoLogin();
            if (bAuto) return true;
            FormLogin frmLogin = new FormLogin();
            frmLogin.ShowDialog();
            if (frmLogin.DialogResult != DialogResult.OK)
            {
                frmLogin.Close();
                return false;
            }
            return true;
        }
        #endregion
        #region 成员变量

        /// <summary>
        /// These back the task, form and data-source grids, and each is created with its columns on
        /// first access through its property.
        /// </summary>
        private DataTable taskTable;
        private DataTable formTable;
        private DataTable dataSourceTable;


        private DataTable LogRunTable;

        private bool isExitApp = false;
        private string InstName = StrRes.s_bexe_name;
        private bool IsWinExe = false;
        private bool AlwaysRefresh = false;
        private HeartBeatManager hbManager;
        private common.AppShare AppInst;
        private SQLiteHelper dbCfg;
        /// <summary>
        /// The number of seconds in one day: 24 × 60 × 60.
        /// </summary>
        private const int DaySeconds = 86400;
        private System.Diagnostics.Process keepMainShowProc;

        private IContainer components;
        private TabControl tab_main;
        private TabPage page_Intf;
        private TabPage page_sys;
        private TabPage page_log;
        private TabPage page_help;
        private ToolStrip tsIntf;
        private ToolStrip tsSys;
        private DataGridView grid_task;
        private DataGridView grid_ds;
        private TextBox tbLog;
        private TextBox tbHelp;
        private ToolStripButton sbtn_intf_new;
        private ToolStripButton sbtn_intf_edit;
        private ToolStripButton sbtn_intf_del;
        private ToolStripButton sbtn_intf_run_one;
        private ToolStripButton sbtn_intf_run_all;
        private ToolStripButton sbtn_intf_buy;
        private ToolStripButton sbtn_sys_new;
        private ToolStripButton sbtn_sys_edit;
        private ToolStripButton sbtn_sys_del;
        private ToolStripButton sbtn_intf_stop_one;
        private ToolStripButton sbtn_intf_stop_all;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton sbtn_test;
        private ToolStripButton sbtn_intf_copy_as;
        private ToolStrip tsLog;
        private ToolStripButton sbtn_log_clear;
        private ToolStripButton sbtn_log_refresh;
        private DataGridView grid_log;
        private ContextMenuStrip popMenuRun;
        private ToolStripMenuItem miRunOne;
        private ToolStripMenuItem miStopOne;
        private ToolStripMenuItem miRunAll;
        private ToolStripMenuItem miStopAll;
        private ContextMenuStrip popMenuTrayIcon;
        private ToolStripMenuItem miShowMainForm;
        private ToolStripMenuItem miExitApp;
        private ToolStripButton sbtn_intf_one_result;
        private ToolStripMenuItem miCopyTaskId;
        private ToolStripSeparator toolStripSeparator4;
        private WebBrowser wbHelp;
        private ToolStripButton sbtn_intf_refresh;
        private SplitContainer split_sys;
        private TabControl tab_sys_intf;
        private TabPage page_sys_intf;
        private ToolStrip ts_sys_form;
        private ToolStripButton sbtn_form_add;
        private ToolStripButton sbtn_form_edit;
        private TabPage page_about;
        private ToolTip toolTip1;
        private ToolStripButton sbtn_form_del;
        private WebBrowser wbAbout;
        private NotifyIcon trayIcon;
        private DataGridView grid_form;
        private SplitContainer spliter_log;
        private TreeView tv_log;
        private StatusStrip statubar_main;
        private ToolStripStatusLabel statu_ver;
        private ToolStripStatusLabel statu_homepage;
        private ToolStripStatusLabel statu_space;
        private ToolStripButton sbtn_form_refresh;
        private ToolStripButton sbtn_sys_refresh;
        private DataGridViewTextBoxColumn col__id;
        private DataGridViewTextBoxColumn col_zt;
        private DataGridViewTextBoxColumn col_FromFullname;
        private DataGridViewTextBoxColumn col_ToFullname;
        private DataGridViewTextBoxColumn col_RunIntervalDesc;
        private DataGridViewTextBoxColumn col_IgnoreWeekDay;
        private DataGridViewTextBoxColumn col_dqsj;
        private DataGridViewTextBoxColumn col_RunningDesc;
        private DataGridViewTextBoxColumn col_RunResultDesc;
        private DataGridViewTextBoxColumn col_SecondLeftDesc;
        private TabPage page_dev;
        private DataGridViewTextBoxColumn col_bz;
        private DataGridViewTextBoxColumn col_type;
        private DataGridViewTextBoxColumn col_bdmc;
        private DataGridViewTextBoxColumn col_fenlei;
        private DataGridViewTextBoxColumn col_formtype;
        private DataGridViewTextBoxColumn col_SeqNo;
        private ToolStripStatusLabel statu_user;
        private DataGridViewTextBoxColumn col_sys_user_no;
        private DataGridViewTextBoxColumn col_sys_db_name;
        private DataGridViewTextBoxColumn col_ds_class;
        private DataGridViewTextBoxColumn col_sys_port;
        private DataGridViewTextBoxColumn col_sys_host;
        private DataGridViewTextBoxColumn col_sys_full_name;
        private DataGridViewTextBoxColumn col_ds_name;
        private DataGridViewTextBoxColumn col_ds_id;
        private DataGridViewTextBoxColumn col_sys_type_no;
        private DataGridViewTextBoxColumn col_sys_type_name;
        private TabPage page_option;
        private Button btn_clear_his;
        private Button btn_logout;
        private Label lbl_logout_desc;
        private Label lbl_clear_his_desc;
        private TabPage page_update;
        private WebBrowser wbUpdate;
        private SplitContainer spliter_log_txt;
        private TabControl tab_log_txt;
        private TabPage page_log_txt;
        private DataGridViewTextBoxColumn col_intf_id;
        private DataGridViewTextBoxColumn col_begin_time;
        private DataGridViewTextBoxColumn col_end_time;
        private DataGridViewTextBoxColumn col_has_error;
        private DataGridViewTextBoxColumn col_crt_time;
        private TextBox txt_log_txt;

        /// <summary>
        /// Builds the schema on the first get. The primary key on StrRes.csf_id makes Rows.Find
        /// work by task id and makes Rows.Add throw on a duplicate id. RunTimes is the only int
        /// column; the rest use the default string type. Assigning null through the setter makes
        /// the next get rebuild an empty table.
        /// </summary>
        private DataTable TaskTable
        {
            get
            {
                if (taskTable == null)
                {
                    taskTable = new DataTable();
                    taskTable.Columns.Clear();
                    taskTable.Columns.Add(StrRes.csf_id);
                    taskTable.Columns.Add("c_ds_id");
                    taskTable.Columns.Add("c_ds_name");
                    taskTable.Columns.Add("c_xt_id");
                    taskTable.Columns.Add("cxtmc");
                    taskTable.Columns.Add("c_bd_id");
                    taskTable.Columns.Add("cbdmc");
                    taskTable.Columns.Add("x_ds_id");
                    taskTable.Columns.Add("x_ds_name");
                    taskTable.Columns.Add("x_xt_id");
                    taskTable.Columns.Add("xxtmc");
                    taskTable.Columns.Add("x_bd_id");
                    taskTable.Columns.Add("xbdmc");
                    taskTable.Columns.Add("yxjg");
                    taskTable.Columns.Add("hlxq");
                    taskTable.Columns.Add("dqsj");
                    taskTable.Columns.Add("zt");
                    taskTable.Columns.Add("ztcode");
                    taskTable.Columns.Add("tj");
                    taskTable.Columns.Add("IgnoreWeekDay");
                    taskTable.Columns.Add("FromFullname");
                    taskTable.Columns.Add("ToFullname");
                    taskTable.Columns.Add("SecondLeftDesc");
                    taskTable.Columns.Add("RunningDesc");
                    taskTable.Columns.Add("RunResultDesc");
                    taskTable.Columns.Add("RunTimes", typeof(int));
                    taskTable.Columns.Add("RunIntervalDesc");
                    taskTable.PrimaryKey = new DataColumn[] { taskTable.Columns[StrRes.csf_id] };
                }
                return taskTable;
            }
            set { taskTable = value; }
        }

        /// <summary>
        /// Built lazily like TaskTable and keyed on StrRes.csf_id, so a duplicate form id cannot be
        /// added.
        /// </summary>
        private DataTable FormTable
        {
            get
            {
                if (formTable == null)
                {
                    formTable = new DataTable();
                    formTable.Columns.Add(StrRes.csf_id);
                    formTable.Columns.Add("xt_id");
                    formTable.Columns.Add("formtype");
                    formTable.Columns.Add("fenlei");
                    formTable.Columns.Add("type");
                    formTable.Columns.Add("bdmc");
                    formTable.Columns.Add("bz");
                    formTable.Columns.Add("seqno");
                    formTable.PrimaryKey = new DataColumn[] { formTable.Columns[StrRes.csf_id] };
                }
                return formTable;
            }
            set { formTable = value; }
        }

        /// <summary>
        /// Built lazily and keyed on the data-source id column. Every column, the password column
        /// included, keeps the default string type.
        /// </summary>
        private DataTable DataSourceTable
        {
            get
            {
                if (dataSourceTable == null)
                {
                    dataSourceTable = new DataTable();
                    dataSourceTable.Columns.Add(StrRes.csf_ds_id);
                    dataSourceTable.Columns.Add(StrRes.csf_ds_name);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_id);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_type_no);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_type_name);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_full_name);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_host);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_port);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_user_no);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_user_pswd);
                    dataSourceTable.Columns.Add(StrRes.csf_ds_class);
                    dataSourceTable.Columns.Add(StrRes.csf_db_type_name);
                    dataSourceTable.Columns.Add(StrRes.csf_sys_db_name);
                    dataSourceTable.PrimaryKey = new DataColumn[] { dataSourceTable.Columns[StrRes.csf_ds_id] };
                }
                return dataSourceTable;
            }
            set { dataSourceTable = value; }
        }
        #endregion
        #region 重载项

        /// <summary>
        /// Set by the constructor from DoLogin. Program reads it right after construction to decide
        /// whether to start the message loop.
        /// </summary>
        public bool bLogin = false;

        /// <summary>
        /// Sets the tray icon tooltip to the window title and creates the heartbeat manager. It
        /// turns off the check that throws when a control is touched from a thread other than the
        /// one that created it, which the background listeners and callbacks run on. It then hooks
        /// memory-database logging to AppLog. Returns true.
        /// </summary>
        protected override bool DoFormLoadBefore()
        {
            trayIcon.Text = this.Text;
            hbManager = new HeartBeatManager();
            Form.CheckForIllegalCrossThreadCalls = false;
            AppLog.Instance.OnMemDbLog += common.MemDbLog.Info;
            
            hbManager.TryAlwaysKillAllAsync();
            return true;
        }

        /// <summary>
        /// Fills the status bar and toolbar images, then restores task states before the web server
        /// starts, so the first HTTP request sees the restored states. The address and port come
        /// from this user's saved configuration. An empty or missing port falls back to
        /// StrRes.s_net_port, and an empty address falls back to the user's local IP. The result of
        /// StartWebServer is not checked here, because a failure has already shown a message.
        /// </summary>
        protected override void LoadUI()
        {
            sbtn_test.Visible = false;
            statu_user.Text = Intf.App.Instance.UserNo;
            statu_user.Alignment = ToolStripItemAlignment.Right;

            statu_ver.Text = GetClientVersion();
            statu_ver.Alignment = ToolStripItemAlignment.Right;
            statu_homepage.Alignment = ToolStripItemAlignment.Right;

            SetToolButtonImage();

            ResumeTask();

            common.AppConfig cfg = AppShare.Instance.ReadNetPort(Intf.App.Instance.UserId);
            
            if (cfg != null)
            {
                Intf.App.Instance.NetPort = string.IsNullOrEmpty(cfg.net_port) ? StrRes.s_net_port : cfg.net_port;
                Intf.App.Instance.NetIp = string.IsNullOrEmpty(cfg.net_ip) ? Intf.App.Instance.User.Local_Ip : cfg.net_ip;
            }
            else
            {
                Intf.App.Instance.NetPort = StrRes.s_net_port;
                Intf.App.Instance.NetIp = Intf.App.Instance.User.Local_Ip;
            }
            StartWebServer(Intf.App.Instance.NetIp, Intf.App.Instance.NetPort);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example
        /// ab'c becomes ab''c.
        /// </summary>
        private static string SqlText(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// 系统挂掉后重新恢复运行
        /// </summary>
        private void ResumeTask()
        {
            //根据最后运行状态恢复进行
            String sql = "select * from " + StrRes.cst_task_zt + " where user_id='" + SqlText(Intf.App.Instance.UserId) + "'";
            // Reads the saved task states for the current user only. It relies on the web task
            // list already being loaded, because tasks missing from that list are skipped.
            DataTable rstab = dbCfg.GetTableData(sql);
            if (rstab.Rows.Count == 0) return;
            foreach (DataRow dr in rstab.Rows)
            {
                string taskId = dr[StrRes.csf_task_id].ToString();
                WebTaskDataEntity task = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == taskId);
                if (task == null) continue;
                // Each known state code is replayed through RunOneTask with an empty source. Codes
                // other than NoStart, Run and Stopping are ignored.
                int zt_code = Convert.ToInt32(dr[StrRes.csf_zt_code]);
                switch (zt_code)
                {
                    case (int)RunTaskTypeEnum.NoStart:
                        RunOneTask(taskId, RunTaskTypeEnum.NoStart, "");
                        break;
                    case (int)RunTaskTypeEnum.Run:
                        RunOneTask(taskId, RunTaskTypeEnum.Run, "");
                        break;
                    case (int)RunTaskTypeEnum.Stopping:
                        RunOneTask(taskId, RunTaskTypeEnum.Stopping, "");
                        break;
                }

            }
        }

        /// <summary>
        /// Updates or inserts one row per task in the in-memory list, keyed by task_id for this
        /// user, then writes the table back with dbCfg.Update. Rows for tasks that are no longer in
        /// the list are left as they are.
        /// </summary>
        private void SaveTaskStatu()
        {
            string sql = "select * from " + StrRes.cst_task_zt + " where user_id='" + SqlText(Intf.App.Instance.UserId) + "'";
            DataTable rstab = dbCfg.GetTableData(sql);
            // Rows.Find needs a primary key, and the table read from the database has none set
            // until this line.
            rstab.PrimaryKey = new DataColumn[] { rstab.Columns["task_id"] };
            foreach (WebTaskDataEntity task in Intf.App.WebTaskList.data)
            {
                string taskId = task._id;
                DataRow dr = rstab.Rows.Find(taskId);
                DataRow newRow;
                if (dr == null)
                {
                    newRow = rstab.NewRow();
                    newRow[StrRes.csf_task_id] = taskId;
                }
                else
                {
                    newRow = dr;
                }
                // Stores the enum value as an int, the same code that ResumeTask reads back and
                // switches on.
                newRow[StrRes.csf_zt_code] = (int)task.RunTaskType;
                newRow[StrRes.csf_upd_time] = DateTime.Now.ToString(StrRes.s_time_format);
                newRow[StrRes.csf_user_id] = Intf.App.Instance.UserId;
                if (dr == null)
                    rstab.Rows.Add(newRow);
            }
            dbCfg.Update(rstab);
        }

        /// <summary>
        /// Uses the same StartNew pattern as the listeners, so this returns before the check
        /// finishes. When an update is found, an OK/Cancel box shows the new version, its time and
        /// the change log. OK starts the updater with the same arguments the topic listener uses.
        /// </summary>
        public async void AutoCheckUpdate()
        {
            await Task.Factory.StartNew(async () =>
            {
                bool bSuccess = await AsyncUpdate.CheckUpdateAsync();
                
                if (!bSuccess) return;

                VersionEntity vEntity = AsyncUpdate.vEntity;
                string strLog = "检测接口大师有新版本" + vEntity.data.zip.bb + "\r\n" + "升级时间 " + vEntity.data.zip.dt + "\r\n升级日志:\r\n" + vEntity.data.log;
                DialogResult dr = MessageBox.Show(strLog, "提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (DialogResult.OK != dr)
                {
                    return;
                }
                System.Diagnostics.Process.Start(StrRes.s_updater_exename, StrRes.cs_cyraro_base_url + StrRes.cs_update_url + " " + StrRes.s_cyraro_exe + " 接口大师");
            });
        }

        private string GetClientVersion()
        {
            string strVersion = string.Empty;
            if (File.Exists(StrRes.cs_version_file))
            {
                string strTmp = File.ReadAllText(StrRes.cs_version_file);
                VersionEntity vEntity = JsonHelper.DeserializeJsonToObject<VersionEntity>(strTmp);
                if (vEntity != null)
                {
                    string strVer = vEntity.data.zip.bb;
                    if (strVer.Length < 9)
                        strVersion = strVer;
                    else
                        strVersion = strVer.Substring(0, 8) + "." + strVer.Substring(8, strVer.Length - 8);
                }
            }
            if (string.IsNullOrEmpty(strVersion))
            {
                Version ver = Assembly.GetExecutingAssembly().GetName().Version;
                string strMinor = ver.Minor.ToString().PadLeft(2, '0');
                string strBuild = ver.Build.ToString().PadLeft(2, '0');
                string strRevision = ver.Revision.ToString();
                strVersion = string.Format("{0}{1}{2}.{3}", ver.Major, strMinor, strBuild, strRevision);
            }
            return strVersion;
        }
        #endregion
    }
}
