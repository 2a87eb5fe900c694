/*
 * Runs one data-transfer task inside a hidden, zero-size form. The task id is the second
 * command-line argument, the task's JSON configuration is read from the application SQLite
 * database, and Load drives the whole run before closing the form. The source and target objects
 * come either from the SQL factory or from a plugin DLL loaded by reflection. A plugin that
 * implements the callback interface takes over the run and pushes data, logs and heartbeats back
 * through delegates. Otherwise rows are read once, filtered against a per-task history database of
 * keys already sent, and saved in chunks, or one key group at a time for the cloud target. Each
 * save is then recorded in that history, optionally written back to a log table, and may advance
 * the stored high-water mark. Messages collect in logRun and become one run-result row when Load
 * ends, provided the task JSON was parsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.DB;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Log;
using cyraRo.Res;
using cyraRo.BO.Local;
using cyraRo.BO.AlleTra;

namespace cyraRo.InstW
{
    /// <summary>
    /// Has no controls and serves as a message-loop host: Load performs the whole run and queues
    /// Close, and FormClosing releases both SQLite helpers.
    /// </summary>
    public class InstWin : Form
    {
        /// <summary>
        /// Taken from args[1] in InitArgs; it keys the task row, the heartbeat rows, the run-result
        /// rows and the per-task run directory.
        /// </summary>
        private string TaskId;
        /// <summary>
        /// Load rejects fewer arguments than this before InitArgs reads index 1, so a single
        /// argument never reaches args[1].
        /// </summary>
        private const int minArgCount = 2;
        /// <summary>
        /// Set by ReadTaskConfig from the target plugin name. It sends DoSyncData to
        /// K3BatchSaveData, makes SaveHisData delete every key before inserting, and adds Id and
        /// Number to successful write-back messages.
        /// </summary>
        private bool IsAlleTra = false;
        private LocalHisData _hisData;
        /// <summary>
        /// Created lazily, so the callback path, which never calls ReadHisData, still gets a
        /// history object to work with; in the normal path ReadHisData fills it from the run
        /// database before the read.
        /// </summary>
        private LocalHisData HisData
        {
            get
            {
                if (_hisData == null)
                    _hisData = new LocalHisData();
                return _hisData;
            }
            set
            {
                _hisData = value;
            }
        }
        /// <summary>
        /// Path of the history database for this task and source form: run path, then TaskId, then
        /// the source form id with ".db".
        /// </summary>
        private string runDbFile;
        /// <summary>
        /// Write-back target created on the first WriteBackLog call and reused for later chunks;
        /// CloseExe drops the reference.
        /// </summary>
        private object wbObj;

        /// <summary>
        /// Task settings such as the field map, batch sizes, write-back switch and filter
        /// condition, parsed from the task row's JSON.
        /// </summary>
        private WebTaskDataEntity taskEntity;
        /// <summary>
        /// Source side: passed to the reader's GetJsonData, and to a callback plugin's Init.
        /// </summary>
        private WebDsDataEntity cdsEntity;
        private WebFormDataEntity cformEntity;
        /// <summary>
        /// Target side: passed to every SaveJsonData call; ReadTaskConfig fills in per_save,
        /// pk_field and update_field on them.
        /// </summary>
        private WebDsDataEntity xdsEntity;
        private WebFormDataEntity xformEntity;
        /// <summary>
        /// Data source for the write-back log table; it stays null when the task row has no
        /// write-back JSON, and WriteBackLog then skips the write-back.
        /// </summary>
        private WebDsDataEntity logdsEntity;

        /// <summary>
        /// Application database opened in the constructor; it holds the task, heartbeat and
        /// run-result tables.
        /// </summary>
        private SQLiteHelper dbApp;
        /// <summary>
        /// Per-task history database opened in ReadTaskConfig; it holds the sent-key table and the
        /// single-row mark table.
        /// </summary>
        private SQLiteHelper dbRun;

        /// <summary>
        /// Reader and writer resolved in DoSyncData through GetIntfObj.
        /// </summary>
        private object fromObj;
        private object toObj;

        /// <summary>
        /// Schema-only run-result table from a "where 1=0" query. It is cached on first use and
        /// shared by SaveLogEntityToDb and SaveLogToDb for adding rows.
        /// </summary>
        DataTable dtRunResult = null;
        /// <summary>
        /// Heartbeat rows of this process, loaded once by DoHeartBeatCallBack; its single row is
        /// reused on later beats.
        /// </summary>
        DataTable dtHeartBeat = null;
        DataTable dtLastUpdTime = null;

        /// <summary>
        /// Key column of the source rows. ReadTaskConfig falls back from pk_field to bszd to "hid",
        /// so it is not empty once the config has been read.
        /// </summary>
        private string PkField = string.Empty;
        /// <summary>
        /// Optional change-time column. When it is empty, UpdateLastUpdTime persists nothing and
        /// RemoveDupData ignores update times.
        /// </summary>
        private string UpdField = string.Empty;
        /// <summary>
        /// Working high-water mark; ReadHisData loads it and GetPartHisData moves it forward.
        /// </summary>
        private DateTime _maxTime = DateTime.MinValue;
        // Set once a chunk (or a Kingdee group) of this run has failed; the stored mark then stays.
        private bool blChunkFailed;

        /// <summary>
        /// Collects the messages, counts and result code of the whole run; SaveLogToDb turns it
        /// into a single run-result row.
        /// </summary>
        RunResultEntity logRun = new RunResultEntity();
        /// <summary>
        /// Holds this process id and the last heartbeat time written, so DoHeartBeatCallBack writes
        /// at most once per formatted time value.
        /// </summary>
        private Dictionary<string, string> dictHeartBeat = new Dictionary<string, string>();

        /// <summary>
        /// The application database is opened here, before Load runs, so SaveLogToDb can still
        /// store the run when reading the configuration fails later.
        /// </summary>
        public InstWin(string[] args)
        {
            InitializeComponent();
            Arguments = args;
            dictHeartBeat.Add(StrRes.csf_process_id, Process.GetCurrentProcess().Id.ToString());
            dbApp = new SQLiteHelper(StrRes.cs_db_config);
            this.Load += new EventHandler(InstWin_Load);
            this.FormClosing += InstWin_FormClosing;
        }

        /// <summary>
        /// Sets a zero client size and no taskbar entry; SetZeroSize hides the form further when
        /// Load runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InstWin
            // 
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.Name = "InstWin";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling its quotes, so a'b becomes
        /// a''b; null gives an empty string. Table and column names are concatenated without it.
        /// </summary>
        private static string SqlText(object value)
        {
            if (value == null)
                return string.Empty;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Closes both connections and disposes both helpers. It is reached from FormClosing, which
        /// follows the Close queued by Load or by the main-process watcher.
        /// </summary>
        private void CloseExe()
        {
            wbObj = null;
            if (dbApp != null)
            {
                if (dbApp.sqliteConnection != null)
                    dbApp.sqliteConnection.Close();
                dbApp.Dispose();
            }
            if (dbRun != null)
            {
                if (dbRun.sqliteConnection != null)
                    dbRun.sqliteConnection.Close();
                dbRun.Dispose();
            }
        }

        private void InstWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseExe();
        }

        /// <summary>
        /// The order matters: the argument count is checked before InitArgs reads args[1], and
        /// ReadTaskConfig must succeed before DoSyncData uses the parsed entities. The finally
        /// block also runs on the early returns, so the run log is saved and Close is queued on
        /// every exit.
        /// </summary>
        private void InstWin_Load(object sender, EventArgs e)
        {
            try
            {
                SetZeroSize();
                // Starts a background poll that closes this form once no main application process
                // is found; it is not awaited, so Load goes on at once.
                CheckMainProcessExistsAsync();
                ShowArgs(Arguments);
                // With fewer than two arguments the message stays in logRun only, because
                // taskEntity is still null and SaveLogToDb then stores nothing.
                if (Arguments.Length < minArgCount)
                {
                   logRun.Add("参数长度错误", null);
                    return; 
                }
                InitArgs(Arguments);

                // A false return means the task row is missing or a JSON part failed to parse; the
                // reason is already in logRun.
                if (!ReadTaskConfig())
                    return;

                DoSyncData();              
            }
            finally
            {
                // SaveLogToDb runs before Close is queued, so the summary row is written while
                // dbApp is still open; CloseExe disposes it afterwards.
                SaveLogToDb();
                // BeginInvoke queues Close to run after the Load handler has returned, instead of
                // closing inside it.
                BeginInvoke(new Action(Close));
            }
        }

        /// <summary>
        /// Hides, minimises and strips the window so nothing shows while the run goes on.
        /// </summary>
        private void SetZeroSize()
        {
            this.Width = 0;
            this.Height = 0;
            this.Hide();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Visible = false;
            this.WindowState = FormWindowState.Minimized;
            this.SendToBack();
        }

        private static List<string> listArgs = new List<string>();
        /// <summary>
        /// Logs the joined arguments once per distinct line for the life of the process, using the
        /// static list as a set of lines already seen. An empty argument array is not logged.
        /// </summary>
        private static void ShowArgs(string[] args)
        {
            if (args.Length == 0)
                return;

            string strArgs = string.Join(" ", args);
            if (listArgs.Any(r => r.Equals(strArgs)))
                return;
            listArgs.Add(strArgs);
            cyraRo.Log.AppLog.Info(new LogEntity() { Msg = strArgs });
        }

        private string[] Arguments;
        private void InitArgs(string[] args)
        {
            TaskId = args[1];
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins: missing table, zero rows,
        /// exception, then a code other than "0". So a read that threw but left an empty table is
        /// logged as having no data, together with its message.
        /// </summary>
        private bool CheckBeforeSave(TranReadEntity tranReadData)
        {

            if (tranReadData.ResultTable == null)
            {
                logRun.Add("来源数据表为空", tranReadData.Exception);
                return false;
            }
            else if (tranReadData.ResultTable.Rows.Count == 0)
            {
                logRun.Add("未读取到数据。" + tranReadData.Message, null);
                return false;
            }
            else if (tranReadData.Exception != null)
            {
                logRun.Add("读取数据出错。", tranReadData.Exception);
                return false;
            }
            else if (tranReadData.Code != "0")
            {
                logRun.Add("读取数据出错。" + tranReadData.Message, null);
                return false;
            }
                
            return true;
        }

        /// <summary>
        /// Save path for batches pushed by a callback plugin. It keeps only field maps whose
        /// is_enabled matches and saves the whole batch in one call, without chunking.
        /// </summary>
        private void SaveData(TranReadEntity tranReadData,  object toIntf)
        {
            FieldMapEntity[] fieldMaps = new FieldMapEntity[] { };
            if (taskEntity.field_map != null)
                fieldMaps = taskEntity.field_map.Where(r => r.is_enabled == StrRes.s_is_enabled).ToArray();
            SaveDataEx(tranReadData, toIntf,fieldMaps);
        }

        /// <summary>
        /// Unlike SaveDataOnce it does not run CheckBeforeSave, and a successful save persists the
        /// mark whatever blChunkFailed holds.
        /// </summary>
        private void SaveDataEx(TranReadEntity tranReadData, object toIntf, FieldMapEntity[] fieldMaps)
        {
            // The target must implement ISaveJsonData; the cast throws otherwise.
            LogEntity logEntity = ((ISaveJsonData)toIntf).SaveJsonData(tranReadData, xdsEntity, xformEntity, fieldMaps);
                
            logRun.Add(logEntity.Msg, logEntity.Exception);

            // The counts are assigned, not added, so the run row shows the figures of the last
            // batch saved.
            logRun.RowsCount = tranReadData.Count;
            logRun.DataSize = System.Text.Encoding.Default.GetBytes(tranReadData.JsonData).Length;

            string strRemark = logEntity.Msg;
            if (logEntity.Exception != null)
                strRemark = logEntity.Msg + "\n" + logEntity.Exception.Message;
            if (string.IsNullOrEmpty(PkField)) return;
            if (logEntity.IsSuccessful)
                strRemark = "";
            else
                logRun.Code = StrRes.s_error;

            // History is stored before the mark so that the sent keys and the mark agree for the
            // next run's read and RemoveDupData.
            LocalHisData partHisData = GetPartHisData(tranReadData.ResultTable, strRemark);
            SaveHisData(partHisData);
            if (logEntity.IsSuccessful)
                UpdateLastUpdTime(HisData,"");
            try
            {
                // DeleteBeforeSave is raised only for the write-back and lowered in finally, so
                // the flag does not stay set on the entity if WriteBackLog throws.
                tranReadData.DeleteBeforeSave = true;
                WriteBackLog(1, tranReadData, partHisData, strRemark);
            }
            finally
            {
                tranReadData.DeleteBeforeSave = false;
            }
        }

        /// <summary>
        /// Marks each row of a history table as logged and saves that table through dbRun.Update.
        /// </summary>
        private void SetWriteBackLogged(DataTable dtTmp)
        {
            foreach (DataRow dr in dtTmp.Rows)
            {
                dr[StrRes.csf_is_logged] = StrRes.s_ok;
            }
            dbRun.Update(dtTmp);
        }

        /// <summary>
        /// Marks the given keys as logged in the sent-key table with one batch of semicolon-joined
        /// UPDATE statements, one statement per key.
        /// </summary>
        private void SetWriteBackLogged(List<HisEntity> listHisEntities)
        {
            StringBuilder sb = new StringBuilder();
            foreach (HisEntity hisEntity in listHisEntities)
            {
                sb.Append("update " + StrRes.cst_save_all + " set " + StrRes.csf_is_logged + "='" + StrRes.s_ok + "' where " + StrRes.csf_pk_id + "='" + SqlText(hisEntity.pk_id) + "';");
            }
            dbRun.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// Drops rows whose key is already in history as successfully sent with the same update
        /// time. Failed keys and changed rows stay, so they are sent again. The loop walks backwards so RemoveAt does not shift rows that have not
        /// been visited yet.
        /// </summary>
        private void RemoveDupData(TranReadEntity tranReadData)
        {
           
            // With no history loaded nothing can match, so the read is left untouched.
            if (!HisData.listHisData.Any()) return;
            if (string.IsNullOrEmpty(PkField)) return;
            DataTable dtTmp = tranReadData.ResultTable;
            int dtRows = dtTmp.Rows.Count;
            for (int i = dtRows - 1; i >= 0; i--)
            {
                DataRow dr = dtTmp.Rows[i];
                string strPkId = dr[PkField].ToString();
                string strUpdTime = null;
                // Update times are normalised to the format history uses, with an empty value
                // mapped to DateTime.MinValue, so the string comparison below matches what
                // GetPartHisData stored. Example: with history entry (ok, T1) for key A, a row for
                // A with T1 is dropped, while one with a later T2 stays.
                if (!string.IsNullOrEmpty(UpdField))
                    strUpdTime = string.IsNullOrEmpty(dr[UpdField].ToString()) ? DateTime.MinValue.ToString(StrRes.s_time_format) : Convert.ToDateTime(dr[UpdField]).ToString(StrRes.s_time_format);
                // Without UpdField, strUpdTime stays null and any successful history entry for the
                // key drops the row.
                if (HisData.listHisData.Any(r => r.pk_id == strPkId && r.is_successed == StrRes.s_ok && (strUpdTime == null || r.upd_time == strUpdTime)))
                {
                  dtTmp.Rows.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Splits the filtered rows into chunks of per_save rows, each saved by SaveDataOnce on its
        /// own cloned entity; a per_save of zero or less saves everything in one call. Example: 250
        /// rows with per_save 100 give save_times 2 and save_times_part 50, so rows 0–99, 100–199
        /// and 200–249 are saved with labels 0, 1 and 2.
        /// </summary>
        private void BatchSaveData(TranReadEntity tranReadData,  object toIntf)
        {
            FieldMapEntity[] fieldMaps = new FieldMapEntity[] { };
            if (taskEntity.field_map != null)
                fieldMaps = taskEntity.field_map.Where(r => r.is_enabled == StrRes.s_is_enabled).ToArray();
            // per_save is the task's value, copied onto the target data source by ReadTaskConfig.
            int per_save = xdsEntity.per_save;
            if (per_save > 0)
            {
                int rowsCount = tranReadData.ResultTable.Rows.Count;
                int save_times = rowsCount / per_save;
                int save_times_part = rowsCount % per_save;

                DataTable dtTmp = tranReadData.ResultTable;

                // A batch that fits in one chunk is saved as it is, with label 1.
                if (rowsCount <= per_save)
                {
                    SaveDataOnce(1,tranReadData, toIntf, fieldMaps);
                }
                else
                {
                    int j = 0;
                    for (; j < save_times; j++)
                    {
                        // Clone copies only the column schema; ImportRow then copies the chunk's
                        // rows, so the source table stays intact for later chunks.
                        DataTable dtPart = dtTmp.Clone();
                        TranReadEntity tranDataPart = (TranReadEntity)tranReadData.Clone();
                        for (int k = 0; k < per_save; k++)
                        {
                            int iRow = j * per_save + k;
                            dtPart.ImportRow(dtTmp.Rows[iRow]);
                        }
                        tranDataPart.ResultTable = dtPart;
                        SaveDataOnce(j,tranDataPart, toIntf, fieldMaps);

                    }
                    if (save_times_part > 0)
                    {
                        DataTable dtPart = dtTmp.Clone();
                        TranReadEntity tranDataPart = (TranReadEntity)tranReadData.Clone();
                        for (int k = 0; k < save_times_part; k++)
                        {
                            // After the loop j equals save_times, so the remainder starts right
                            // after the last full chunk.
                            int iRow = j * per_save + k;
                            dtPart.ImportRow(dtTmp.Rows[iRow]);
                        }
                        tranDataPart.ResultTable = dtPart;
                        SaveDataOnce(j,tranDataPart, toIntf, fieldMaps);
                    }
                }
            }
            else
            {
                // No chunk size configured: one save with label 1.
                SaveDataOnce(1,tranReadData, toIntf, fieldMaps);
            }

        }

        /// <summary>
        /// Saves one chunk and records its outcome. Any exception is caught and logged here, so
        /// later chunks still run, but from then on none of them persists the mark.
        /// </summary>
        private void SaveDataOnce(int iTime, TranReadEntity tranReadData, object toIntf, FieldMapEntity[] fieldMaps)
        {
            try
            {
                // A chunk that fails the checks is logged and skipped without touching history or
                // the failure flag.
                if (!CheckBeforeSave(tranReadData)) return;
                LogEntity logEntity = ((ISaveJsonData)toIntf).SaveJsonData(tranReadData, xdsEntity, xformEntity, fieldMaps);

                string strRemark = logEntity.Msg;
                if (logEntity.Exception != null)
                    strRemark = logEntity.Msg + "\n" + logEntity.Exception.Message;

                logRun.Add(string.Format("第{0}次 写入{1}条", iTime, tranReadData.ResultTable.Rows.Count), logEntity.Exception);

                // These counts are overwritten by each chunk, not added up.
                logRun.RowsCount = tranReadData.Count;
                logRun.DataSize = System.Text.Encoding.Default.GetBytes(tranReadData.JsonData).Length;

                if (string.IsNullOrEmpty(PkField)) return;
                if (logEntity.IsSuccessful)
                    strRemark = "";
                else
                    logRun.Code = StrRes.s_error;

                // The delta holds only new keys and keys whose outcome or update time changed;
                // SaveHisData stores it.
                LocalHisData localHisData = GetPartHisData(tranReadData.ResultTable, strRemark);
                SaveHisData(localHisData);
                // The high-water mark is persisted only while no chunk of this run has failed. A
                // failed chunk holds it where it was, so its rows are read again next run.
                blChunkFailed |= !logEntity.IsSuccessful;
                if (!blChunkFailed)
                    UpdateLastUpdTime(HisData,"");
                try
                {
                    tranReadData.DeleteBeforeSave = true;
                    WriteBackLog(iTime, tranReadData, localHisData, strRemark);
                }
                finally
                {
                    tranReadData.DeleteBeforeSave = false;
                }
               
            }
            catch (Exception ex)
            {
                // A chunk that threw counts as failed, so no later chunk persists the mark in this
                // run.
                blChunkFailed = true;
                logRun.Add("", ex);
            }
        }

        /// <summary>
        /// Writes one row for each newly seen key (sql_action Add) of the delta to the log table
        /// named s_data_log plus the task id. If that succeeds, those keys are marked as logged in
        /// history; keys that were only updated in history are not written back. When write-back is
        /// disabled or has no data source, it logs that and returns true.
        /// </summary>
        private bool WriteBackLog(int iTime, TranReadEntity tranReadData, LocalHisData localHisData, string strRemark = "")
        {
            if (taskEntity.is_save_result != StrRes.s_is_enabled || logdsEntity == null)
            {
                logRun.Add("传输结果不回写", null);
                return true;
            }
            bool blSuccess = true;

            DataTable dtTmp = new DataTable();
            dtTmp.Columns.Add(StrRes.csf_pk_id, typeof(string));
            dtTmp.Columns.Add(StrRes.csf_is_successed, typeof(string));

            dtTmp.Columns.Add(StrRes.csf_crt_time, typeof(string));
            // Ten remark columns with a two-digit suffix, remark01 to remark09 and then remark10;
            // only the first three are filled below.
            for (int i = 1; i <= 10; i++)
            {
                string zeroPad = i < 10 ? "0" : "";
                string columnName = String.Format("{0}{1}{2}", StrRes.csf_remark, zeroPad, i);
                dtTmp.Columns.Add(columnName, typeof(string));
            }

            // The primary key allows each pk_id once in this table; adding a second row with the
            // same key throws.
            dtTmp.PrimaryKey = new DataColumn[] { dtTmp.Columns[StrRes.csf_pk_id] };

            // One outcome applies to the whole chunk: an empty remark means success.
            string strFlag = string.IsNullOrEmpty(strRemark) ? StrRes.s_ok : StrRes.s_error;
            StringBuilder sbPkId = new StringBuilder();
            List<HisEntity> listHisEntities = (localHisData.listHisData.Where(r => r.sql_action == SqlAction.Add)).ToList();
            foreach (HisEntity hisEntity in listHisEntities)
            {
                DataRow dr = dtTmp.NewRow();
                dr[StrRes.csf_pk_id] = hisEntity.pk_id;
                dr[StrRes.csf_is_successed] = strFlag;
                dr["remark01"] = strRemark;
                dr["remark02"] = hisEntity.remark;
                dr["remark03"] = hisEntity.return_id;
                dr[StrRes.csf_crt_time] = hisEntity.crt_time;
                dtTmp.Rows.Add(dr);

                // For successful cloud saves the message lists the Id and Number that
                // K3SaveDataOnce stored in remark and return_id.
                if (IsAlleTra && StrRes.s_ok == strFlag)
                    sbPkId.Append(hisEntity.pk_id + " Id:" + hisEntity.remark + " Number:" + hisEntity.return_id);
                else
                    sbPkId.Append(hisEntity.pk_id);
            }

            // From here the caller's entity carries the write-back table instead of its source
            // rows.
            tranReadData.ResultTable = dtTmp;
            tranReadData.DeleteBeforeSave = true;
            LogEntity logEntity = new LogEntity();
            try
            {
                if (wbObj == null)
                    wbObj = AxDbFactory.NewInstance;
                WebFormDataEntity logXieForm = new WebFormDataEntity();
                // The log table is per task, and its key column is pk_id, matching the table built
                // above.
                string strLogTable = StrRes.s_data_log + taskEntity._id;
                logXieForm.xietable = strLogTable;
                logXieForm.pk_field = StrRes.csf_pk_id;

                logEntity = ((ISaveJsonData)wbObj).SaveJsonData(tranReadData, logdsEntity, logXieForm, null);
                logEntity.IntfId =  TaskId;
                logEntity.IsMemDbLog = true;
                string strMsg;
                if (logEntity.IsSuccessful)
                {
                    strMsg = string.Format("第{0}次 回写传输结果成功 {1}", iTime,string.Join("、",sbPkId));
                }
                else if (logEntity.Exception != null)
                {
                    strMsg = string.Format("第{0}次 回写传输结果失败\n{1}", iTime, logEntity.Exception.Message);
                    blSuccess = false;
                }
                else
                {
                    strMsg = string.Format("第{0}次 回写传输结果失败\n{1}", iTime, logEntity.Msg);
                    blSuccess = false;
                }
               
                logEntity.Msg = strMsg;
                logRun.Add(strMsg,null);
            }
            catch (Exception ex)
            {
                blSuccess = false;
                logRun.Add("", ex);
            }

            // Only a confirmed write-back marks keys as logged; any failure sets the run code to
            // error.
            if (blSuccess)
                SetWriteBackLogged(listHisEntities);
            else
                logRun.Code = StrRes.s_error;
            return blSuccess;
        }

        /// <summary>
        /// Normal run: resolve the reader, hand control to a callback plugin if it has one,
        /// otherwise resolve the writer, load history, read once, filter against history and save.
        /// Any exception ends the run here with a logged message.
        /// </summary>
        private void DoSyncData()
        {
            try
            {
                Type pluginType = null;
                fromObj = GetIntfObj(cdsEntity, cformEntity,out pluginType);

                if (fromObj == null)
                {
                    logRun.Add("来源对象实例化失败", null);
                    return;
                }
                // A callback plugin drives the rest through DoKeepRunning, so the target, history
                // and filter steps below are skipped.
                if (pluginType != null && pluginType.GetInterface("IDataXPluginCallBack") != null)
                {
                    DoKeepRunning(pluginType, fromObj);
                    return;
                }
                toObj = GetIntfObj(xdsEntity, xformEntity,out pluginType);
                if (toObj == null)
                {
                    logRun.Add("目标对象实例化失败", null);
                    return;
                }

                // History must be loaded before the read, because the read is given the stored
                // mark and the same-time flag.
                ReadHisData();

                // The reader gets the stored mark in the history time format, and is_same_time
                // tells it whether the previous read reported IsSynced.
                cformEntity.pk_ids = string.Empty;
                cformEntity.last_upd_time = HisData.last_upd_time.ToString(StrRes.s_time_format);
                cdsEntity.is_same_time = HisData.is_same_time == StrRes.s_ok;
                // Normalises the whitespace of the read SQL: tabs and CRLF become spaces, join
                // keywords are padded with spaces, and pairs of spaces become one in a single
                // pass, so four spaces end up as two.
                Dictionary<string, string> dictTmp = new Dictionary<string, string>();
                dictTmp.Add("left join", " left join ");
                dictTmp.Add("right join", " right join ");
                dictTmp.Add("\t", " ");
                dictTmp.Add("\r\n", " ");
                dictTmp.Add("  ", " ");
                foreach (KeyValuePair<string, string> entry in dictTmp)
                    cformEntity.duqusql = cformEntity.duqusql.Replace(entry.Key, entry.Value);
                
                TranReadEntity tranReadData = ((IGetJsonData)fromObj).GetJsonData(cdsEntity, cformEntity);
                // The reader's IsSynced result stays in memory and reaches the database only with
                // the next UpdateLastUpdTime.
                HisData.is_same_time = tranReadData.IsSynced ? StrRes.s_ok : StrRes.s_error;
                if (!CheckBeforeSave(tranReadData)) return;
                logRun.Add(string.Format("读取到: {0} 条",tranReadData.ResultTable.Rows.Count),null);
                // Rows already sent successfully with the same update time are removed before
                // saving.
                RemoveDupData(tranReadData);
                logRun.Add(string.Format("过滤后: {0} 条", tranReadData.ResultTable.Rows.Count), null);
                // When everything was filtered out, only the same-time flag of the stored mark row
                // is set to ok, and the counts still go to the run log.
                if (tranReadData.ResultTable.Rows.Count == 0)
                {
                    string strSql = "update " + StrRes.cst_last_upd_time + " set " + StrRes.csf_is_same_time + "='" + StrRes.s_ok + "'";
                    dbRun.ExecuteNonQuery(strSql);
                    logRun.Add(tranReadData.Message, tranReadData.Exception);
                    logRun.RowsCount = tranReadData.Count;
                    logRun.DataSize = System.Text.Encoding.Default.GetBytes(tranReadData.JsonData).Length;
                    return;
                }
                // The cloud target is saved one key group at a time; any other target is saved in
                // chunks.
                if (IsAlleTra)
                    K3BatchSaveData(tranReadData, toObj);
                else
                    BatchSaveData(tranReadData, toObj);
            }
            catch (Exception ex)
            {
                logRun.Add("传输数据出错", ex);
            }
        }

        /// <summary>
        /// Returns the SQL factory instance for SQL forms, with classType left null, or a plugin
        /// instance when dllming is set; otherwise it returns null. Only the plugin path sets
        /// classType, so only plugins can take over the run through callbacks.
        /// </summary>
        private object GetIntfObj(WebDsDataEntity dsEntity, WebFormDataEntity form,out Type classType)
        {
            object obj = null;
            classType = null;
            if (form.IsSqlForm)
                obj = AxDbFactory.NewInstance;
            else if (!form.IsSqlForm)
                if (!string.IsNullOrEmpty(form.dllming))
                    obj = GetFormFromDllByEntity(dsEntity, form, out classType);
            return obj;
        }

        /// <summary>
        /// Wires optional callbacks into the plugin by reflection, each only when the class
        /// implements the matching interface, and calls Init last, with the source data source and
        /// form, so the callbacks are in place before the plugin uses them. Init runs synchronously
        /// here, so Load, and with it the run log and Close, waits until Init returns.
        /// </summary>
        private void DoKeepRunning(Type classType, object fromObj)
        {
            MethodInfo init = classType.GetMethod("Init");
            if (init == null)
            {
                logRun.Add("未找到init方法", null);
                return;
            }
            // Each setter is found by name and invoked with a delegate bound to a method of this
            // form.
            if (classType.GetInterface("ILogCallback") != null)
            {
                LogCallback logCallBack = new LogCallback(DoLogCallback);
                MethodInfo setlogCallbackhandle = classType.GetMethod("SetLogCallback");
                setlogCallbackhandle.Invoke(fromObj, new Object[] { logCallBack });
            }
            if (classType.GetInterface("IHeartBeatCallBack") != null)
            {
                HeartBeatCallBack heartBeatCallBack = new HeartBeatCallBack(DoHeartBeatCallBack);
                MethodInfo setHeartBeatCallbackhandle = classType.GetMethod("SetHeartBeatCallBack");
                setHeartBeatCallbackhandle.Invoke(fromObj, new Object[] { heartBeatCallBack });
            }
            if (classType.GetInterface("ITranReadEntityCallBack") != null)
            {
                TranReadEntityCallBack tranReadEntityCallBack = new TranReadEntityCallBack(DoTranReadEntityCallBack);
                MethodInfo setTranReadEntityCallBackhandle = classType.GetMethod("SetTranReadEntityCallBack");
                setTranReadEntityCallBackhandle.Invoke(fromObj, new Object[] { tranReadEntityCallBack });
            }
            init.Invoke(fromObj, new Object[] { cdsEntity, cformEntity });
        }

        /// <summary>
        /// Each plugin log entry is stored at once as its own run-result row, separate from logRun.
        /// </summary>
        private void DoLogCallback(LogEntity logEntity)
        {
            SaveLogEntityToDb(logEntity);
        }

        /// <summary>
        /// Resolves a target for each pushed batch and saves the batch through SaveData; it returns
        /// false, with a logged message, when no target can be created.
        /// </summary>
        private  bool DoTranReadEntityCallBack(TranReadEntity tranReadEntity)
        {
            Type pluginType = null;
            object toIntf = GetIntfObj(xdsEntity, xformEntity, out pluginType);
            if (toIntf == null)
            {
                logRun.Add("读取数据出错。目标对象(" + taskEntity.xbdmc + ")实例化失败",null);
                return false;
            }
            SaveData(tranReadEntity, toIntf);
            return true;
        }

        /// <summary>
        /// Loads and prepares the task: adds missing run-result columns, reads the task row by
        /// TaskId and parses its JSON parts. It then opens or creates the history database, works
        /// out the key and update fields, migrates the old mark table and fills empty id columns of
        /// this task's older run-result rows. Each failure logs a reason and returns false.
        /// </summary>
        private bool ReadTaskConfig()
        {
            // Columns are added before any run-result row that uses them is written.
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_begin_time, "timestamp");
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_end_time, "timestamp");
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_c_ds_id, "text");
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_x_ds_id, "text");
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_c_bd_id, "text");
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_x_bd_id, "text");
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_x_bd_id, "text");
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_c_xt_id, "text");
            dbApp.PatchField(StrRes.cst_run_result, StrRes.csf_x_xt_id, "text");

            logRun.Add("读取配置", null);
            string strSql = "select * from " + StrRes.cst_task + " where " + StrRes.csf_task_id + "='" + SqlText(TaskId) + "'";
            DataTable dtTask = dbApp.GetTableData(strSql);
            if (dtTask == null)
                return false;
            if (dtTask.Rows.Count == 0)
            {
                logRun.Add("未读取配置", null);
                return false;
            }
                
            DataRow dr = dtTask.Rows[0];

            string strTask = dr[StrRes.csf_task_json].ToString();
            string strCds = dr[StrRes.csf_cds_json].ToString();
            string strCform = dr[StrRes.csf_cform_json].ToString();
            string strXds = dr[StrRes.csf_xds_json].ToString();
            string strXform = dr[StrRes.csf_xform_json].ToString();
            string strLogds = dr[StrRes.csf_logds_json].ToString();

            // These properties are stripped from each JSON part before it is deserialised.
            string [] removeProps = new string[] { "DataRowIntf", "ReturnJson", "TaskDataRow" };

            // Escaped quotes are turned back into plain quotes first, so the stored text parses as
            // JSON.
            strTask = strTask.Replace("\\\"", "\"");
            strTask =JsonHelper.RemoveProps(strTask, removeProps);

            strCds = strCds.Replace("\\\"", "\"");
            strCds = JsonHelper.RemoveProps(strCds, removeProps);

            strCform = strCform.Replace("\\\"", "\"");
            strCform = JsonHelper.RemoveProps(strCform, removeProps);

            strXds = strXds.Replace("\\\"", "\"");
            strXds = JsonHelper.RemoveProps(strXds, removeProps);

            strXform = strXform.Replace("\\\"", "\"");
            strXform = JsonHelper.RemoveProps(strXform, removeProps);

            // Write-back is optional: no JSON only logs that there is none, but JSON that fails to
            // parse stops the task.
            if (!string.IsNullOrEmpty(strLogds))
            {
                strLogds = strLogds.Replace("\\\"", "\"");
                strLogds = JsonHelper.RemoveProps(strLogds, removeProps);
                logdsEntity = JsonHelper.DeserializeJsonToObject<WebDsDataEntity>(strLogds);
                if (logdsEntity == null)
                {
                    logRun.Add("解析回写数据源失败", null);
                    return false;
                }
            }
            else
            {
                logRun.Add("无回写配置", null);
            }

            // Heartbeat rows left for this task by earlier runs are cleared before this run starts
            // beating.
            strSql = "delete from " + StrRes.cst_heart_beat + " where " + StrRes.csf_intf_id + "='" + SqlText(TaskId) + "'";
            dbApp.ExecuteNonQuery(strSql);

            taskEntity = JsonHelper.DeserializeJsonToObject<WebTaskDataEntity>(strTask);
            if (taskEntity == null)
            {
                logRun.Add("解析任务失败", null);
                return false;
            }

            cdsEntity = JsonHelper.DeserializeJsonToObject<WebDsDataEntity>(strCds);
            if (cdsEntity == null)
            {
                logRun.Add("解析读取数据源失败", null);
                return false;
            }

            cformEntity = JsonHelper.DeserializeJsonToObject<WebFormDataEntity>(strCform);
            if (cformEntity == null)
            {
                logRun.Add("解析读取表单失败", null);
                return false;
            }
            // The task's filter condition replaces the where of both forms.
            cformEntity.where = taskEntity.tj;

            xdsEntity = JsonHelper.DeserializeJsonToObject<WebDsDataEntity>(strXds);
            if (xdsEntity == null)
            {
                logRun.Add("解析写入数据源失败", null);
                return false;
            }

            xformEntity = JsonHelper.DeserializeJsonToObject<WebFormDataEntity>(strXform);
            if (xformEntity == null)
            {
                logRun.Add("解析写入表单失败", null);
                return false;
            }
            xformEntity.where = taskEntity.tj;

            IsAlleTra = false;
            // The cloud target is detected by the plugin name containing "alletra", ignoring case.
            // This choice selects the per-key save path.
            if (!string.IsNullOrEmpty(xformEntity.dllming))
                IsAlleTra = xformEntity.dllming.ToLower().Contains(StrRes.s_alletra);

            // The reader is told about the cloud target as well.
            cformEntity.is_alletra = IsAlleTra;

            // The task id and the read and save sizes are copied onto the data sources that the
            // reader and writer receive.
            cdsEntity.IntfID = TaskId;
            cdsEntity.per_read = taskEntity.per_read;
            xdsEntity.IntfID = TaskId;
            xdsEntity.per_save = taskEntity.per_save;

            string runTaskPath = StrRes.s_run_path + "/" + TaskId;
           

            DirHelper.CreateDir(runTaskPath);
            // One history database per source form, under a directory per task; a new file gets
            // its tables from CreateHisDataDb.
            runDbFile = runTaskPath + "/" + cformEntity._id + ".db";
            if (!File.Exists(runDbFile))
            {
                dbRun = new SQLiteHelper(runDbFile);
                dbRun.CreateHisDataDb();
            }
            else
            {
                dbRun = new SQLiteHelper(runDbFile);
            }
            // Example: with pk_field blank and bszd set to code, PkField becomes code; with both
            // blank it becomes hid.
            PkField = string.Empty;
            UpdField = string.Empty;

            if(!string.IsNullOrEmpty(cformEntity.pk_field))
                PkField = cformEntity.pk_field.Trim();
            if(!string.IsNullOrEmpty(cformEntity.update_field))
            UpdField = cformEntity.update_field.Trim();
            if (string.IsNullOrEmpty(PkField))
            {
                if (!string.IsNullOrEmpty(cformEntity.bszd))
                    PkField = cformEntity.bszd.Trim();
            }
            if (string.IsNullOrEmpty(PkField))//默认取hid
                PkField = "hid";
            // The target form gets the same key and update fields, so the writer and the history
            // use the same columns.
            xformEntity.pk_field = PkField;
            xformEntity.update_field = UpdField;

            // Columns are added to older history databases before ReadHisData or SaveHisData touch
            // them.
            dbRun.PatchField(StrRes.cst_save_error, StrRes.csf_upd_time, "text");
            dbRun.PatchField(StrRes.cst_save_error, StrRes.csf_is_logged, "text");

            dbRun.PatchField(StrRes.cst_save_all, StrRes.csf_upd_time, "text");
            dbRun.PatchField(StrRes.cst_save_all, StrRes.csf_is_logged, "text");
            dbRun.PatchField(StrRes.cst_save_all, StrRes.csf_return_id, "text");

            // Runs after the history database is opened and before ReadHisData reads the mark
            // table.
            RenameRunTable();

            // Each update fills an id column only on this task's run-result rows where it is empty
            // or null, so values already present are kept.
            strSql = "update " + StrRes.cst_run_result + " set " + StrRes.csf_c_ds_id + "='" + SqlText(cdsEntity._id) + "' where " + StrRes.csf_intf_id + "='" + SqlText(TaskId) + "' and (" + StrRes.csf_c_ds_id + "='' or " + StrRes.csf_c_ds_id + " is null)";
            dbApp.ExecuteNonQuery(strSql);

            strSql = "update " + StrRes.cst_run_result + " set " + StrRes.csf_c_bd_id + "='" + SqlText(cformEntity._id) + "' where " + StrRes.csf_intf_id + "='" + SqlText(TaskId) + "' and (" + StrRes.csf_c_bd_id + "='' or " + StrRes.csf_c_bd_id + " is null)";
            dbApp.ExecuteNonQuery(strSql);

            strSql = "update " + StrRes.cst_run_result + " set " + StrRes.csf_x_ds_id + "='" + SqlText(xdsEntity._id) + "' where " + StrRes.csf_intf_id + "='" + SqlText(TaskId) + "' and (" + StrRes.csf_x_ds_id + "='' or " + StrRes.csf_x_ds_id + " is null)";
            dbApp.ExecuteNonQuery(strSql);

            strSql = "update " + StrRes.cst_run_result + " set " + StrRes.csf_x_bd_id + "='" + SqlText(xformEntity._id) + "' where " + StrRes.csf_intf_id + "='" + SqlText(TaskId) + "' and (" + StrRes.csf_x_bd_id + "='' or " + StrRes.csf_x_bd_id + " is null)";
            dbApp.ExecuteNonQuery(strSql);

            strSql = "update " + StrRes.cst_run_result + " set " + StrRes.csf_c_xt_id + "='" + SqlText(taskEntity.c_xt_id) + "' where " + StrRes.csf_intf_id + "='" + SqlText(TaskId) + "' and (" + StrRes.csf_c_xt_id + "='' or " + StrRes.csf_c_xt_id + " is null)";
            dbApp.ExecuteNonQuery(strSql);

            strSql = "update " + StrRes.cst_run_result + " set " + StrRes.csf_x_xt_id + "='" + SqlText(taskEntity.x_xt_id) + "' where " + StrRes.csf_intf_id + "='" + SqlText(TaskId) + "' and (" + StrRes.csf_x_xt_id + "='' or " + StrRes.csf_x_xt_id + " is null)";
            dbApp.ExecuteNonQuery(strSql);

            // Logs the chosen key and update fields, batch sizes, cloud flag and history database
            // path.
            logRun.Add("主键字段:" + (string.IsNullOrEmpty(PkField) ? "无" : PkField) + " 更新时间字段:" + (string.IsNullOrEmpty(UpdField) ? "无" : UpdField) +
                string.Format(" 每次读取:{0} 每次写入:{1} ",taskEntity.per_read, taskEntity.per_save) + (IsAlleTra ? "金蝶云" : "") + " 运行时库:" + runDbFile
    , null);
            return true;
        }

        /// <summary>
        /// dllming must be "file/Type": the first part names the DLL and the second the class under
        /// the plugins namespace, and further parts are ignored. The DLL is looked for in a folder
        /// named after the whole dllming under the plugin directory, then in the current directory.
        /// Example: "Foo/Bar" loads Foo.dll and creates the type s_cyraro_plugins plus ".Bar".
        /// </summary>
        private object GetFormFromDllByEntity(WebDsDataEntity dsEntity, WebFormDataEntity form, out Type classType)
        {
            classType = null;
            string strDllTypes = form.dllming;
            if (string.IsNullOrEmpty(strDllTypes))
            {
                logRun.Add("未指定" + dsEntity.sys_full_name + "-" + form.FormName + "的插件",null);
                return null;
            }

            string[] strAryDllTypes = strDllTypes.Split('/');
            if (strAryDllTypes.Length < 2)
            {
                logRun.Add(dsEntity.sys_full_name + "-" + form.FormName + "的插件名称" + strDllTypes + "格式不正确", null);
                return null;
            }
            string formDllPath = "./" + StrRes.s_plugin_path + "/" + strDllTypes + "/";

            string strDllFile = strAryDllTypes[0];
            string strFormType = strAryDllTypes[1];


            string strDllPath = formDllPath + "\\" + strDllFile + ".dll";
            // When the file is not in the plugin folder, the current directory is tried before
            // giving up.
            if (!File.Exists(strDllPath))
            {
                formDllPath = Directory.GetCurrentDirectory();
                strDllPath = formDllPath + "\\" + strDllFile + ".dll";
                if (!File.Exists(strDllPath))
                {
                    logRun.Add(dsEntity.sys_full_name + "-" + form.FormName + "的文件(" + strDllFile + ")不存在", null);
                    return null;
                }
            }
            // Assembly.LoadFile needs an absolute path, hence GetFullPath.
            Assembly assembly = Assembly.LoadFile(Path.GetFullPath(strDllPath));
            classType = assembly.GetType(StrRes.s_cyraro_plugins + "." + strFormType);
            if (classType == null)
            {
                logRun.Add("插件可能不在命名空间" + StrRes.s_cyraro_plugins + "." + strFormType + "里", null);
                return null;
            }

            // CreateInstance needs a public parameterless constructor; callers later cast the
            // instance to IGetJsonData or ISaveJsonData.
            return Activator.CreateInstance(classType);
        }

        /// <summary>
        /// True when any running process has one of the main application's names; two names are
        /// compared case-insensitively, the third exactly.
        /// </summary>
        public static bool IsMainProcessExists()
        {
            bool blExists = false;
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                if (process.ProcessName.ToLower() != "pridaza" && process.ProcessName.ToLower() != "cyraro" && process.ProcessName != "接口大师")
                    continue;
                blExists = true;
                break;
            }
            return blExists;
        }

        /// <summary>
        /// Polls once a second on a thread-pool task; the first time no main process is found it
        /// queues Close on the form's thread and stops. Because StartNew receives an async lambda,
        /// the awaited outer task completes at the lambda's first await, so this method returns
        /// while the polling goes on.
        /// </summary>
        public async void CheckMainProcessExistsAsync()
        {
            await Task.Factory.StartNew(async () =>
            {
                while (true)
                {
                    if (!IsMainProcessExists())
                    {
                        BeginInvoke(new Action(Close));
                        break;
                    }
                    await Task.Delay(TimeSpan.FromSeconds(1));
                }
            });
        }

        /// <summary>
        /// Stores one log entry as its own run-result row. Without a CodeNo, an exception or a
        /// LogLevel of "error" gives the error code, otherwise ok; log_type is 0 only when LogType
        /// is 0, else 1.
        /// </summary>
        public int SaveLogEntityToDb(LogEntity logEntity)
        {
            // "where 1=0" returns no rows, only the table's columns, so rows added to it are new.
            string strSql = "select * from " + StrRes.cst_run_result + " where 1=0";
            string strCode = logEntity.CodeNo;
            if (string.IsNullOrEmpty(strCode))
            {
                strCode = logEntity.Exception!=null || logEntity.LogLevel == "error" ? StrRes.s_error : StrRes.s_ok;
            }
            if (dtRunResult == null)
                dtRunResult = dbApp.GetTableData(strSql);
            DataRow dr = dtRunResult.NewRow();

            dr[StrRes.csf_result_id] = logEntity.LogId;
            dr[StrRes.csf_intf_id] = TaskId;
            dr[StrRes.csf_data_size] = logEntity.DataSize;
            dr[StrRes.csf_rows_count] = logEntity.RowsCount;
            dr[StrRes.csf_net_flow] = logEntity.NetFlow;
            dr[StrRes.csf_code] = strCode;
            dr[StrRes.csf_msg] = logEntity.Msg;
            dr[StrRes.csf_is_weblog] = logEntity.IsWebLog;
            dr[StrRes.csf_is_posted] = 0;
            dr[StrRes.csf_crt_time] = DateTime.Now.ToString(StrRes.s_time_format);
            dr[StrRes.csf_log_type] = logEntity.LogType == 0 ? 0 : 1;
            dr[StrRes.csf_is_used] = StrRes.s_error;
            dtRunResult.Rows.Add(dr);

            return dbApp.Update(dtRunResult);
        }

        /// <summary>
        /// Writes the run's single summary row: a header with the start time and the task
        /// description is put first in the message list and an end message last, followed by
        /// counts, code, start and end times and the task's system, source and target ids. Errors
        /// while saving are swallowed so that Load can still close the form.
        /// </summary>
        public void SaveLogToDb()
        {
            // Without a parsed task there is no description or ids to store, so nothing is
            // written.
            if (taskEntity == null)
                return;
            logRun.TimeMsgList.Insert(0, logRun.StartTime.ToString(StrRes.s_time_format) + " " + taskEntity.FromToDesc);
            logRun.Add("任务结束",null);
            try
            {

                string strSql = "select * from " + StrRes.cst_run_result + " where 1=0";
                string strCode = logRun.Code;
                if (dtRunResult == null)
                    dtRunResult = dbApp.GetTableData(strSql);
                DataRow dr = dtRunResult.NewRow();

                dr[StrRes.csf_result_id] = logRun.LogId;
                dr[StrRes.csf_intf_id] = TaskId;
                dr[StrRes.csf_data_size] = logRun.DataSize;
                dr[StrRes.csf_rows_count] = logRun.RowsCount;
                dr[StrRes.csf_net_flow] = logRun.NetFlow;
                dr[StrRes.csf_code] = strCode;
                dr[StrRes.csf_msg] = logRun.Msg;
                dr[StrRes.csf_is_weblog] = logRun.IsWebLog;
                dr[StrRes.csf_is_posted] = 0;
                dr[StrRes.csf_crt_time] = DateTime.Now.ToString(StrRes.s_time_format);
                dr[StrRes.csf_begin_time] = logRun.StartTime;
                dr[StrRes.csf_end_time] = DateTime.Now;
                dr[StrRes.csf_log_type] = logRun.LogType;
                dr[StrRes.csf_is_used] = StrRes.s_error;
                dr[StrRes.csf_c_ds_id] = taskEntity.c_ds_id;
                dr[StrRes.csf_x_ds_id] = taskEntity.x_ds_id;
                dr[StrRes.csf_c_bd_id] = taskEntity.c_bd_id;
                dr[StrRes.csf_x_bd_id] = taskEntity.x_bd_id;
                dr[StrRes.csf_c_xt_id] = taskEntity.c_xt_id;
                dr[StrRes.csf_x_xt_id] = taskEntity.x_xt_id;

                dtRunResult.Rows.Add(dr);

                dbApp.Update(dtRunResult);
            }
            catch (Exception)
            {
            }


        }
        /// <summary>
        /// Updates this process's heartbeat row with TaskId and the current time, skipping the
        /// write when the formatted time equals the one written last. The row is looked up by
        /// process id on the first beat and created if missing; later beats reuse the cached table.
        /// </summary>
        private void DoHeartBeatCallBack()
        {
            string strProcessId = dictHeartBeat[StrRes.csf_process_id];
            string strUpdTime = string.Empty;
            if (dictHeartBeat.ContainsKey(StrRes.csf_upd_time))
                strUpdTime = dictHeartBeat[StrRes.csf_upd_time];
            string strUpdTimeNew = DateTime.Now.ToString(StrRes.s_time_format);
            if (strUpdTimeNew == strUpdTime)
                return;
            strUpdTime = strUpdTimeNew;
            bool blNewRow = false;
            // The process id is numeric, so it is compared without quotes.
            string strSql = "select * from " + StrRes.cst_heart_beat + " where " + StrRes.csf_process_id + "=" + strProcessId;
            if (dtHeartBeat == null)
                dtHeartBeat = dbApp.GetTableData(strSql);
            DataRow dr;
            if (dtHeartBeat.Rows.Count > 0)
            {
                dr = dtHeartBeat.Rows[0];
            }
            else
            {
                dr = dtHeartBeat.NewRow();
                dr[StrRes.csf_process_id] = Convert.ToInt32(strProcessId);
                blNewRow = true;
            }
            dr[StrRes.csf_intf_id] = TaskId;
            dr[StrRes.csf_upd_time] = strUpdTime;
            dictHeartBeat[StrRes.csf_upd_time] = strUpdTime;
            if (blNewRow)
                dtHeartBeat.Rows.Add(dr);
            dbApp.Update(dtHeartBeat);
        }

        /// <summary>
        /// Migrates an old mark table whose schema still mentions is_synced. It builds a _bak table
        /// with task id, last key, last update time and same-time columns, copies the old time and
        /// is_synced value into it under the current TaskId, drops the old table and renames the
        /// copy. It runs at every start and does nothing once the schema no longer matches.
        /// </summary>
        private void RenameRunTable()
        {
            string strSql = "select * from sqlite_master where name='" + StrRes.cst_last_upd_time + "' and sql like '%" + StrRes.csf_is_synced + "%'";
            DataTable dtTmp = dbRun.GetTableData(strSql);
            if (dtTmp.Rows.Count > 0)
            {
                strSql = "CREATE TABLE " + StrRes.cst_last_upd_time + "_bak(" + StrRes.csf_task_id + " primary key," + StrRes.csf_last_pk_id + "," + StrRes.csf_last_upd_time + " timestamp," + StrRes.csf_is_same_time + " text)";
                dbRun.ExecuteNonQuery(strSql);

                strSql = "insert into " + StrRes.cst_last_upd_time + "_bak(" + StrRes.csf_task_id + "," + StrRes.csf_last_upd_time + "," + StrRes.csf_is_same_time + ") select '" + SqlText(TaskId) + "'," + StrRes.csf_last_upd_time + "," + StrRes.csf_is_synced + " from " + StrRes.cst_last_upd_time;
                dbRun.ExecuteNonQuery(strSql);

                strSql = "drop table " + StrRes.cst_last_upd_time;
                dbRun.ExecuteNonQuery(strSql);

                strSql = "alter table " + StrRes.cst_last_upd_time + "_bak rename to " + StrRes.cst_last_upd_time;
                dbRun.ExecuteNonQuery(strSql);
            }
        }

        /// <summary>
        /// Loads the stored mark and same-time flag from the first row of the mark table, and the
        /// sent-key history into HisData. With no mark row the mark stays DateTime.MinValue and the
        /// flag is s_error. History rows are appended to the list, and DoSyncData calls this once
        /// per run.
        /// </summary>
        private void ReadHisData()
        {
            string strSameTime = StrRes.s_error;

            string strSql = "select * from " + StrRes.cst_last_upd_time;
            dtLastUpdTime = dbRun.GetTableData(strSql);
            if (dtLastUpdTime.Rows.Count > 0)
            {
                DataRow dr = dtLastUpdTime.Rows[0];
                string strUpdTime = dr[StrRes.csf_last_upd_time].ToString();
                // An empty stored time leaves _maxTime at its initial DateTime.MinValue.
                if (!string.IsNullOrEmpty(strUpdTime))
                    _maxTime = Convert.ToDateTime(dr[StrRes.csf_last_upd_time]);
                strSameTime = dr[StrRes.csf_is_same_time].ToString();
            }

            //读取成功失败情况
            strSql = "select * from " + StrRes.cst_save_all;
            DataTable dtAll = dbRun.GetTableData(strSql);
            // return_id is not loaded here; entries carry key, outcome, logged flag, times and
            // remark.
            if (!string.IsNullOrEmpty(PkField))
            {
                foreach (DataRow dr in dtAll.Rows)
                {
                    string pk_id = dr[StrRes.csf_pk_id].ToString();
                    string is_successed = dr[StrRes.csf_is_successed].ToString();
                    string is_logged = dr[StrRes.csf_is_logged].ToString();
                    string crt_time = dr[StrRes.csf_crt_time].ToString();
                    string upd_time = dr[StrRes.csf_upd_time].ToString();
                    string remark = dr[StrRes.csf_remark].ToString();

                    HisData.listHisData.Add(new HisEntity() { pk_id = pk_id, is_successed = is_successed, is_logged = is_logged, crt_time = crt_time, upd_time = upd_time, remark = remark });

                }
            }
            HisData.last_upd_time = _maxTime;
            HisData.is_same_time = strSameTime;
        }

        /// <summary>
        /// Compares a batch with history and returns the delta to store: new keys as Add, keys
        /// whose outcome or update time changed as Update, and unchanged keys left out. The mark
        /// moves to the latest row time seen. Example: a stored mark T0 and rows with T2 and then
        /// T1, where T2 &gt; T1 &gt; T0, leave the mark at T2.
        /// </summary>
        private LocalHisData GetPartHisData(DataTable dtAll,  string strRemark)
        {
            _maxTime = HisData.last_upd_time;
            LocalHisData localHisData = new LocalHisData();
            
            string strMaxTime = _maxTime.ToString(StrRes.s_time_format);
            localHisData.is_same_time = HisData.is_same_time;
            // Without UpdField each row's time is the current time, which becomes the mark in
            // memory; UpdateLastUpdTime does not persist it, because it returns early without
            // UpdField.
            string strNewTime = DateTime.Now.ToString(StrRes.s_time_format);
            string strUpdTime = strNewTime;
            string strMinTime = DateTime.MinValue.ToString(StrRes.s_time_format);
            string strFlag = string.IsNullOrEmpty(strRemark) ? StrRes.s_ok : StrRes.s_error;


            bool blUseUpd = !string.IsNullOrEmpty(UpdField);
            foreach (DataRow dr in dtAll.Rows)
            {
                string strPkId = dr[PkField].ToString();
                SqlAction sqlAction = SqlAction.None;
                // Matching uses the first history entry with the same key; entries from this run
                // are never added to HisData, so a key that appears again in a later chunk is an
                // Add again.
                HisEntity hisEntity = HisData.listHisData.FirstOrDefault(r => r.pk_id == strPkId);

                if (blUseUpd)
                {
                    string strUpd = dr[UpdField].ToString();
                    if (string.IsNullOrEmpty(strUpd))
                        strUpdTime = strMinTime;
                    else
                        strUpdTime = Convert.ToDateTime(dr[UpdField]).ToString(StrRes.s_time_format);
                }
                if (hisEntity == null)
                {
                    localHisData.listHisData.Add(new HisEntity() { pk_id = strPkId, upd_time = strUpdTime, crt_time = strNewTime, is_successed = strFlag, is_logged = StrRes.s_error, remark = strRemark, sql_action = SqlAction.Add });
                }
                else
                {
                    // Example: history (ok, T1) and a failed save give an Update, while a
                    // successful save with T1 again gives nothing.
                    if (hisEntity.is_successed != strFlag)
                        sqlAction = SqlAction.Update;
                    else if (hisEntity.upd_time != strUpdTime)
                        sqlAction = SqlAction.Update;
                    if (sqlAction == SqlAction.Update)
                        localHisData.listHisData.Add(new HisEntity() { pk_id = strPkId, upd_time = strUpdTime, crt_time = strNewTime, is_successed = strFlag, is_logged = StrRes.s_error, remark = strRemark, sql_action = sqlAction });

                }
                DateTime updTime = Convert.ToDateTime(strUpdTime);
                // The comparison is inclusive, so a row at exactly the current mark still sets it.
                if (DateTime.Compare(updTime, Convert.ToDateTime(strMaxTime)) >= 0)
                {
                    strMaxTime = strUpdTime;
                    _maxTime = updTime;
                }
                // The shared history is advanced row by row, a failed batch's rows too.
                // UpdateLastUpdTime later persists the value from here, unless a batch of this run
                // has failed.
                HisData.last_upd_time = _maxTime;
                localHisData.last_upd_time = _maxTime;
            }

            return localHisData;
        }

        /// <summary>
        /// Stores a delta in the sent-key table. Update entries, or for the cloud target all
        /// entries, are first deleted by key, then Add and Update entries are inserted and None
        /// entries skipped. An empty delta does nothing. Errors are logged, not thrown, so the
        /// caller carries on.
        /// </summary>
        private void SaveHisData(LocalHisData partHisData)
        {
            if (!partHisData.listHisData.Any()) return;
            StringBuilder sb = new StringBuilder();
            List<HisEntity> listHisData = partHisData.listHisData.Where(r => r.sql_action == SqlAction.Update).ToList();
            if (IsAlleTra)//金蝶云先全部删除，再插入
                listHisData = partHisData.listHisData.ToList();
            foreach (HisEntity hisEntity in listHisData)
            {
                sb.Append("delete from " + StrRes.cst_save_all + " where " + StrRes.csf_pk_id + "='" + SqlText(hisEntity.pk_id) + "';");
            }
            try
            {
                if (sb.Length > 0)
                    dbRun.ExecuteNonQuery(sb.ToString());
                listHisData = partHisData.listHisData.Where(r => r.sql_action != SqlAction.None).ToList();

                string strSql = "select * from " + StrRes.cst_save_all;

                // The whole table is read to get a DataTable with its schema; the new rows are
                // added to it and saved through dbRun.Update.
                DataTable dtTmpAll = dbRun.GetTableData(strSql);
                foreach (HisEntity hisEntity in listHisData)
                {
                    DataRow dr = dtTmpAll.NewRow();
                    dr[StrRes.csf_pk_id] = hisEntity.pk_id;
                    dr[StrRes.csf_is_successed] = hisEntity.is_successed;
                    dr[StrRes.csf_is_logged] = hisEntity.is_logged;
                    dr[StrRes.csf_crt_time] = hisEntity.crt_time;
                    dr[StrRes.csf_upd_time] = hisEntity.upd_time;
                    dr[StrRes.csf_remark] = hisEntity.remark;
                    dr[StrRes.csf_return_id] = hisEntity.return_id;
                    dtTmpAll.Rows.Add(dr);
                }
                dbRun.Update(dtTmpAll);
            }
            catch (System.Exception ex)
            {
                logRun.Add("保存历史数据",ex);
            }


        }

        /// <summary>
        /// Keeps the mark table at one row: it deletes all rows, then inserts the given mark,
        /// same-time flag, task id and last key. Nothing happens when no update field is
        /// configured.
        /// </summary>
        private void UpdateLastUpdTime(LocalHisData hisData,string lastPkId)
        {
            if (string.IsNullOrEmpty(UpdField))
                return;
            string strSql = "delete from " + StrRes.cst_last_upd_time;
            dbRun.ExecuteNonQuery(strSql);
            strSql = "select * from " + StrRes.cst_last_upd_time;

            DataTable dtTmp = dbRun.GetTableData(strSql);
            DataRow dr = dtTmp.NewRow();
            dr[StrRes.csf_last_upd_time] = hisData.last_upd_time;
            dr[StrRes.csf_is_same_time] = hisData.is_same_time;
            dr[StrRes.csf_task_id] = TaskId;
            dr[StrRes.csf_last_pk_id] = lastPkId;
            dtTmp.Rows.Add(dr);
            dbRun.Update(dtTmp);

        }

        /// <summary>
        /// Cloud target path: rows are grouped by key and each group is saved on its own, in order
        /// of each key's first appearance and labelled from 1. Example: keys A, A, B give two
        /// groups, A with two rows and then B.
        /// </summary>
        private void K3BatchSaveData(TranReadEntity tranReadData, object toIntf)
        {
            FieldMapEntity[] fieldMaps = new FieldMapEntity[] { };
            if (taskEntity.field_map != null)
                fieldMaps = taskEntity.field_map.Where(r => r.is_enabled == StrRes.s_is_enabled).ToArray();

            DataTable dtTmp = tranReadData.ResultTable;

            List<IGrouping<string, DataRow>> listGrouped = dtTmp.Rows.Cast<DataRow>().GroupBy(dr => dr[PkField].ToString()).ToList();
            logRun.Add(string.Format("按主键分成{0}组", listGrouped.Count), null);
            int iIndex = 0;
            foreach (IGrouping<string, DataRow> drGrouped in listGrouped)
            {
                iIndex++;
                DataTable dtPart = dtTmp.Clone();
                foreach (DataRow dr in drGrouped)
                    dtPart.ImportRow(dr);
                TranReadEntity tranDataPart = (TranReadEntity)tranReadData.Clone();
                tranDataPart.ResultTable = dtPart;
                K3SaveDataOnce(iIndex, tranDataPart, toIntf, fieldMaps);
            }


        }

        /// <summary>
        /// Saves one key group and records it. Success adds to the run's size and row counts;
        /// failure logs the first error the target returned and sets the run code to error. One
        /// history entry is built from the group's first row, with the returned Id and Number on
        /// success, then stored, the mark possibly moved, and the result written back. Exceptions
        /// are not caught here and end the run in DoSyncData.
        /// </summary>
        private void K3SaveDataOnce(int iIndex, TranReadEntity tranReadData, object toIntf, FieldMapEntity[] fieldMaps)
        {
            if (!CheckBeforeSave(tranReadData)) return;
            LogEntity logEntity = ((ISaveJsonData)toIntf).SaveJsonData(tranReadData, xdsEntity, xformEntity, fieldMaps);
            // Unlike the chunk path, counts are added up across groups here.
            if (logEntity.IsSuccessful)
            {
                logRun.DataSize += System.Text.Encoding.Default.GetBytes(tranReadData.JsonData).Length;
                logRun.RowsCount += tranReadData.Count;
                logRun.IsWebLog = true;
                logRun.Add(string.Format("第{0}次 同步数据 成功", iIndex), null);
            }
            else
            {
                if (IsAlleTra)
                {
                    if (logEntity.ResultObject != null)
                    {
                        SaveAuditResult saveResult = JsonHelper.DeserializeJsonToObject<SaveAuditResult>((string)logEntity.ResultObject);
                        if (saveResult != null)
                        {
                            // Only the first error of the response is reported.
                            ErrorEntity err = saveResult.Result.ResponseStatus.Errors[0];
                            string strMessage = err.Message.Replace("\\\\r\\\\n", "");
                            logRun.Add(string.Format("第{0}次 同步数据 失败。{1} {2}", iIndex, err.FieldName, strMessage), logEntity.Exception);
                        }
                    }
                    else
                    {
                        logRun.Add(string.Format("第{0}次 同步数据 无返回结果。", iIndex), logEntity.Exception);
                    }
                }
                else
                {
                    logRun.Add(string.Format("第{0}次 同步数据 {1}", iIndex, logEntity.Msg), logEntity.Exception);
                }
                logRun.Code = StrRes.s_error;

            }

            string strRemark = logEntity.Msg;
            if (logEntity.Exception != null)
                strRemark = logEntity.Msg + "\n" + logEntity.Exception.Message;
            if (string.IsNullOrEmpty(PkField)) return;
            if (logEntity.IsSuccessful)
                strRemark = "";
            DataTable dtTmp = tranReadData.ResultTable;
            DataRow drTmp = dtTmp.Rows[0];
            // Without UpdField the group's time is the current time.
            DateTime updTime = DateTime.Now;
            if (!string.IsNullOrEmpty(UpdField))
            {
                updTime = Convert.ToDateTime(drTmp[UpdField]);
            }
            string pkId = drTmp[PkField].ToString();
            string crtTime = DateTime.Now.ToString(StrRes.s_time_format);
            string updTimeStr = updTime.ToString(StrRes.s_time_format);
            // Always an Add: in cloud mode SaveHisData deletes the key first, so this entry
            // replaces any older one for that key.
            HisEntity hisEntity = new HisEntity() { crt_time = crtTime, is_logged = StrRes.s_error, is_successed = logEntity.IsSuccessful ? StrRes.s_ok : StrRes.s_error, pk_id = pkId, remark = strRemark, sql_action = SqlAction.Add, upd_time = updTimeStr };
            if(logEntity.IsSuccessful && IsAlleTra)
            {
                SaveAuditResult saveResult = JsonHelper.DeserializeJsonToObject<SaveAuditResult>((string)logEntity.ResultObject);                                        
                if (saveResult != null)
                {
                    // The first success entity's Id goes into remark and its Number into
                    // return_id; WriteBackLog shows both in its message.
                    SuccessEntity success = saveResult.Result.ResponseStatus.SuccessEntitys[0];
                    hisEntity.remark = success.Id.ToString(); hisEntity.return_id = success.Number;
                }
             }
           

            // This delta marks same-time as ok and carries this group's update time. A successful
            // group therefore moves the stored mark to its own time, not to the batch maximum,
            // unless a group of this run has failed: then the mark stays before that group.
            LocalHisData localHisData = new LocalHisData() { is_same_time = StrRes.s_ok, last_upd_time = updTime };
            localHisData.listHisData.Add(hisEntity);

            SaveHisData(localHisData);
            blChunkFailed |= !logEntity.IsSuccessful;
            if (!blChunkFailed)
                UpdateLastUpdTime(localHisData, pkId);
            // The flag is lowered in finally, so it does not stay set on the group's entity if the
            // write-back throws.
            try
            {
                tranReadData.DeleteBeforeSave = true;
                WriteBackLog(iIndex, tranReadData, localHisData, strRemark);
            }
            finally
            {
                tranReadData.DeleteBeforeSave = false;
            }
        }

    }

}
