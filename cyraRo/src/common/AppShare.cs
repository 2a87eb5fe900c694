/*
 * AppShare holds state for the whole process: three log buffers, the SQLite config database and
 * cached DataTables read from it. Info fans a log entry into up to three buffers, and separate
 * consumers drain them with GetTxtLog, GetWebLog and GetMemDbLog. The first read of DbCfg runs
 * CreateConfigDb, which moves a legacy file into place, then creates or extends the schema and
 * patches fields. Every Pdt* table, ReadNetPort and SaveNetPort go through DbCfg, so they all
 * share that one helper. Code that wants the shared object uses Instance, while NewInstance builds
 * a separate one on each read.
 */
using cyraRo.DB;
using cyraRo.Helper;
using cyraRo.Log;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;

namespace cyraRo.common
{
    /// <summary>
    /// App共享数据类
    /// </summary>
    public class AppShare
    {

       /// <summary>
       /// App对象静态实例
       /// </summary>
       public static AppShare AppInst;

        /// <summary>
        /// App对象的保存变量
        /// </summary>
        private static AppShare _instance;

        /// <summary>
        /// AppShare的对象实例
        /// </summary>
        public static AppShare Instance
        {
            get
            {
                // The first read creates the shared object, and later reads return that same
                // object. NewInstance itself returns a fresh AppShare on every access.
                if (_instance == null) _instance = NewInstance;
                return _instance;
            }
        }

        /// <summary>
        /// New AppShare对象
        /// </summary>
        public static AppShare NewInstance => new AppShare();

        /// <summary>
        /// Log队列
        /// </summary>
        private ConcurrentQueue<LogEntity> TxtLogQue = new ConcurrentQueue<LogEntity>();

        /// <summary>
        /// Log队列
        /// </summary>
        private ConcurrentQueue<LogEntity> WebLogQue = new ConcurrentQueue<LogEntity>();

        /// <summary>
        /// Log栈
        /// </summary>
        private ConcurrentStack<LogEntity> MemLogStack = new ConcurrentStack<LogEntity>();

        /// <summary>
        /// Txt上还有需要写的记录
        /// </summary>
        public bool HasTxtLog => !TxtLogQue.IsEmpty;

        /// <summary>
        /// 内存表上还有需要写的记录
        /// </summary>
        public bool HasMemLog => !MemLogStack.IsEmpty;

        /// <summary>
        /// 内存表上还有需要写的记录数
        /// </summary>
        public int MemLogCount => MemLogStack.Count;

        /// <summary>
        /// Web表上还有需要写的记录
        /// </summary>
        public bool HasWebLog => !WebLogQue.IsEmpty;

        /// <summary>
        /// 往日志中写入记录
        /// </summary>
        /// <param name="logEntity"></param>
        public void Info(LogEntity logEntity)
        {
            // Every entry goes to the text queue. The memory stack and web queue get it only when
            // its flags are set, so one entity object can sit in all three buffers at once.
            TxtLogQue.Enqueue(logEntity);
            // This is a stack, so GetMemDbLog hands back the newest entry first, unlike the two
            // queues.
            if (logEntity.IsMemDbLog) MemLogStack.Push(logEntity);
            if (logEntity.IsWebLog) WebLogQue.Enqueue(logEntity);
        }

        /// <summary>
        /// 获取一条Txt日志
        /// </summary>
        /// <returns></returns>
        public LogEntity GetTxtLog()
        {
            // Returns null when the queue is empty. TryDequeue also leaves the out value null if
            // another consumer takes the last item between the check and the dequeue.
            if (TxtLogQue.IsEmpty) return null;
            TxtLogQue.TryDequeue(out LogEntity logEntity);
            return logEntity;
        }

        /// <summary>
        /// 获取一条Web日志
        /// </summary>
        /// <returns></returns>
        public LogEntity GetWebLog()
        {
            // Returns null when the web queue is empty, the same way GetTxtLog does.
            if (WebLogQue.IsEmpty) return null;
            WebLogQue.TryDequeue(out LogEntity logEntity);
            return logEntity;
        }

        /// <summary>
        /// 获取一条Mem日志
        /// </summary>
        /// <returns></returns>
        public LogEntity GetMemDbLog()
        {
            // Pops the most recently pushed entry, or returns null when the stack is empty.
            if (MemLogStack.IsEmpty) return null;
            MemLogStack.TryPop(out LogEntity logEntity);
            return logEntity;
        }

        /// <summary>
        /// 清空内存表
        /// </summary>
        public void ClearMemLog()
        {
            // The stack is emptied in place.
            MemLogStack.Clear();
        }

        /// <summary>
        /// 清空Web日志队列
        /// </summary>
        public void ClearWebLog()
        {
            // The text and web queues are not emptied in place. The field is pointed at a new
            // empty queue, and anything left in the old one is dropped with it.
            WebLogQue = new ConcurrentQueue<LogEntity>();
        }

        /// <summary>
        /// 清空Txt日志队列
        /// </summary>
        public void ClearTxtLog()
        {
            TxtLogQue = new ConcurrentQueue<LogEntity>();
        }

        /// <summary>
        /// Config数据库
        /// </summary>
        private SQLiteHelper _dbCfg;

        /// <summary>
        /// Config数据库
        /// </summary>
        public SQLiteHelper DbCfg
        {
            // The first read opens or creates the database through CreateConfigDb. Setting null
            // makes the next read run CreateConfigDb again.
            get
            { return _dbCfg ?? (_dbCfg = CreateConfigDb()); }
            set => _dbCfg = value;
        }

        /// <summary>
        /// 创建Config数据库
        /// </summary>
        /// <returns></returns>
        public SQLiteHelper CreateConfigDb()
        {
            ///说明Config数据库已经打开，直接返回
            if (_dbCfg != null) return _dbCfg;

            // A file named "pridaza." plus a suffix (for example pridaza.db) in the base directory
            // is moved to the config path while that path holds no file yet (MoveTo would throw).
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            // The config file lives under DirHelper.CurPath, while legacy files are looked for in
            // the application base directory.
            string configDbFile = Path.Combine(DirHelper.CurPath, Res.StrRes.cs_db_config);

            string[] legacyExts = {"db","dat"};
            // The "db" file is tried before "dat". Once pridaza.db has been moved, the config file
            // exists, so pridaza.dat is skipped and stays where it is.
            foreach (string s in legacyExts)
            {
                var legacyFileName = @"pridaza." + s;
                var sourceFileName = Path.Combine(baseDir, legacyFileName);
                if (!File.Exists(sourceFileName) || File.Exists(configDbFile))
                {
                    continue;
                }

                var fileInfo = new FileInfo(sourceFileName);
                fileInfo.MoveTo(configDbFile);
            }
            // This is checked before the helper is built, so it shows whether a file was there
            // beforehand. A legacy file just moved counts as existing.
            bool bIsExists = File.Exists(configDbFile);

            _dbCfg = new SQLiteHelper(configDbFile);
            // An existing file gets each of the three tables passed to AddTable with its create
            // statement. A new file gets its schema from InitConfigDb instead.
            if (bIsExists)
            {
                var dic = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"t_task_zt", "create table t_task_zt(task_id text primary key, user_id text,zt_code text, upd_time text); " },
                    {"t_user", "create table t_user(user_id text primary key, user_pswd text,upd_time text); " },
                    {"t_cfg", "create table t_cfg(user_id text primary key, cfg_id text,cfg_json text, upd_time text); " }
                };

                foreach (var pair in dic)
                    _dbCfg.AddTable(pair.Key, pair.Value);
            }
            else
                _dbCfg.InitConfigDb();

            // Each entry is "table,field,type". For example, "t_run_result,is_used,integer"
            // becomes table t_run_result, field is_used, type integer.
            string[] arrPatch = new string[]{
                "t_task,logds_json,text",
                "t_run_result,is_used,integer"
            };
            // These patches run every time CreateConfigDb builds a helper, for new and existing
            // files alike.
            foreach (string s in arrPatch)
            {
                string[] arrValue = s.Split(',');
                var tabName = arrValue[0];
                var fieldName = arrValue[1];
                var fieldType = arrValue[2];
                _dbCfg.PatchField(tabName, fieldName, fieldType);
            }
            return _dbCfg;
        }

        /// <summary>
        /// 数据源数据表
        /// </summary>
        private DataTable _pdtDs;

        /// <summary>
        /// 任务调度数据表
        /// </summary>
        private DataTable _pdtTask;

        /// <summary>
        /// 数据源数据表
        /// </summary>
        public DataTable PdtDs
        {
            get
            {
                // The table is read once and then cached. Changes made to the database by other
                // means are not seen until the property is set to null and read again.
                if (_pdtDs != null) return _pdtDs;
                var cmdText = @"select * from " + Res.StrRes.cst_ds;
                _pdtDs = DbCfg.GetTableData(cmdText);
                return _pdtDs;
            }
            set => _pdtDs = value;
        }

        /// <summary>
        /// 任务调度数据表
        /// </summary>
        public DataTable PdtTask
        {
            get
            {
                // Cached the same way as PdtDs, from the task table.
                if (_pdtTask != null) return _pdtTask;
                var cmdText = @"select * from " + Res.StrRes.cst_task;
                _pdtTask = DbCfg.GetTableData(cmdText);
                return _pdtTask;
            }
            set => _pdtTask = value;
        }

        /// <summary>
        /// 任务指令数据表
        /// </summary>
        private DataTable _pdtTaskZt;

        /// <summary>
        /// 任务指令数据表
        /// </summary>
        public DataTable PdtTaskZt
        {
            get
            {
                // Cached the same way as PdtDs, from the task instruction table.
                if (_pdtTaskZt != null) return _pdtTaskZt;
                var cmdText = @"select * from " + Res.StrRes.cst_task_zt;
                _pdtTaskZt = DbCfg.GetTableData(cmdText);
                return _pdtTaskZt;
            }
            set => _pdtTaskZt = value;
        }

        /// <summary>
        /// 心跳数据表
        /// </summary>
        private DataTable _pdtHeartBeat;

        /// <summary>
        /// 心跳数据表
        /// </summary>
        public DataTable PdtHeartBeat
        {
            get
            {
                // Cached the same way as PdtDs, from the heartbeat table.
                if (_pdtHeartBeat != null) return _pdtHeartBeat;
                var cmdText = @"select * from " + Res.StrRes.cst_heart_beat;
                _pdtHeartBeat = DbCfg.GetTableData(cmdText);
                return _pdtHeartBeat;
            }
            set => _pdtHeartBeat = value;
        }

        /// <summary>
        /// 任务运行结果数据表
        /// </summary>
        private DataTable _pdtRunResult;

        /// <summary>
        /// 任务运行结果数据表
        /// </summary>
        public DataTable PdtRunResult
        {
            get
            {
                // Cached the same way as PdtDs, from the run result table.
                if (_pdtRunResult != null) return _pdtRunResult;
                var cmdText = @"select * from " + Res.StrRes.cst_run_result;
                _pdtRunResult = DbCfg.GetTableData(cmdText);
                return _pdtRunResult;
            }
            set => _pdtRunResult = value;
        }

        /// <summary>
        /// 读取网络端口
        /// </summary>
        /// <param name="strUserId"></param>
        /// <returns></returns>
        public AppConfig ReadNetPort(string strUserId)
        {
            // Stays null when no row matches, when the JSON is empty, or when the JSON fails to
            // deserialize.
            AppConfig appConfig = null;
            // Single quotes are doubled, so a user id of o'b becomes 'o''b' in the SQL. A null
            // user id yields user_id='', because the null-conditional gives null and concatenation
            // treats it as empty.
            var strSql = "select * from " + Res.StrRes.cst_cfg + " where user_id='" + strUserId?.Replace("'", "''") + "' and cfg_id='" + Res.StrRes.s_app_config + "'";
            var pdt = DbCfg.GetTableData(strSql);

            if (pdt.Rows.Count > 0)
            {
                // Only the first matching row is read.
                var dr = pdt.Rows[0];
                var strJson = dr[Res.StrRes.csf_cfg_json].ToString();
                if (!string.IsNullOrEmpty(strJson))
                {
                    try
                    {
                        // A deserialize exception is swallowed, and the method returns null as if
                        // nothing were stored.
                        appConfig = strJson.DeserializeJsonToObject<AppConfig>();
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }

            return appConfig;
        }

        /// <summary>
        /// 保存网络端口
        /// </summary>
        /// <param name="strUserId"></param>
        /// <param name="strIp"></param>
        /// <param name="strPort"></param>
        /// <returns></returns>
        public bool SaveNetPort(string strUserId, string strIp, string strPort)
        {
            // This is the same query as ReadNetPort, so saving and reading work on the same row.
            var strSql = "select * from " + Res.StrRes.cst_cfg + " where user_id='" + strUserId?.Replace("'", "''") + "' and cfg_id='" + Res.StrRes.s_app_config + "'";
            var pdt = DbCfg.GetTableData(strSql);

            // The initializer overwrites the default port set by the AppConfig constructor.
            var appConfig = new AppConfig
            {
                net_ip = strIp,
                net_port = strPort
            };

            var strJson = appConfig.SerializeObject();

            // An existing row has its JSON and time overwritten. Otherwise a new row is added with
            // the user id and the app config id.
            if (pdt.Rows.Count > 0)
            {
                var dr = pdt.Rows[0];
                dr[Res.StrRes.csf_cfg_json] = strJson;
                dr[Res.StrRes.csf_upd_time] = DateTime.Now.ToString(Res.StrRes.s_time_format);
            }
            else
            {
                var dr = pdt.NewRow();
                dr[Res.StrRes.csf_user_id] = strUserId;
                dr[Res.StrRes.csf_cfg_id] = Res.StrRes.s_app_config;
                dr[Res.StrRes.csf_cfg_json] = strJson;
                dr[Res.StrRes.csf_upd_time] = DateTime.Now.ToString(Res.StrRes.s_time_format);
                pdt.Rows.Add(dr);
            }
            // The changes to pdt are written back through the helper. True is returned whenever
            // Update returns without throwing.
            DbCfg.Update(pdt);
            return true;
        }
    }
}
