namespace cyraRo.BO.Pay
{
    /// <summary>
    /// 创建支付订单的数据对象
    /// </summary>
    public class ApiPayCreateDataEntity
    {
        /// <summary>
        /// 应用ID
        /// </summary>
        public string appid;

        /// <summary>
        /// 充值订单号
        /// </summary>
        public string out_trade_no;

        /// <summary>
        /// 需要充值的金额
        /// </summary>
        public string total_money;

        /// <summary>
        /// 描述
        /// </summary>
        public string body;

        /// <summary>
        /// 通知地址
        /// </summary>
        public string notify_url;

        /// <summary>
        /// 签名
        /// </summary>
        public string sign;
    }
}
