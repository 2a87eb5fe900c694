/*
 * Lets an implementer be handed a parameterless, void HeartBeatCallBack delegate.
 */
namespace cyraRo.Intf
{
    /// <summary>
    /// 心跳接口
    /// </summary>
    public interface IHeartBeatCallBack
    {
        void SetHeartBeatCallBack(HeartBeatCallBack heartBeatCallBack);
    }

    public delegate void HeartBeatCallBack();
}
