/*
 * Shows a confirmation dialog for buying a usage period. It fetches the periods on offer from the
 * server and lets the user pick one. It shows the price and the new expiry date for that period.
 * On OK it creates a pay order and hands it to FormWebPay. LoadUI fills the source and target
 * names and calls LoadBuyDateTypes, which fills listBuyDateType and binds it through BindBuyType,
 * after which each selection updates the labels. DoOkClick closes this form with OK only when the
 * pay dialog itself returns OK.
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


using System.Windows.Forms;

namespace cyraRo.UserTask
{
    public class FormConfirm : cyraRo.UI.FormDialog
    {
        private cyraRo.BO.Web.WebTaskDataEntity userIntf;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbl_from_desc;
        private System.Windows.Forms.Label lbl_buy_date;
        private System.Windows.Forms.Label lbl_out_date_desc;
        private System.Windows.Forms.Label lbl_amount_desc;
        /// <summary>
        /// Null until a price request succeeds; it stays null when the server answers with a
        /// non-zero code, which leaves the combo box unbound.
        /// </summary>
        private System.Collections.Generic.List<BO.Pay.BuyDateTypeItem> listBuyDateType;
        private System.Windows.Forms.ComboBox cbb_buy_type;
        private System.Windows.Forms.Label lbl_out_date;
        private System.Windows.Forms.Label lbl_amount;
        private System.Windows.Forms.Label lbl_to_desc;
        private System.Windows.Forms.Label lbl_from;
        private System.Windows.Forms.Label lbl_to;

        // 实例化公共实例 为了公用的
        private cyraRo.common.AppShare embed_AppInst = cyraRo.common.AppShare.Instance;

        /// <summary>
        /// The entity is kept for LoadUI and DoOkClick; its id goes into both server requests, its
        /// names fill the labels and its dqsj is the base for the expiry date.
        /// </summary>
        public FormConfirm(cyraRo.BO.Web.WebTaskDataEntity userIntf) : base()
        {
            InitializeComponent();
            
            this.userIntf = userIntf;
        }

        /// <summary>
        /// The price list is fetched synchronously here, after the name labels are set, so the form
        /// shows the names even when the fetch fails.
        /// </summary>
        protected override void LoadUI()
        {
            base.LoadUI();
            this.SetFormCenter();

            lbl_from.Text = userIntf.FromFullname;
            lbl_to.Text = userIntf.ToFullname;

            LoadBuyDateTypes();
        }

        private void cbb_buy_type_SelectedValueChanged(object sender, EventArgs e)
        {
            // With no periods loaded there is nothing to price, so the amount is blanked and the
            // current expiry date is shown as it is.
            if (listBuyDateType == null || listBuyDateType.Count == 0)
            {
                lbl_amount.Text = "";
                lbl_out_date.Text = userIntf.dqsj;
                return;
            }

            BuyDateTypeItem buyType = cbb_buy_type.SelectedItem as BuyDateTypeItem;
            lbl_amount.Text = buyType.BuyDateAmount;
            // dqsj is parsed as a date and BuyDateNo as a month count; for example, BuyDateNo "12"
            // moves the date one year later, and AddMonths keeps the day within the target month's
            // length.
            lbl_out_date.Text = Convert.ToDateTime(userIntf.dqsj).AddMonths(Convert.ToInt32(buyType.BuyDateNo)).ToString();
        }

        public void LoadBuyDateTypes()
        {
            // 取得价格字符串
            NameValueCollection dictBuyTypes = new NameValueCollection();

            // The request carries only the task id and the current access token.
            dictBuyTypes.Add(StrRes.csf_id, userIntf._id);
            dictBuyTypes.Add(StrRes.csf_access_token, cyraRo.Intf.App.Instance.Access_Token);


            string strUrl = StrRes.cs_cyraro_base_url + StrRes.cs_api_interface_goumai;
            string strRetJson = AxWeb.DoWebPost(strUrl, dictBuyTypes);

            string code = cyraRo.Helper.JsonHelper.GetJsonItemValue(strRetJson, "code");
            // The server signals success with the string "0"; any other code shows the code and
            // msg to the user, logs them, and skips binding.
            if (code != "0")
            {
                string msg = cyraRo.Helper.JsonHelper.GetJsonItemValue(strRetJson, "msg");
                MessageBox.Show(this, code + "," + msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                embed_AppInst.Info(new LogEntity { CodeNo = code, Msg = $"获取价格信息失败。返回代码:{code} 返回信息:{msg}" });
                
                return;
            }

            string content = cyraRo.Helper.JsonHelper.GetJsonItemValue(strRetJson, "data");
            // The period list sits nested under data.goumaiqixian in the response.
            string buyDateTypeList = cyraRo.Helper.JsonHelper.GetJsonItemValue(content, "goumaiqixian");
            listBuyDateType = cyraRo.Helper.JsonHelper.DeserializeJsonToObject<System.Collections.Generic.List<BuyDateTypeItem>>(buyDateTypeList);

            BindBuyType();
        }

        private void BindBuyType()
        {
            cbb_buy_type.DataSource = listBuyDateType;

            cbb_buy_type.DisplayMember = "BuyDateName";
            cbb_buy_type.ValueMember = "BuyDateNo";

            // The handler is attached only after the selection is cleared, so clearing does not
            // run it; removing it before adding keeps a single subscription when this runs again.
            cbb_buy_type.SelectedIndex = -1;
            cbb_buy_type.SelectedValueChanged -= new System.EventHandler(this.cbb_buy_type_SelectedValueChanged);
            cbb_buy_type.SelectedValueChanged += new System.EventHandler(this.cbb_buy_type_SelectedValueChanged);

            // Selecting the first period raises SelectedValueChanged, which fills the amount and
            // expiry labels straight away.
            cbb_buy_type.SelectedIndex = 0;
        }

        protected override void DoOkClick()
        {
            // 生成支付单
            if (cbb_buy_type.SelectedIndex == -1) return;
            // The period chosen in the combo box is the one whose order is created.
            BuyDateTypeItem buyDateType = cbb_buy_type.SelectedItem as BuyDateTypeItem;

            NameValueCollection dictPayCls = new NameValueCollection();

            dictPayCls.Add(StrRes.csf_id, userIntf._id);
            dictPayCls.Add(StrRes.csf_access_token, cyraRo.Intf.App.Instance.Access_Token);
            // The period is sent as "qi" from the item's value field, not from BuyDateNo, the
            // combo box's ValueMember.
            dictPayCls.Add("qi", buyDateType.value);

            string strUrl = StrRes.cs_cyraro_base_url + StrRes.cs_Api_Pay_Create;
            string strJson = AxWeb.DoWebPost(strUrl, dictPayCls);

            ApiPayCreateEntity apiPayCreateEntity = JsonHelper.DeserializeJsonToObject<ApiPayCreateEntity>(strJson);

            // A failed order creation is only logged; the form stays open so the user can try
            // again.
            if (apiPayCreateEntity.code != "0")
            {
                embed_AppInst.Info(new LogEntity { Msg = $"获取支付地址失败。{apiPayCreateEntity.ReturnResult}" });
                return;
            }

            // The using block disposes the pay dialog once ShowDialog returns.
            using (FormWebPay dlg = new FormWebPay(userIntf, apiPayCreateEntity))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    //订单支付成功
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                else
                {
                    // Resetting to None keeps this modal form open after the pay dialog is
                    // cancelled, so another period can be chosen or payment retried.
                    this.DialogResult = DialogResult.None;
                }
            }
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
            this.lbl_from_desc = new System.Windows.Forms.Label();
            this.lbl_buy_date = new System.Windows.Forms.Label();
            this.lbl_out_date_desc = new System.Windows.Forms.Label();
            this.lbl_amount_desc = new System.Windows.Forms.Label();
            this.cbb_buy_type = new System.Windows.Forms.ComboBox();
            this.lbl_out_date = new System.Windows.Forms.Label();
            this.lbl_amount = new System.Windows.Forms.Label();
            this.lbl_to_desc = new System.Windows.Forms.Label();
            this.lbl_from = new System.Windows.Forms.Label();
            this.lbl_to = new System.Windows.Forms.Label();
            this.pnl_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(212, 10);
            this.btnCancel.Size = new System.Drawing.Size(85, 23);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(121, 10);
            this.btnOK.Size = new System.Drawing.Size(85, 23);
            this.btnOK.Text = "去支付(&P)";
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.Location = new System.Drawing.Point(36, 196);
            this.pnl_bottom.Size = new System.Drawing.Size(300, 43);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(16, 10);
            this.btnApply.Visible = false;
            // 
            // lbl_from_desc
            // 
            this.lbl_from_desc.AutoSize = true;
            this.lbl_from_desc.Location = new System.Drawing.Point(34, 33);
            this.lbl_from_desc.Name = "lbl_from_desc";
            this.lbl_from_desc.Size = new System.Drawing.Size(41, 12);
            this.lbl_from_desc.TabIndex = 1;
            this.lbl_from_desc.Text = "读取从";
            // 
            // lbl_buy_date
            // 
            this.lbl_buy_date.AutoSize = true;
            this.lbl_buy_date.Location = new System.Drawing.Point(34, 89);
            this.lbl_buy_date.Name = "lbl_buy_date";
            this.lbl_buy_date.Size = new System.Drawing.Size(53, 12);
            this.lbl_buy_date.TabIndex = 2;
            this.lbl_buy_date.Text = "购买时长";
            // 
            // lbl_out_date_desc
            // 
            this.lbl_out_date_desc.AutoSize = true;
            this.lbl_out_date_desc.Location = new System.Drawing.Point(34, 117);
            this.lbl_out_date_desc.Name = "lbl_out_date_desc";
            this.lbl_out_date_desc.Size = new System.Drawing.Size(53, 12);
            this.lbl_out_date_desc.TabIndex = 3;
            this.lbl_out_date_desc.Text = "到期日期";
            // 
            // lbl_amount_desc
            // 
            this.lbl_amount_desc.AutoSize = true;
            this.lbl_amount_desc.Location = new System.Drawing.Point(34, 145);
            this.lbl_amount_desc.Name = "lbl_amount_desc";
            this.lbl_amount_desc.Size = new System.Drawing.Size(53, 12);
            this.lbl_amount_desc.TabIndex = 4;
            this.lbl_amount_desc.Text = "应付金额";
            // 
            // cbb_buy_type
            // 
            this.cbb_buy_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_buy_type.FormattingEnabled = true;
            this.cbb_buy_type.Location = new System.Drawing.Point(117, 86);
            this.cbb_buy_type.Name = "cbb_buy_type";
            this.cbb_buy_type.Size = new System.Drawing.Size(138, 20);
            this.cbb_buy_type.TabIndex = 6;
            // 
            // lbl_out_date
            // 
            this.lbl_out_date.Location = new System.Drawing.Point(115, 117);
            this.lbl_out_date.Name = "lbl_out_date";
            this.lbl_out_date.Size = new System.Drawing.Size(186, 12);
            this.lbl_out_date.TabIndex = 7;
            this.lbl_out_date.Text = "aaa";
            // 
            // lbl_amount
            // 
            this.lbl_amount.Location = new System.Drawing.Point(115, 145);
            this.lbl_amount.Name = "lbl_amount";
            this.lbl_amount.Size = new System.Drawing.Size(152, 12);
            this.lbl_amount.TabIndex = 8;
            this.lbl_amount.Text = "bbb";
            // 
            // lbl_to_desc
            // 
            this.lbl_to_desc.AutoSize = true;
            this.lbl_to_desc.Location = new System.Drawing.Point(34, 61);
            this.lbl_to_desc.Name = "lbl_to_desc";
            this.lbl_to_desc.Size = new System.Drawing.Size(41, 12);
            this.lbl_to_desc.TabIndex = 10;
            this.lbl_to_desc.Text = "写入到";
            // 
            // lbl_from
            // 
            this.lbl_from.AutoSize = true;
            this.lbl_from.Location = new System.Drawing.Point(115, 33);
            this.lbl_from.Name = "lbl_from";
            this.lbl_from.Size = new System.Drawing.Size(41, 12);
            this.lbl_from.TabIndex = 11;
            this.lbl_from.Text = "label1";
            // 
            // lbl_to
            // 
            this.lbl_to.AutoSize = true;
            this.lbl_to.Location = new System.Drawing.Point(115, 61);
            this.lbl_to.Name = "lbl_to";
            this.lbl_to.Size = new System.Drawing.Size(41, 12);
            this.lbl_to.TabIndex = 12;
            this.lbl_to.Text = "label2";
            // 
            // FormConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(404, 283);
            this.Controls.Add(this.lbl_to);
            this.Controls.Add(this.lbl_from);
            this.Controls.Add(this.lbl_to_desc);
            this.Controls.Add(this.lbl_amount);
            this.Controls.Add(this.lbl_out_date);
            this.Controls.Add(this.cbb_buy_type);
            this.Controls.Add(this.lbl_amount_desc);
            this.Controls.Add(this.lbl_out_date_desc);
            this.Controls.Add(this.lbl_buy_date);
            this.Controls.Add(this.lbl_from_desc);
            this.MinimumSize = new System.Drawing.Size(420, 300);
            this.Name = "FormConfirm";
            this.Text = "购买使用期";
            this.Controls.SetChildIndex(this.pnl_bottom, 0);
            this.Controls.SetChildIndex(this.lbl_from_desc, 0);
            this.Controls.SetChildIndex(this.lbl_buy_date, 0);
            this.Controls.SetChildIndex(this.lbl_out_date_desc, 0);
            this.Controls.SetChildIndex(this.lbl_amount_desc, 0);
            this.Controls.SetChildIndex(this.cbb_buy_type, 0);
            this.Controls.SetChildIndex(this.lbl_out_date, 0);
            this.Controls.SetChildIndex(this.lbl_amount, 0);
            this.Controls.SetChildIndex(this.lbl_to_desc, 0);
            this.Controls.SetChildIndex(this.lbl_from, 0);
            this.Controls.SetChildIndex(this.lbl_to, 0);
            this.pnl_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

    }
}
