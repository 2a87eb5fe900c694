/*
 * Routes reads, saves and connection tests for a data source to a helper for its database type,
 * chosen by DbType: SQL Server, Oracle, PostgreSQL or MySQL. Reads and saves go through two
 * separate sets of helpers. Each helper is created on first use and then kept for the life of the
 * factory, so the read side and the save side never share a helper object. Any other DbType gives
 * back an error result instead of throwing. TestConnection skips the helpers and opens a plain
 * provider connection directly.
 */
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Intf;
using cyraRo.Log;
using cyraRo.Res;
using System;
using System.Data.Common;

namespace cyraRo.DB
{
    /// <summary>
    /// 这个工厂类有两个用途
    /// 1、从数据源表中读取数据，构成json并返回
    /// 2、将程序提交的json数据保存到数据源表。
    /// 说明：
    /// 1、数据读写需要维护两个数据库连接实例，读库、写库
    /// 2、读写采用同样的数据库类型
    /// 3、对于webDS，读写都是一个接口研发的，采用同样的数据库类型，用一个实例
    /// 4、对于dataDS，读写可能是两个接口研发的，用不同数据库类型的实例，需要维护两个实例
    /// 某接口需要采集十个模块的数据，假设分别使用5个数据源
    /// 1、使用全量SQL读取十个模块的逐条数据，套封装json结构，保存到各自数据源，5个连接
    /// 2、至少连接10原数据，添加给每一个当前增量模块（连接实例已经存在）
    /// 至少连接10个目标数据源，保存当前增量模块（连接实例已经存在）
    /// </summary>
    public class AxDbFactory : IGetJsonData, ISaveJsonData, ITestSysConfig
    {
        /// <summary>
        /// Helpers used only by GetJsonData; each one stays null until a source of its type is
        /// first read.
        /// </summary>
        private MsSqlHelper _msSqlReadHelper;
        private OracleHelper _oracleReadHelper;
        private PgHelper _pgReadHelper;
        private MySqlHelper _mySqlReadHelper;

        /// <summary>
        /// Helpers used only by SaveJsonData, kept apart from the read set so a save never goes
        /// through the same helper object as a read.
        /// </summary>
        private MsSqlHelper _msSqlSaveHelper;
        private OracleHelper _oracleSaveHelper;
        private PgHelper _pgSaveHelper;
        private MySqlHelper _mySqlSaveHelper;

        /// <summary>
        /// Each access builds a new factory with all eight helper slots empty, so factories
        /// obtained this way share no helpers.
        /// </summary>
        public static AxDbFactory NewInstance
        {
            get
            {
                return new AxDbFactory();
            }
        }

        /// <summary>
        /// Lazy getter: creates the helper on first access and returns that same one afterwards.
        /// Assigning through the setter replaces the cached helper; assigning null makes the next
        /// access create a fresh one.
        /// </summary>
        private MsSqlHelper MsSqlReadHelper { get { if (_msSqlReadHelper == null)  _msSqlReadHelper = new MsSqlHelper(); return _msSqlReadHelper; } set { _msSqlReadHelper = value; } }
        private OracleHelper OracleReadHelper { get { if (_oracleReadHelper == null)  _oracleReadHelper = new OracleHelper(); return _oracleReadHelper; } set { _oracleReadHelper = value; } }
        private PgHelper PgReadHelper { get { if (_pgReadHelper == null)  _pgReadHelper = new PgHelper(); return _pgReadHelper; } set { _pgReadHelper = value; } }
        private MySqlHelper MySqlReadHelper { get { if (_mySqlReadHelper == null)  _mySqlReadHelper = new MySqlHelper(); return _mySqlReadHelper; } set { _mySqlReadHelper = value; } }


        /// <summary>
        /// Same lazy pattern as the read helpers, backed by the save-side fields.
        /// </summary>
        private MsSqlHelper MsSqlSaveHelper { get { if (_msSqlSaveHelper == null)  _msSqlSaveHelper = new MsSqlHelper(); return _msSqlSaveHelper; } set { _msSqlSaveHelper = value; } }
        private OracleHelper OracleSaveHelper { get { if (_oracleSaveHelper == null) _oracleSaveHelper = new OracleHelper(); return _oracleSaveHelper; } set { _oracleSaveHelper = value; } }
        private PgHelper PgSaveHelper { get { if (_pgSaveHelper == null) _pgSaveHelper = new PgHelper(); return _pgSaveHelper; } set { _pgSaveHelper = value; } }
        private MySqlHelper MySqlSaveHelper { get { if (_mySqlSaveHelper == null) _mySqlSaveHelper = new MySqlHelper(); return _mySqlSaveHelper; } set { _mySqlSaveHelper = value; } }

        /// <summary>
        /// Only picks the read helper that matches DbType; that helper builds the TranReadEntity
        /// that is returned.
        /// </summary>
        public TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
        {
            switch (webDsDataEntity.DbType)
            {
                case DBTypeEnum.MS_Sql_Server:
                    return MsSqlReadHelper.GetJsonData(webDsDataEntity, formEntity);
                case DBTypeEnum.Oracle:
                    return OracleReadHelper.GetJsonData(webDsDataEntity, formEntity);
                case DBTypeEnum.PostgreSQL:
                    return PgReadHelper.GetJsonData(webDsDataEntity, formEntity);
                case DBTypeEnum.MySQL:
                    return MySqlReadHelper.GetJsonData(webDsDataEntity, formEntity);
                default:
                    // The message names ds_class, the source's class text, rather than the DbType
                    // value that failed to match.
                    return new TranReadEntity(StrRes.s_error, "针对此数据库类型(" + webDsDataEntity.ds_class + ")的处理方式尚未实现", null);
            }
        }

        /// <summary>
        /// Same dispatch for saving. The case order differs from GetJsonData, but each type still
        /// maps to its own save helper.
        /// </summary>
        public LogEntity SaveJsonData(TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity, FieldMapEntity[] fieldMaps)
        {
            switch (webDsDataEntity.DbType)
            {
                case DBTypeEnum.MS_Sql_Server:
                    return MsSqlSaveHelper.SaveJsonData(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
                case DBTypeEnum.MySQL:
                    return MySqlSaveHelper.SaveJsonData(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
                case DBTypeEnum.PostgreSQL:
                    return PgSaveHelper.SaveJsonData(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
                case DBTypeEnum.Oracle:
                    return OracleSaveHelper.SaveJsonData(saveReadEntity, webDsDataEntity, formEntity, fieldMaps);
                default:
                    // Unsupported types come back as an error LogEntity, so callers must check
                    // CodeNo rather than rely on an exception.
                    return new LogEntity() { CodeNo = StrRes.s_error, Msg = "尚未实现" };
            }
        }

        /// <summary>
        /// Opens a throwaway connection of the provider that matches DbType to check that the
        /// connection string works. No helper is created or used.
        /// </summary>
        public LogEntity TestConnection(WebDsDataEntity webDsDataEntity)
        {
            DbConnection dbConn = null;
            string connStr = webDsDataEntity.ConnectionString;
            switch (webDsDataEntity.DbType)
            {
                case DBTypeEnum.MS_Sql_Server:
                    dbConn = new System.Data.SqlClient.SqlConnection(connStr);
                    break;
                case DBTypeEnum.MySQL:
                    dbConn = new MySql.Data.MySqlClient.MySqlConnection(connStr);
                    break;
                case DBTypeEnum.Oracle:
                    dbConn = new Oracle.ManagedDataAccess.Client.OracleConnection(connStr);
                    break;
                case DBTypeEnum.PostgreSQL:
                    dbConn = new Npgsql.NpgsqlConnection(connStr);
                    break;
            }
            //如果未匹配到，dbConn为空
            if (dbConn==null) return new LogEntity() { CodeNo = StrRes.s_error, Msg = "暂不支持"  };
            // A failed Open, such as a bad string, an unreachable server or rejected credentials,
            // is caught and returned as an error entity that carries the exception.
            try
            {
                dbConn.Open();
                return new LogEntity() { CodeNo = StrRes.s_ok, Msg = "连接成功" };
            }
            catch(Exception ex){
                return new LogEntity() { CodeNo = StrRes.s_error, Msg = "连接失败",Exception=ex };
            }
            finally
            {
                // Runs after either return value has been built, so Close is called whether Open
                // succeeded or threw.
                dbConn.Close();
            }
        }
    }
}
