/*
 * IDataXPluginCallBack implementation whose Init ignores both arguments and does nothing.
 */
using cyraRo.BO.Web;

namespace cyraRo.Intf
{
    public class TestCallBack : IDataXPluginCallBack
    {
        public void Init(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
        {
        }
    }
}
