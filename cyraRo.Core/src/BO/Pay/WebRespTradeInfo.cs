/*
 * Holds a trade reply's code, message and success flag, all as strings.
 */
namespace cyraRo.BO.Pay
{
    /// <summary>
    /// 返回的交易信息
    /// </summary>
    public class WebRespTradeInfo
    {
        public string code;
        public string msg;
        public string success;
    }
}
