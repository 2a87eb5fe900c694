using cyraRo.BO.Pub;
using cyraRo.Res;
using Newtonsoft.Json;

namespace cyraRo.BO.Web
{
    /// <summary>
    /// 数据源：一个系统的一个连接（服务器、端口、账号、数据库），云端保存，密码只存本地
    /// </summary>
    public class WebDsDataEntity
    {
        /// <summary>
        /// _id is the serialized key; ds_id only renames it and is ignored by JSON, so the id is
        /// written once.
        /// </summary>
        public string _id { get; set; }

        /// <summary>The same id as _id.</summary>
        [JsonIgnore]
        public string ds_id { get => _id; set => _id = value; }

        public string ds_name { get; set; }
        public string ds_class { get; set; }
        public string sys_id { get; set; }
        public string sys_type_no { get; set; }
        public string sys_type_name { get; set; }
        public string sys_full_name { get; set; }
        public string sys_class { get; set; }
        public string sys_host { get; set; }
        public string sys_port { get; set; }
        public string sys_user_no { get; set; }
        public string sys_user_pswd { get; set; }
        public string sys_db_name { get; set; }
        public string user_id { get; set; }

        /// <summary>Set for a run: the interface, batch sizes and the enabled field names of the map.</summary>
        public string IntfID { get; set; }
        /// <summary>
        /// per_read becomes the Top count of each SQL Server read; 0 reads no rows.
        /// </summary>
        public int per_read { get; set; }
        public int per_save { get; set; }
        public bool is_same_time { get; set; }
        public string from_field_names { get; set; }
        public string to_field_names { get; set; }

        [JsonIgnore]
        public string ds_full_name => sys_full_name + "-" + ds_name;

        /// <summary>
        /// A null ds_class is passed on as an empty string.
        /// </summary>
        [JsonIgnore]
        public DBTypeEnum DbType => DbTypeMgr.GetDbType(ds_class ?? string.Empty);

        /// <summary>
        /// The connection string of the data source's database kind; an empty port is left out.
        /// </summary>
        [JsonIgnore]
        public string ConnectionString
        {
            get
            {
                // A null or empty port is left out; otherwise each kind places it in its own way,
                // e.g. host "h" and port "1433" give "Data Source=h,1433" for SQL Server and "Data
                // Source=h:1433/db" for Oracle.
                bool hasPort = !string.IsNullOrEmpty(sys_port);
                switch (DbType)
                {
                    case DBTypeEnum.MS_Sql_Server:
                        return "Data Source=" + sys_host + (hasPort ? "," + sys_port : "") + ";Initial Catalog=" + sys_db_name + ";User ID=" + sys_user_no + ";Password=" + sys_user_pswd;
                    case DBTypeEnum.MySQL:
                        return "Server=" + sys_host + (hasPort ? ";Port=" + sys_port : "") + ";Database=" + sys_db_name + ";Uid=" + sys_user_no + ";Pwd=" + sys_user_pswd + ";CharSet=utf8";
                    case DBTypeEnum.PostgreSQL:
                        return "Host=" + sys_host + (hasPort ? ";Port=" + sys_port : "") + ";Database=" + sys_db_name + ";Username=" + sys_user_no + ";Password=" + sys_user_pswd;
                    case DBTypeEnum.Oracle:
                        return "Data Source=" + sys_host + (hasPort ? ":" + sys_port : "") + "/" + sys_db_name + ";User Id=" + sys_user_no + ";Password=" + sys_user_pswd;
                    // Any other kind yields an empty string.
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
