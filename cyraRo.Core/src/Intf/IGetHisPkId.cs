/*
 * Declares a method that turns read data and a form definition into LocalHisData.
 */
using cyraRo.BO.Local;
using cyraRo.BO.Pub;
using cyraRo.BO.Web;

namespace cyraRo.Intf
{
    /// <summary>
    /// 返回历史记录主键值 用于感知远端数据
    /// </summary>
    public interface IGetHisPkId
    {
        LocalHisData GetPkHisId(TranReadEntity sourceData, WebFormDataEntity sourceForm);
    }
}
