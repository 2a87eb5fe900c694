/*
 * Payment channels; WeiXin is zero, the default for an unset value.
 */
namespace cyraRo.Res
{
    public enum PayTypeEnum
    {
        WeiXin,
        AliPay
    }
}
