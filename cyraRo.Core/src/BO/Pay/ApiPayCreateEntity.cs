/*
 * Holds a pay-order API reply: code, message and order data; ReturnResult joins code and msg.
 */
namespace cyraRo.BO.Pay
{
    /// <summary>
    /// 客户端请求API后返回的支付订单对象
    /// </summary>
    public class ApiPayCreateEntity
    {
        public string code;
        public string msg;
        public ApiPayCreateDataEntity data;

        /// <summary>
        /// 交易结果
        /// </summary>
        public string ReturnResult => "返回信息:" + code + "-" + msg;
    }
}
