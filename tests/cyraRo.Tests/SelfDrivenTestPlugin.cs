using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.DB;
using cyraRo.Intf;
using cyraRo.Log;

namespace cyraRo.Plugins
{
    /// <summary>
    /// A plug-in that drives its run itself, as the worker lets plug-ins do: it beats, reads the
    /// source form's rows, hands them to the worker to save, and logs what it did.
    /// </summary>
    public class SelfDrivenTestPlugin : IDataXPluginCallBack, ILogCallback, IHeartBeatCallBack, ITranReadEntityCallBack
    {
        private LogCallback log;
        private HeartBeatCallBack beat;
        private TranReadEntityCallBack save;

        public void SetLogCallback(LogCallback logCallBack) => log = logCallBack;

        public void SetHeartBeatCallBack(HeartBeatCallBack heartBeatCallBack) => beat = heartBeatCallBack;

        public void SetTranReadEntityCallBack(TranReadEntityCallBack tranReadEntityCallBack) => save = tranReadEntityCallBack;

        public void Init(WebDsDataEntity webDsDataEntity, WebFormDataEntity formEntity)
        {
            beat();
            TranReadEntity read = AxDbFactory.NewInstance.GetJsonData(webDsDataEntity, formEntity);
            log(new LogEntity { CodeNo = save(read) ? "0" : "1", Msg = "self-driven " + read.Count });
        }
    }
}
