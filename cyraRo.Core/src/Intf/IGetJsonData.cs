using cyraRo.BO.Pub;
using cyraRo.BO.Web;

namespace cyraRo.Intf
{
    /// <summary>
    /// 访问不同数据源的数据接口
    /// </summary>
    public interface IGetJsonData
    {
        /// <summary>
        /// 从数据源获取数据
        /// </summary>
        /// <param name="webDsDataEntity">数据源定义实体</param>
        /// <param name="formEntity">表定义实体</param>
        /// <returns></returns>
        TranReadEntity GetJsonData(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity);
    }
}
