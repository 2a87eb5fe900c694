/*
 * Pairs a data source id with a user password, both strings.
 */
namespace cyraRo.BO.Local
{
    /// <summary>
    /// 数据源密码对象
    /// </summary>
    public class DataSourcePswdEntity
    {
        public string ds_id { set; get; }
        public string sys_user_pswd { set; get; }
    }
}
