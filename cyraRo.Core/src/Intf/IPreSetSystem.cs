/*
 * Declares two contracts: ISaveJsonData writes a TranReadEntity using data source, form and
 * field-map definitions, and ITestSysConfig tests a data source connection; both report their
 * outcome through a LogEntity.
 */
using cyraRo.BO.Web;
using cyraRo.Log;

namespace cyraRo.Intf
{
    /// <summary>
    /// 保存数据接口
    /// </summary>
    public interface ISaveJsonData
    {
        LogEntity SaveJsonData(BO.Pub.TranReadEntity saveReadEntity, WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity,
            BO.Pub.FieldMapEntity[] fieldMaps);

    }

    /// <summary>
    /// 测试连接数据源接口
    /// </summary>
    public interface ITestSysConfig
    {
        LogEntity TestConnection(WebDsDataEntity systemItem);
    }
}
