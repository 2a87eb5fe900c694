/*
 * Lets an implementer be handed a LogCallback, which takes one LogEntity and returns nothing.
 */
using cyraRo.Log;

namespace cyraRo.Intf
{
    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILogCallback
    {
        void SetLogCallback(LogCallback logCallBack);
    }

    public delegate void LogCallback(LogEntity logEntity);
}
