/*
 * Shows the payment web page for an order and waits for the server to confirm that the order is
 * paid. DoRefresh navigates the embedded browser to the pay URL built from the order fields. Each
 * finished page load starts a background polling round through QueryTradeStatu. The OK button runs
 * a one-off check through DoPayNow instead. CanPay and payRound are the shared state that stops
 * stale rounds. Refresh, OK, the No answer and closing the form clear CanPay, and a newer round
 * bumps payRound. The form closes with OK only after a confirmed payment.
 */
using cyraRo.common;
using cyraRo.BO.Pay;
using cyraRo.Helper;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;


namespace cyraRo.UserTask
{
    public class FormWebPay : cyraRo.UI.FormDialog
    {
        // 实例化公共实例 为了公用的
        private cyraRo.common.AppShare embed_AppInst = cyraRo.common.AppShare.Instance;
        /// <summary>
        /// The order returned by pay creation; its data fields build the pay URL and its
        /// out_trade_no is what both checks query.
        /// </summary>
        private cyraRo.BO.Pay.ApiPayCreateEntity payData;
        private cyraRo.BO.Web.WebTaskDataEntity userIntf;
        /// <summary>
        /// Only a finished page load sets this; refresh, a confirmed OK, answering No and closing
        /// the form clear it, and every polling round watches it.
        /// </summary>
        private bool CanPay = false;
        /// <summary>
        /// Counts the polling rounds; a round polls only while it is the latest one.
        /// </summary>
        private int payRound = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser wbPay;
        private Button btn_refresh;

        public FormWebPay(cyraRo.BO.Web.WebTaskDataEntity userIntf, cyraRo.BO.Pay.ApiPayCreateEntity apiPayCreateEntity) : base()
        {
            InitializeComponent();
            payData = apiPayCreateEntity;
            this.userIntf = userIntf;
        }

        protected override void LoadUI()
        {
            base.LoadUI();
            this.SetFormCenter();

            DoRefresh();
            // None makes the OK button run DoOkClick without closing the form by itself; DoOkClick
            // sets OK only after the server confirms payment.
            btnOK.DialogResult = DialogResult.None;
        }  


        private void btn_refresh_Click(object sender, EventArgs e)
        {
            DoRefresh();
        }

        private void DoRefresh()
        {
            // Clearing CanPay first ends any running round before the new page starts loading.
            CanPay = false;
            NameValueCollection dictPayCls = new NameValueCollection();
            dictPayCls.Add("appid", payData.data.appid);
            dictPayCls.Add("out_trade_no", payData.data.out_trade_no);
            dictPayCls.Add("total_money", payData.data.total_money);
            dictPayCls.Add("body", payData.data.body);
            dictPayCls.Add("notify_url", payData.data.notify_url);
            dictPayCls.Add("sign", payData.data.sign);
            // The pay page gets the order fields and the sign exactly as the server returned them
            // with the order, each URL-encoded.
            string strUrl = StrRes.cs_user_base_url + StrRes.cs_pay_url
                + "?appid=" + HttpUtility.UrlEncode(payData.data.appid)
                + "&out_trade_no=" + HttpUtility.UrlEncode(payData.data.out_trade_no)
                + "&total_money=" + HttpUtility.UrlEncode(payData.data.total_money)
                + "&body=" + HttpUtility.UrlEncode(payData.data.body)
                + "&notify_url=" + HttpUtility.UrlEncode(payData.data.notify_url)
                + "&sign=" + HttpUtility.UrlEncode(payData.data.sign);
            wbPay.Navigate(strUrl);
        }

        private void wbPay_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A finished page load turns polling on and starts a polling round, which ends the
            // rounds before it.
            CanPay = true;
            // The round starts only after the page has loaded, so the order is not queried before
            // the user can see the pay page.
            QueryTradeStatu();
        }

        /// <summary>
        /// Queries the order every 3 seconds until it is paid, CanPay is cleared or a newer round
        /// starts; a round that ends unpaid on its own asks whether to keep paying.
        /// </summary>
        public async void QueryTradeStatu()
        {
            // Incrementing the counter and keeping the new value makes every earlier loop fail its
            // round check, since they compare against the shared payRound.
            int round = ++payRound;
            string tradeMsg = string.Empty;
            string tradeNo = payData.data.out_trade_no;

            embed_AppInst.Info(new LogEntity { Msg = $"购买使用期。从 {userIntf.FromFullname} 写入到 {userIntf.ToFullname}。订单号:{payData.data.out_trade_no}" });




            // The loop runs on a worker thread so the blocking HTTP posts and the waits do not
            // freeze the form; it reads CanPay and payRound, which the UI thread changes.
            bool bOk = await Task.Run(async () =>
            {
                bool bTradeSuccess = false;
                while (!bTradeSuccess && CanPay && round == payRound)
                {
                    // Without an order number there is nothing to query, so the round ends unpaid
                    // and the user is asked whether to keep paying.
                    if (string.IsNullOrEmpty(tradeNo)) return false;

                    NameValueCollection dictTrade = new NameValueCollection();
                    dictTrade.Add("out_trade_no", tradeNo);
                    dictTrade.Add(StrRes.csf_access_token, cyraRo.Intf.App.Instance.Access_Token);

                    string strUrl = StrRes.cs_cyraro_base_url + StrRes.cs_Api_Pay_Validate;

                    string strJson = cyraRo.Intf.Web.AxWeb.DoWebPost(strUrl, dictTrade);
                    WebRespTradeInfo webRespTradeInfo = JsonHelper.DeserializeJsonToObject<WebRespTradeInfo>(strJson);
                    tradeMsg = webRespTradeInfo.msg;

                    // Payment counts only when code is "0" and success is the string "true";
                    // anything else waits 3 seconds and queries again.
                    if (webRespTradeInfo.code == "0")
                    {
                        bTradeSuccess = webRespTradeInfo.success == "true";
                        if (bTradeSuccess)
                        {
                            return true;
                        }
                    }

                    await Task.Delay(TimeSpan.FromSeconds(3));
                }
                return false;
            });

            // Runs after the await, back on the UI thread, so it may set DialogResult and close
            // the form. A round ended elsewhere (OK, refresh, a newer page load, No, the dialog
            // closed) ends quietly.
            if (!CanPay || round != payRound)
                return;
            if (bOk)
            {
                DialogResult = DialogResult.OK;
                // 记录日志
                embed_AppInst.Info(new LogEntity { Msg = "查询支付结果" });

                this.Close();
                return;
            }

            // Reached when polling stops without payment on its own, i.e. without an order number.
            DialogResult msgResult = MessageBox.Show("是否继续支付？", "支付失败", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (msgResult == DialogResult.Yes)
            {
                // Yes starts a fresh round without awaiting it; that round takes a new payRound
                // value and handles its own outcome.
                QueryTradeStatu();
                return;
            }

            // No clears CanPay before closing, so no other round acts once the form has closed
            // with Cancel.
            CanPay = false;
            DialogResult = DialogResult.Cancel;
            this.Close();
            return;
        }

        /// <summary>
        /// Runs a single order query when the user claims payment; it logs the response code with
        /// the order and shows the server's msg when payment is not confirmed.
        /// </summary>
        private bool DoPayNow()
        {
            // 订单查询、查是否支付成功 还有检查订单是否有效
            string tradeMsg = string.Empty;
            string tradeNo = payData.data.out_trade_no;
            bool bTradeSuccess = false;

           
            NameValueCollection dictTrade = new NameValueCollection();
            dictTrade.Add("out_trade_no", tradeNo);
            dictTrade.Add(StrRes.csf_access_token, cyraRo.Intf.App.Instance.Access_Token);
            string strUrl = cyraRo.Res.StrRes.cs_cyraro_base_url + cyraRo.Res.StrRes.cs_Api_Pay_Validate;

            string strJson = cyraRo.Intf.Web.AxWeb.DoWebPost(strUrl, dictTrade);
            WebRespTradeInfo webRespTradeInfo =
                cyraRo.Helper.JsonHelper.DeserializeJsonToObject<WebRespTradeInfo>(strJson);
            tradeMsg = webRespTradeInfo.msg;
            
            embed_AppInst.Info(new LogEntity
            {
                CodeNo = webRespTradeInfo.code,
                Msg = $"从 {userIntf.FromFullname} 写入到 {userIntf.ToFullname}。订单号:{payData.data.out_trade_no}"
            });


            if (webRespTradeInfo.code == "0")
            {
                bTradeSuccess = webRespTradeInfo.success == "true";

                if (bTradeSuccess)
                {
                    return true;
                }
            }

            // A failure shows tradeMsg, the msg text from the server, and returns false, so the
            // form stays open.
            MessageBox.Show(tradeMsg, "支付失败");
            return false;
        }

        protected override void DoOkClick()
        {
            bool bOK = DoPayNow();
            if (!bOK) return;

            // Clearing CanPay stops a running round from acting on the form after it has been
            // closed with OK.
            CanPay = false;
            btnOK.DialogResult = DialogResult.OK;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // However the dialog closes (OK, Cancel, the close box), polling ends with it.
            CanPay = false;
            base.OnFormClosed(e);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.wbPay = new System.Windows.Forms.WebBrowser();
            this.btn_refresh = new System.Windows.Forms.Button();
            this.pnl_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(568, 10);
            this.btnCancel.Size = new System.Drawing.Size(104, 23);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(458, 10);
            this.btnOK.Size = new System.Drawing.Size(104, 23);
            this.btnOK.Text = "支付成功(&O)";
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.Controls.Add(this.btn_refresh);
            this.pnl_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_bottom.Location = new System.Drawing.Point(0, 568);
            this.pnl_bottom.Size = new System.Drawing.Size(684, 43);
            this.pnl_bottom.Controls.SetChildIndex(this.btnApply, 0);
            this.pnl_bottom.Controls.SetChildIndex(this.btnOK, 0);
            this.pnl_bottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnl_bottom.Controls.SetChildIndex(this.btn_refresh, 0);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(216, 10);
            this.btnApply.Visible = false;
            // 
            // wbPay
            // 
            this.wbPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPay.Location = new System.Drawing.Point(0, 0);
            this.wbPay.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbPay.Name = "wbPay";
            this.wbPay.Size = new System.Drawing.Size(684, 611);

            this.wbPay.TabIndex = 1;
            this.wbPay.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbPay_DocumentCompleted);
            // 
            // btn_refresh
            // 
            this.btn_refresh.Location = new System.Drawing.Point(12, 10);
            this.btn_refresh.Name = "btn_refresh";
            this.btn_refresh.Size = new System.Drawing.Size(75, 23);
            this.btn_refresh.TabIndex = 7;
            this.btn_refresh.Text = "刷新";
            this.btn_refresh.UseVisualStyleBackColor = true;
            this.btn_refresh.Click += new System.EventHandler(this.btn_refresh_Click);
            // 
            // FormWebPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(684, 611);
            this.Controls.Add(this.wbPay);
            this.MinimumSize = new System.Drawing.Size(700, 650);
            this.Name = "FormWebPay";
            this.Text = "支付";
            this.Controls.SetChildIndex(this.wbPay, 0);
            this.Controls.SetChildIndex(this.pnl_bottom, 0);
            this.pnl_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

    }
}
