/*
 * Lets an implementer be handed a TranReadEntityCallBack, a delegate taking one TranReadEntity and
 * returning a bool.
 */
using cyraRo.BO.Pub;

namespace cyraRo.Intf
{
    /// <summary>
    /// 正常初始化后显示出来可以执行操作 只含获取数据和状态
    /// </summary>
    public interface ITranReadEntityCallBack
    {
        void SetTranReadEntityCallBack(TranReadEntityCallBack tranReadEntityCallBack);
    }

    public delegate bool TranReadEntityCallBack(TranReadEntity tranReadEntity);
}
