/*
 * Adds or edits one software product record through a dialog. The constructor picks the record:
 * the caller's own object for Edit, a fresh one otherwise. LoadUI fills the vendor list from the
 * web on every open. It fills the class checklist and the data-source type list from session-wide
 * caches shared through App and BoolFlags, then copies the record into the controls. DoOkClick
 * validates the input and posts the fields with the access token to the add or update endpoint.
 * Only after the server reports success does it write the controls back into NewSystemData and
 * close with OK.
 */
using cyraRo.BO.Web;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Res;
using cyraRo.UI;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace cyraRo.Sys
{
    /// <summary>
    /// Add/edit dialog for one software product record, posted to the web service when OK is
    /// clicked.
    /// </summary>
    public class FormNewSystem : FormDialog
    {
        /// <summary>
        /// The caller reads this after the dialog returns OK. Besides the constructor, only the
        /// success branch of DoOkClick writes to it, by taking the server id and calling
        /// SetNewSystemData.
        /// </summary>
        public WebSystemDataEntity NewSystemData;

        private Label lbl_corp_name;
        private Label lbl_sys_name;
        private Label lbl_ver;
        private Label lbl_memo;
        /// <summary>
        /// Left in the default editable style, so a vendor missing from the fetched list can still
        /// be typed and saved.
        /// </summary>
        private ComboBox cbb_corp;
        private TextBox txt_sys_name;
        private TextBox txt_ver;
        private TextBox txt_memo;
        private Label lbl_sys_class;
        private ComboBox cbb_ds_class;
        private Label lbl_ds_class;
        /// <summary>
        /// The checked items here become sys_class, and at least one must be checked before a save
        /// is allowed.
        /// </summary>
        private CheckedListBox clb_sys_class;
        private IContainer components = null;

        public FormNewSystem(WebSystemDataEntity oldSystemData, DataActionEnum dataAction)
        {
            InitializeComponent();
            // Set first because LoadUI and DoOkClick both branch on it for the title, the endpoint
            // and whether the id is posted.
            DataAction = dataAction;
            // In Edit mode this is the caller's own instance, so a successful save changes the
            // caller's object.
            if (DataAction == DataActionEnum.Edit)
                NewSystemData = oldSystemData;
            else
                NewSystemData = new WebSystemDataEntity();
        }

        protected override void LoadUI()
        {
            base.LoadUI();
            this.SetFormCenter();

            string actionDesc = EnumHelper.GetDataActionDesc(DataAction);
            // For any action other than Add or Edit, the title keeps the designer text.
            if (DataAction == DataActionEnum.Add)
                this.Text = actionDesc + "系统";
            else if (DataAction == DataActionEnum.Edit)
                this.Text = actionDesc + "系统";


            LoadCorp();
            LoadSystemClass();
            LoadDataSourceClass();
            // This must come after LoadDataSourceClass: with DropDownList style, setting Text only
            // selects an item already in the list. A saved "other" type is an empty string.
            cbb_ds_class.Text = DataAction == DataActionEnum.Edit && string.IsNullOrEmpty(NewSystemData.ds_class) ? StrRes.s_other : NewSystemData.ds_class;

            // These assignments replace designer defaults, such as the "1.0" in the version box,
            // with the record's own values.
            txt_memo.Text = NewSystemData.bz;
            txt_sys_name.Text = NewSystemData.xtmc;
            txt_ver.Text = NewSystemData.bb;
            // The combo is editable, so this shows the saved vendor even when the fetched list
            // does not contain it.
            cbb_corp.Text = NewSystemData.changshang;
            // Binds the version box to bb; only a successful save writes the box back into bb.
            txt_ver.DataBindings.Add("Text", NewSystemData, "bb", true, DataSourceUpdateMode.Never);
        }


        private void LoadCorp()
        {
            cbb_corp.Items.Clear();
            // Unlike the class lists, the vendor list is fetched on every open and replaces the
            // app-wide App.WebCorpList.
            App.WebCorpList = AxWeb.LoadApiSystemCsList();
            // If the fetch fails, the list stays empty, but a vendor can still be typed and added
            // with Enter.
            if (!App.WebCorpList.IsSuccessful)
                return;

            // Vendors are shown sorted by csmc.
            List<WebCorpDataEntity> corpList = App.WebCorpList.data.OrderBy(r => r.csmc).ToList();
            foreach (WebCorpDataEntity item in corpList)
            {
                cbb_corp.Items.Add(item.csmc);
            }
        }

        /// <summary>
        /// 软件分类
        /// </summary>
        private void LoadSystemClass()
        {
            // If the class list cannot be loaded, the checklist stays empty. IsValidInput then
            // always fails, so nothing can be saved until a later open fetches the list.
            bool bLoaded = LoadWebSystemClass(false);
            if (!bLoaded)
                return;

            List<WebNameDataEntity> classList = App.WebSystemClassList.data.OrderBy(r => r.name).ToList();
            clb_sys_class.Items.Clear();
            foreach (WebNameDataEntity item in classList)
            {
                // Add returns the new item's index, which is used to check it. A saved class name
                // missing from the fetched list gets no item, so the next save drops it.
                int i = clb_sys_class.Items.Add(item.name);
                // A new record has no classes, so every item is left unchecked.
                if (NewSystemData.sys_class != null && NewSystemData.sys_class.Any())
                    clb_sys_class.SetItemChecked(i, NewSystemData.sys_class.Contains(item.name));
            }
        }

        /// <summary>
        /// 数据源类型
        /// </summary>
        private void LoadDataSourceClass()
        {
            // If the list cannot be loaded, the combo stays empty. The later Text assignment in
            // LoadUI then selects nothing, and validation rejects the empty type.
            bool bLoaded = LoadWebDataSourceClass(false);
            if (!bLoaded)
                return;
            List<WebNameDataEntity> dsList = App.WebDsClassList.data.OrderBy(r => r.name).ToList();
            cbb_ds_class.Items.Clear();
            // The "other" entry always comes first, ahead of the sorted names, and is saved as an
            // empty string.
            cbb_ds_class.Items.Add(StrRes.s_other);
            foreach (WebNameDataEntity item in dsList)
            {
                cbb_ds_class.Items.Add(item.name);
            }
        }

        /// <summary>
        /// Both callers here pass false. Passing true forces a fresh fetch that replaces
        /// App.WebSystemClassList.
        /// </summary>
        private bool LoadWebSystemClass(bool bRefresh)
        {
            // Without bRefresh, a list already fetched in this session is reused.
            if (!bRefresh)
                if (BoolFlags.IsSystemClassLoaded)
                    return true;

            // A failed fetch (no list) leaves the flag false, so the next dialog fetches again.
            BoolFlags.IsSystemClassLoaded = false;
            App.WebSystemClassList = AxWeb.GetWebNameListEntityByUrl(StrRes.cs_api_system_fenlei);
            // Success means only that a list object came back.
            BoolFlags.IsSystemClassLoaded = App.WebSystemClassList != null;

            return BoolFlags.IsSystemClassLoaded;
        }

        /// <summary>
        /// Follows the same cache pattern as LoadWebSystemClass, for the data-source types held in
        /// App.WebDsClassList under BoolFlags.IsDataSourceClassLoaded.
        /// </summary>
        private bool LoadWebDataSourceClass(bool bRefresh)
        {
            if (!bRefresh)
                if (BoolFlags.IsDataSourceClassLoaded)
                    return true;

            BoolFlags.IsDataSourceClassLoaded = false;
            App.WebDsClassList = AxWeb.GetWebNameListEntityByUrl(StrRes.cs_api_shujuyuan_leixing);
            BoolFlags.IsDataSourceClassLoaded = App.WebDsClassList != null;

            return BoolFlags.IsDataSourceClassLoaded;
        }

        /// <summary>
        /// Trimming affects only these checks, so whitespace-only input is rejected, while
        /// DoOkClick and SetNewSystemData use the untrimmed control text. The memo is optional and
        /// is never checked.
        /// </summary>
        protected override bool IsValidInput()
        {
            string corp = cbb_corp.Text.Trim();
            string name = txt_sys_name.Text.Trim();
            string sVer = txt_ver.Text.Trim();
            // The "other" entry is non-empty text, so it passes here even though it is saved as an
            // empty string.
            string dsClass = cbb_ds_class.Text.Trim();

            // Checks run in this order and stop at the first empty field, so only one error is
            // shown at a time.
            if (clb_sys_class.CheckedItems.Count == 0)
            {
                // Each failure both marks the control through error and shows a message built from
                // the field's label; for example, the label 版本 gives 版本不能为空.
                error.SetError(clb_sys_class, lbl_sys_class.Text + "不能为空");
                MessageBox.Show(lbl_sys_class.Text + "不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(corp))
            {
                error.SetError(cbb_corp, lbl_corp_name.Text + "不能为空");
                MessageBox.Show(lbl_corp_name.Text + "不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(name))
            {
                error.SetError(txt_sys_name, lbl_sys_name.Text + "不能为空");
                MessageBox.Show(lbl_sys_name.Text + "不能为空");
                return false;
            }
            if (string.IsNullOrEmpty(sVer))
            {
                error.SetError(txt_ver, lbl_ver.Text + "不能为空");
                MessageBox.Show(lbl_ver.Text + "不能为空");
                return false;
            }

            if (string.IsNullOrEmpty(dsClass))
            {
                error.SetError(cbb_ds_class, lbl_ds_class.Text + "不能为空");
                MessageBox.Show(lbl_ds_class.Text + "不能为空");
                return false;
            }

            return true;
        }

        protected override void DoOkClick()
        {
            // Keeps the dialog open by default, so a failed validation or post leaves the user's
            // input in place; only the success branch sets OK.
            this.DialogResult = DialogResult.None;
            if (!IsValidInput())
                return;

            string dsClass = cbb_ds_class.Text;
            // Same mapping as in SetNewSystemData; keep the two in step.
            if (dsClass == StrRes.s_other)
                dsClass = "";

            NameValueCollection dict = new NameValueCollection();
            // The access token goes with every post, whether add or update.
            dict.Add(StrRes.csf_access_token, App.Instance.Access_Token);
            dict.Add("changshang", cbb_corp.Text);
            dict.Add("xtmc", txt_sys_name.Text);
            dict.Add("bb", txt_ver.Text);
            dict.Add("bz", txt_memo.Text);
            dict.Add(StrRes.csf_ds_class, dsClass);

            int i = 0;
            foreach (var item in clb_sys_class.CheckedItems)
            {
                // Each checked class gets its own indexed key, e.g. two checked classes give
                // csf_sys_class[0] and csf_sys_class[1].
                dict.Add(string.Format("{0}[{1}]", StrRes.csf_sys_class, i), clb_sys_class.GetItemText(item));
                i++;
            }

            string url = string.Empty;
            if (DataAction == DataActionEnum.Add)
            {

                url = StrRes.cs_cyraro_base_url + StrRes.cs_api_system_woadd;
            }
            else if (DataAction == DataActionEnum.Edit)
            {
                // Only an update sends the record id; an add leaves the server to assign it.
                dict.Add(StrRes.csf_id, NewSystemData._id);

                url = StrRes.cs_cyraro_base_url + StrRes.cs_api_system_woupdate;
            }

            string strAction = EnumHelper.GetDataActionDesc(DataAction);
            // DoWebPost returns the response body, which is parsed as a WebReturnResult for the
            // success flag, the message and the returned data.
            string result = AxWeb.DoWebPost(url, dict);
            WebReturnResult returnResult = JsonHelper.DeserializeJsonToObject<WebReturnResult>(result);
            // On failure the server's ReturnText is shown and the dialog stays open with the input
            // unchanged.
            if (!returnResult.IsSuccessful)
            {
                MessageBox.Show(this, strAction + "系统失败。" + returnResult.ReturnText, "错误",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                // The local record is updated only after the server accepts the post; an add
                // takes the id the server gave.
                if (returnResult.data != null)
                    NewSystemData._id = returnResult.data._id;
                // Copies the control values into the record, so in Edit mode the caller's object
                // now matches what the server accepted.
                SetNewSystemData();
                this.btnOK.DialogResult = DialogResult.OK;
                // This is the result the caller of ShowDialog sees.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Mirrors the fields that DoOkClick posts. CheckedItems follows list order, not click
        /// order: in a list sorted A, B, checking B and then A stores [A, B], the same order as the
        /// posted indexes.
        /// </summary>
        private void SetNewSystemData()
        {
            NewSystemData.changshang = cbb_corp.Text;
            NewSystemData.xtmc = txt_sys_name.Text;
            NewSystemData.bb = txt_ver.Text;
            NewSystemData.bz = txt_memo.Text;

            List<string> classList = new List<string>();
            foreach (var item in clb_sys_class.CheckedItems)
            {
                string name = clb_sys_class.GetItemText(item);
                classList.Add(name);
            }
            NewSystemData.sys_class = classList.ToArray();

            string dsClass = cbb_ds_class.Text;
            if (dsClass == StrRes.s_other)
                dsClass = "";
            NewSystemData.ds_class = dsClass;
        }

        /// <summary>
        /// Pressing Enter adds the typed vendor to this dialog's list, skipping blank text and
        /// exact duplicates.
        /// </summary>
        private void cbb_corp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar is compared with Keys.Enter, value 13, which is the carriage-return
            // character.
            if (e.KeyChar == (int)Keys.Enter)
            {
                string txt = cbb_corp.Text.Trim();
                if (string.IsNullOrEmpty(txt))
                    return;

                // IndexOf matches by Equals, so the check is case-sensitive, and "Abc" and "abc"
                // are both added.
                if (cbb_corp.Items.IndexOf(txt) != -1)
                    return;
                // The new vendor lives only in this combo and App.WebCorpList is not changed. It
                // reaches the server only as changshang when the record is saved.
                cbb_corp.Items.Add(txt);
            }
        }

        /// <summary>
        /// Replaces the version in its box with the current time in s_time_format; a save takes
        /// it from there.
        /// </summary>
        private void BtnApply_Click(object sender, EventArgs e)
        {
            // The time is local, from DateTime.Now, and each click replaces the previous value.
            txt_ver.Text = DateTime.Now.ToString(StrRes.s_time_format);
        }

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. btnOK starts with DialogResult None, so clicking it does not
        /// close the dialog until DoOkClick sets OK. cbb_ds_class is fixed to DropDownList, while
        /// cbb_corp stays editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_corp_name = new Label();
            this.lbl_sys_name = new Label();
            this.lbl_ver = new Label();
            this.lbl_memo = new Label();
            this.cbb_corp = new ComboBox();
            this.txt_sys_name = new TextBox();
            this.txt_ver = new TextBox();
            this.txt_memo = new TextBox();
            this.lbl_sys_class = new Label();
            this.cbb_ds_class = new ComboBox();
            this.lbl_ds_class = new Label();
            this.clb_sys_class = new CheckedListBox();
            this.pnl_bottom.SuspendLayout();
            ((ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(305, 10);
            this.btnCancel.TabIndex = 70;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.None;
            this.btnOK.Location = new Point(117, 10);
            this.btnOK.TabIndex = 60;
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.Location = new Point(2, 298);
            this.pnl_bottom.Size = new Size(396, 43);
            // 
            // btnApply
            // 
            this.btnApply.Location = new Point(211, 10);
            this.btnApply.Click += new EventHandler(this.BtnApply_Click);
            // 
            // lbl_corp_name
            // 
            this.lbl_corp_name.AutoSize = true;
            this.lbl_corp_name.Location = new Point(32, 105);
            this.lbl_corp_name.Name = "lbl_corp_name";
            this.lbl_corp_name.Size = new Size(77, 12);
            this.lbl_corp_name.TabIndex = 0;
            this.lbl_corp_name.Text = "软件厂商名称";
            this.lbl_corp_name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_sys_name
            // 
            this.lbl_sys_name.AutoSize = true;
            this.lbl_sys_name.Location = new Point(32, 131);
            this.lbl_sys_name.Name = "lbl_sys_name";
            this.lbl_sys_name.Size = new Size(53, 12);
            this.lbl_sys_name.TabIndex = 1;
            this.lbl_sys_name.Text = "产品名称";
            this.lbl_sys_name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_ver
            // 
            this.lbl_ver.AutoSize = true;
            this.lbl_ver.Location = new Point(32, 158);
            this.lbl_ver.Name = "lbl_ver";
            this.lbl_ver.Size = new Size(29, 12);
            this.lbl_ver.TabIndex = 2;
            this.lbl_ver.Text = "版本";
            this.lbl_ver.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_memo
            // 
            this.lbl_memo.AutoSize = true;
            this.lbl_memo.Location = new Point(32, 211);
            this.lbl_memo.Name = "lbl_memo";
            this.lbl_memo.Size = new Size(29, 12);
            this.lbl_memo.TabIndex = 3;
            this.lbl_memo.Text = "备注";
            this.lbl_memo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbb_corp
            // 
            this.cbb_corp.FormattingEnabled = true;
            this.cbb_corp.Location = new Point(128, 102);
            this.cbb_corp.Name = "cbb_corp";
            this.cbb_corp.Size = new Size(267, 20);
            this.cbb_corp.TabIndex = 20;
            this.cbb_corp.KeyPress += new KeyPressEventHandler(this.cbb_corp_KeyPress);
            // 
            // txt_sys_name
            // 
            this.txt_sys_name.Location = new Point(128, 128);
            this.txt_sys_name.Name = "txt_sys_name";
            this.txt_sys_name.Size = new Size(267, 21);
            this.txt_sys_name.TabIndex = 30;
            // 
            // txt_ver
            // 
            this.txt_ver.Location = new Point(128, 155);
            this.txt_ver.Name = "txt_ver";
            this.txt_ver.Size = new Size(267, 21);
            this.txt_ver.TabIndex = 40;
            this.txt_ver.Text = "1.0";
            // 
            // txt_memo
            // 
            this.txt_memo.Location = new Point(128, 208);
            this.txt_memo.Multiline = true;
            this.txt_memo.Name = "txt_memo";
            this.txt_memo.Size = new Size(267, 84);
            this.txt_memo.TabIndex = 50;
            // 
            // lbl_sys_class
            // 
            this.lbl_sys_class.AutoSize = true;
            this.lbl_sys_class.Location = new Point(32, 12);
            this.lbl_sys_class.Name = "lbl_sys_class";
            this.lbl_sys_class.Size = new Size(53, 12);
            this.lbl_sys_class.TabIndex = 11;
            this.lbl_sys_class.Text = "系统分类";
            this.lbl_sys_class.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbb_ds_class
            // 
            this.cbb_ds_class.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbb_ds_class.FormattingEnabled = true;
            this.cbb_ds_class.Location = new Point(128, 182);
            this.cbb_ds_class.Name = "cbb_ds_class";
            this.cbb_ds_class.Size = new Size(267, 20);
            this.cbb_ds_class.TabIndex = 51;
            // 
            // lbl_ds_class
            // 
            this.lbl_ds_class.AutoSize = true;
            this.lbl_ds_class.Location = new Point(32, 185);
            this.lbl_ds_class.Name = "lbl_ds_class";
            this.lbl_ds_class.Size = new Size(65, 12);
            this.lbl_ds_class.TabIndex = 52;
            this.lbl_ds_class.Text = "数据源类型";
            this.lbl_ds_class.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // clb_sys_class
            // 
            this.clb_sys_class.ColumnWidth = 65;
            this.clb_sys_class.FormattingEnabled = true;
            this.clb_sys_class.Location = new Point(128, 12);
            this.clb_sys_class.MultiColumn = true;
            this.clb_sys_class.Name = "clb_sys_class";
            this.clb_sys_class.Size = new Size(267, 84);
            this.clb_sys_class.TabIndex = 53;
            // 
            // FormNewSystem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(434, 351);
            this.Controls.Add(this.clb_sys_class);
            this.Controls.Add(this.lbl_ds_class);
            this.Controls.Add(this.cbb_ds_class);
            this.Controls.Add(this.lbl_sys_class);
            this.Controls.Add(this.txt_memo);
            this.Controls.Add(this.txt_ver);
            this.Controls.Add(this.txt_sys_name);
            this.Controls.Add(this.cbb_corp);
            this.Controls.Add(this.lbl_corp_name);
            this.Controls.Add(this.lbl_sys_name);
            this.Controls.Add(this.lbl_ver);
            this.Controls.Add(this.lbl_memo);
            this.MinimumSize = new Size(450, 390);
            this.Name = "FormNewSystem";
            this.Text = "新建系统";
            this.Controls.SetChildIndex(this.lbl_memo, 0);
            this.Controls.SetChildIndex(this.lbl_ver, 0);
            this.Controls.SetChildIndex(this.pnl_bottom, 0);
            this.Controls.SetChildIndex(this.lbl_sys_name, 0);
            this.Controls.SetChildIndex(this.lbl_corp_name, 0);
            this.Controls.SetChildIndex(this.cbb_corp, 0);
            this.Controls.SetChildIndex(this.txt_sys_name, 0);
            this.Controls.SetChildIndex(this.txt_ver, 0);
            this.Controls.SetChildIndex(this.txt_memo, 0);
            this.Controls.SetChildIndex(this.lbl_sys_class, 0);
            this.Controls.SetChildIndex(this.cbb_ds_class, 0);
            this.Controls.SetChildIndex(this.lbl_ds_class, 0);
            this.Controls.SetChildIndex(this.clb_sys_class, 0);
            this.pnl_bottom.ResumeLayout(false);
            ((ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
