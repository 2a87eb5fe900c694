/*
 * Keeps process-wide application state: one lazily created App instance holds the login data
 * (token, user, port, IP and login time). Static lists of companies, data sources, systems, forms,
 * tasks, class names and data-source keys sit beside it, and GetFormById searches the form list.
 * BoolFlags records which of those lists have been loaded, and sysFormFlags keeps a flag for each
 * system. AxDataStructure describes a table, its creation SQL, its rows and an optional detail
 * table chained below it. EnumHelper turns several enums into display labels.
 */
using cyraRo.BO.Local;
using cyraRo.BO.Web;
using cyraRo.Misc;
using cyraRo.Res;
using cyraRo.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Drawing;

namespace cyraRo.Intf
{
    /// <summary>
    /// 当前应用数据
    /// </summary>
    public class App
    {
        //设置窗体，页面，模板窗页的透明色
        public static readonly Color TabPageBackColor = Color.Transparent;
        //单件实例
        private static App _app;
        /// <summary>
        /// Static, so the whole process shares one flag table; see SysFormFlags for how an unknown
        /// id reads as false.
        /// </summary>
        public static SysFormFlags sysFormFlags = new SysFormFlags();

        private string access_Token;//验证访问码
        private cyraRo.Misc.UserEntity user;

        //用户的公司列表对应信息
        public static WebCorpListEntity WebCorpList = new WebCorpListEntity();
        //用户的数据源列表对应信息
        public static WebDsListEntity WebDataSourceList = new WebDsListEntity();
        //用户的系统列表
        public static WebSystemListEntity WebSystemList = new WebSystemListEntity();
        //用户的表单列表
        public static WebFormListEntity WebFormList = new WebFormListEntity();
        //用户的接口任务列表
        public static WebTaskListEntity WebTaskList = new WebTaskListEntity();
        //系统分类列表
        public static WebNameListEntity WebSystemClassList = new WebNameListEntity();
        //数据类型列表
        public static WebNameListEntity WebDsClassList = new WebNameListEntity();
        //数据源密钥列表
        public static ObservableCollection<DataSourcePswdEntity>
            DataSourcePswdList = new ObservableCollection<DataSourcePswdEntity>();

        public string StartType = string.Empty;

        /// <summary>
        /// Returns the first entry in WebFormList.data whose _id equals formId, so with duplicate
        /// ids the earliest in list order wins; returns null when nothing matches.
        /// </summary>
        public static WebFormDataEntity GetFormById(string formId)
        {
            return (from r in App.WebFormList.data where r._id == formId select r).
                FirstOrDefault();
        }

        /// <summary>
        /// 获取当前应用实例  单件模式
        /// </summary>
        public static App Instance
        {
            // Creates the instance on first read and returns that same object afterwards; the
            // private constructor leaves this as the only way to get an App.
            get
            {
                if (_app == null)
                    _app = new App();
                return _app;
            }
        }

        /// <summary>
        /// 登录成功后获取的Token码，用于和服务器进行交互
        /// </summary>
        public string Access_Token
        {
            get { return access_Token; }
            set { access_Token = value; }
        }


        /// <summary>
        /// 发件模块的服务端口
        /// </summary>
        private string netPort = StrRes.s_net_port;
        public string NetPort
        {
            get { return netPort; }
            // A null or empty value resets the port to the StrRes.s_net_port default instead of
            // being kept; any other value replaces the current port.
            set
            {
                if (netPort != null)
                {
                    if (netPort != value)
                        netPort = value;
                }
                if (string.IsNullOrEmpty(netPort))
                    netPort = StrRes.s_net_port;
            }
        }

        /// <summary>
        /// 服务本机IP
        /// </summary>
        public string NetIp { get; set; }

        /// <summary>
        /// 登录时的信息
        /// </summary>
        public string UserId { get; set; }
        public string UserNo { get; set; }
        public string UserPswd { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        public DateTime LoginTime { get; set; }



        /// <summary>
        /// 当前用户的相关联信息，系统设置，语言，主题等
        /// </summary>
        public UserEntity User
        {
            // Never returns null: a missing user, including one cleared through the setter, is
            // replaced by a new empty UserEntity on the next read.
            get
            {
                if (user == null)
                    user = new UserEntity();
                return user;
            }
            set
            {
                user = value;
            }
        }

        private App()//保护构造函数
        {
        }
    }

    /// <summary>
    /// 数据源中的表创建关系
    /// </summary>
    public class AxDataStructure
    {
        //当前表
        public string TableName { get; set; }
        //当前创建SQL
        public string TableSql { get; set; }

        /// <summary>
        /// The detail table can have its own ChildData, so a chain of any depth can hang below one
        /// master table.
        /// </summary>
        private AxDataStructure _childData;//明细表
        public AxDataStructure ChildData
        {
            get { return _childData; }
            set { _childData = value; }
        }
        /// <summary>
        /// Builds debug text: a header line with the name, the SQL and whether a child exists, then
        /// every column value of every row on its own line (keys are left out), then the child's
        /// text. Example: table A with one row {id:1, name:x} and no child gives the header line
        /// followed by lines "1" and "x".
        /// </summary>
        public override string ToString()
        {
            var hasChild = _childData == null ? "false" : "true";
            var strInfo = "\ntable:" + this.TableName + " sql:" + this.TableSql + " hasChild:" + hasChild;
            StringBuilder sbText = new StringBuilder();
            sbText.Append(strInfo);
            foreach (var dataRow in this.master_data)
            {
                foreach (var columnValue in dataRow)
                {
                    sbText.Append("\n");
                    sbText.Append(columnValue.Value);
                }
            }
            // Append(object) calls the child's ToString, which recurses down the chain.
            if (_childData != null)
                sbText.Append(_childData);
            return sbText.ToString();
        }

    /// <summary>
    /// Each dictionary is one row, mapping column name to value.
    /// </summary>
    public ObservableCollection<IDictionary<string, string>>
            master_data = new ObservableCollection<IDictionary
            <string, string>>();
        public AxDataStructure()
        {

        }
    }

    /// <summary>
    /// Static flags that stay false until set and are shared by the whole process.
    /// </summary>
    public class BoolFlags
    {
        public static bool IsCorpLoaded { get; set; }
        public static bool IsTaskLoaded { get; set; }
        public static bool IsWebDataSourceLoaded { get; set; }
        public static bool IsWebDataSourceBuilded { get; set; }
        public static bool IsWebSystemLoaded { get; set; }
        public static bool IsSystemClassLoaded { get; set; }
        public static bool IsDataSourceClassLoaded { get; set; }
        public static bool IsFormLoaded { get; set; }
        public static bool IsMemDsTableLoaded { get; set; }
        public static bool IsDataSourcePswdLoaded { get; set; }
        public static bool IsLogTreeLoaded { get; set; }
    }


    public class EnumHelper
    {
        /// <summary>
        /// 通过任务枚举获取信息描述
        /// </summary>
        /// <param name="enumObj">枚举值</param>
        /// <returns>字符串描述信息</returns>
        public static string GetDataActionDesc(object enumObj)
        {
            // Picks the branch by the runtime enum type; null or any other type gets the
            // unknown-type label. Unlisted values fall to a default: empty text for
            // DataActionEnum, the WeChat label for PayTypeEnum, the stop label for RunTaskTypeEnum
            // and the runtime label for LogTypeEnum.
            if (enumObj is DataActionEnum)
            {
                var dataAction = (DataActionEnum)enumObj;
                switch (dataAction)
                {
                    case DataActionEnum.Add: return "新增";
                    case DataActionEnum.CopyAs: return "复制为";
                    case DataActionEnum.Edit: return "修改";
                    default: return "";
                }
            }
            else if (enumObj is PayTypeEnum)
            {
                var payType = (PayTypeEnum)enumObj;
                switch (payType)
                {
                    case PayTypeEnum.AliPay: return "支付宝";
                    default: return "微信";
                }
            }
            else if (enumObj is RunTaskTypeEnum)
            {
                var runTaskType = (RunTaskTypeEnum)enumObj;
                switch (runTaskType)
                {
                    case RunTaskTypeEnum.Run: return "运行";
                    case RunTaskTypeEnum.Pause: return "暂停";
                    default: return "停止";
                }
            }
            else if (enumObj is LogTypeEnum)
            {
                var logType = (LogTypeEnum)enumObj;
                switch (logType)
                {
                    case LogTypeEnum.LogResult: return "结果";
                    default: return "运行时";
                }
            }
            else return "未知枚举类型";
        }
    }
}
