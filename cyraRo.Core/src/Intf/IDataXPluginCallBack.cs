/*
 * Declares Init, which receives a data source entity and a form entity.
 */
using cyraRo.BO.Web;

namespace cyraRo.Intf
{
    /// <summary>
    /// 专用于组装DataX数据回调接口
    /// </summary>
    public interface IDataXPluginCallBack
    {
        void Init(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity);
    }
}
