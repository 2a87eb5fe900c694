/*
 * A WinForms dialog that adds, copies or edits one web interface task, which reads records from a
 * form in one data source and writes them to a form in another. The constructor picks or copies
 * the task and fills the data-source lists, and LoadUI binds the controls to the task and selects
 * the saved sources and forms. Choosing a source loads that system's forms into the form combo,
 * and choosing a read form narrows the time units offered. On OK, the input is checked, the
 * settings are posted to the server as one form-encoded request, and curTask is reloaded from the
 * server's answer. The other tabs are filled lazily each time they are opened: statistics from the
 * server, the call URLs, and the SQL for the result-log table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyraRo.Helper;
using cyraRo.BO.Web;
using cyraRo.Res;
using cyraRo.Intf;
using cyraRo.Log;
using cyraRo.Intf.Web;
using cyraRo.Misc;
using cyraRo.common;
using cyraRo.Sys;

namespace cyraRo.UserTask
{
    public partial class FormIntf : cyraRo.UI.FormDialog
    {
        #region 系统表单相关
        #endregion

        #region 界面变量定义
        /// <summary>
        /// The task being edited. In Add and Edit mode it is the caller's own object, so bound
        /// controls write straight into it; in CopyAs mode it is a fresh copy. DoSave and
        /// btn_buy_Click replace or refresh it with the server's copy.
        /// </summary>
        public  WebTaskDataEntity curTask;
        /// <summary>
        /// Backing field for ListCheckBox, built on first use so the seven weekday boxes are kept
        /// in a fixed order.
        /// </summary>
        List<CheckBox> listCheckBox = null;
        /// <summary>
        /// Used only to log the field map after the mapping dialog is confirmed.
        /// </summary>
        AppShare AppInst = AppShare.Instance;
        /// <summary>
        /// Pairs of data source id and full display name, filled by the constructor from
        /// App.WebDataSourceList.
        /// </summary>
        List<KeyValuePair<string, string>> fromSystemList = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Separate list for the write-source combo; see the constructor for why it is a copy.
        /// </summary>
        List<KeyValuePair<string, string>> toSystemList;
        List<KeyValuePair<string, string>> wbSystemList;
        /// <summary>
        /// Data source picked in the read combo; DoSave takes its ds_id and sys_id.
        /// </summary>
        WebDsDataEntity fromDsEntity;
        /// <summary>
        /// Data source picked in the write combo, used by DoSave the same way.
        /// </summary>
        WebDsDataEntity toDsEntity;
        #endregion

        #region 界面控件定义


        #endregion

        #region 接口统计表结构定义
        /// <summary>
        /// These fields are created and wired together in InitializeComponent; dt_stat is named
        /// t_intf_stat and keyed on stat_name.
        /// </summary>
        DataSet ds_main;//数据集
        DataTable dt_stat;//表
        DataColumn dc_stat_no;//字段   序号
        DataColumn dc_stat_key;//字段  项
        DataColumn dc_stat_value;//字段  值
        DataColumn dc_stat_name;//字段   项英文名
        #endregion
        /// <summary>
        /// In CopyAs mode the task is copied so the caller's entity stays untouched, and its ztcode
        /// is reset to "10" before anything is shown. All three modes build the same source list
        /// from App.WebDataSourceList.
        /// </summary>
        public FormIntf(DataActionEnum dataAction, WebTaskDataEntity argTask)
        {
            InitializeComponent();

            this.DataAction = dataAction;


            if (this.DataAction == DataActionEnum.CopyAs)
            {
                curTask = new WebTaskDataEntity();
                curTask.CopyFrom(argTask);
                curTask.ztcode = "10";
                foreach (WebDsDataEntity ds in App.WebDataSourceList.data)
                    fromSystemList.Add(new KeyValuePair<string, string>(ds.ds_id, ds.ds_full_name));

            }
            else if (this.DataAction == DataActionEnum.Add)
            {
                foreach (WebDsDataEntity ds in App.WebDataSourceList.data)
                    fromSystemList.Add(new KeyValuePair<string, string>(ds.ds_id, ds.ds_full_name));
                curTask = argTask;

            }
            else if (this.DataAction == DataActionEnum.Edit)
            {

                foreach (WebDsDataEntity ds in App.WebDataSourceList.data)
                    fromSystemList.Add(new KeyValuePair<string, string>(ds.ds_id, ds.ds_full_name));
                curTask = argTask;
            }

            // Each combo gets its own list. ComboBoxes bound to the same list object in one
            // BindingContext share a currency position, so picking a read source would also move
            // the write and result-log combos.
            toSystemList = fromSystemList.ToList();
            wbSystemList = fromSystemList.ToList();
        }

        /// <summary>
        /// The order of steps matters: time units and bindings come first, then the source combos
        /// are bound with their handlers detached, and only then are saved values selected so the
        /// handlers fill the dependent form combos.
        /// </summary>
        protected override void LoadUI()
        {
            if (this.DesignMode)
                return;

            base.LoadUI();
            this.SetFormCenter();

            grid_stat.AutoGenerateColumns = false;
            grid_stat.BackgroundColor = Color.White;
            grid_intf_log.BackgroundColor = Color.White;

            foreach (TabPage p in this.tab_main.TabPages)
            {
                p.BackColor = App.TabPageBackColor;
                p.Padding = new Padding(0);
                p.Margin = new Padding(0);
            }

            BindTimeUnit("" );


            this.SetBindings();


            // Detached so that rebinding and clearing the combos does not trigger form lookups on
            // the server for the default first item.
            this.cbb_from_sys_no.SelectedValueChanged -= cbb_from_sys_no_SelectedValueChanged;
            this.cbb_to_sys_no.SelectedValueChanged -= cbb_to_sys_no_SelectedValueChanged;
            this.cbb_wb_sys_no.SelectedValueChanged -= cbb_wb_sys_no_SelectedValueChanged;

            this.BindSys(this.cbb_from_sys_no, this.fromSystemList);
            this.BindSys(this.cbb_to_sys_no, this.toSystemList);
            this.BindSys(this.cbb_wb_sys_no, this.wbSystemList);

            // Binding a non-empty list selects its first item automatically; -1 clears that so
            // nothing is chosen until the task's own values are applied.
            this.cbb_from_sys_no.SelectedIndex = -1;
            this.cbb_to_sys_no.SelectedIndex = -1;
            this.cbb_wb_sys_no.SelectedIndex = -1;


            this.cbb_from_sys_no.SelectedValueChanged += cbb_from_sys_no_SelectedValueChanged;
            this.cbb_to_sys_no.SelectedValueChanged += cbb_to_sys_no_SelectedValueChanged;
            this.cbb_wb_sys_no.SelectedValueChanged += cbb_wb_sys_no_SelectedValueChanged;



            this.txt_net_port.Text = App.Instance.NetPort;
            this.txt_net_ip.Text = App.Instance.NetIp;

            if (this.DataAction == DataActionEnum.Add)
            {
                this.Text = "新增接口";
                // With the handler attached again, this selection fires
                // cbb_from_sys_no_SelectedValueChanged, which loads that system's forms and picks
                // the first.
                if (this.cbb_from_sys_no.Items.Count > 0) this.cbb_from_sys_no.SelectedIndex = 0;
                if (this.cbb_to_sys_no.Items.Count > 0) this.cbb_to_sys_no.SelectedIndex = 0;

                // A new task has no server id yet, so the statistics, log, URL and result pages
                // are taken off the tab control by clearing their parent.
                this.page_intf_sum.Parent = null;
                this.page_intf_log.Parent = null;
                this.page_intf_url.Parent = null;
                this.page_run_result.Parent = null;

                this.cb_is_enabled.Checked = true;
                this.cb_is_enabled.Enabled = true;
            }
            else
            {
                if (this.DataAction == DataActionEnum.Edit)
                    this.Text = "修改接口";
                else if (this.DataAction == DataActionEnum.CopyAs)
                    this.Text = "复制接口";




                // Points the log and statistics grid columns at their data fields before any tab
                // with a grid is shown.
                this.BuildDataGrid();

               
                {
                    bool bEnabled = true;
                    this.cbb_from_sys_no.Enabled = bEnabled;
                    this.cbb_from_intf_no.Enabled = bEnabled;
                    this.cbb_to_sys_no.Enabled = bEnabled;
                    this.cbb_to_intf_no.Enabled = bEnabled;

                    this.btn_add_sys.Visible = bEnabled;


                    // Source must be set before form: setting the source fires its handler, which
                    // refills the form combo and selects index 0, and only then can the saved form
                    // id be matched.
                    this.cbb_from_sys_no.SelectedValue = this.curTask.c_ds_id;
                    this.cbb_from_intf_no.SelectedValue = this.curTask.c_bd_id;
                    this.cbb_wb_sys_no.SelectedValue = curTask.log_ds_id;
                    this.cbb_to_sys_no.SelectedValue = this.curTask.x_ds_id;
                    this.cbb_to_intf_no.SelectedValue = this.curTask.x_bd_id;

                    // hlxq holds 1-based weekday numbers matching the box order, Monday first.
                    // Example: hlxq {6, 7} checks checkBox6 and checkBox7, the Saturday and Sunday
                    // boxes.
                    int[] hlxq = this.curTask.hlxq;

                    for(int i=1;i<=this.ListCheckBox.Count;i++)
                    {
                        this.ListCheckBox[i - 1].Checked = hlxq.Contains(i);
                    }

                    this.chk_save_result.Checked = this.curTask.is_save_result == StrRes.num_1;


                    // Setting Checked raises cb_is_enabled_CheckedChanged whenever the value
                    // differs from the current state, which rewrites curTask.ztcode.
                    this.cb_is_enabled.Checked = (this.curTask.ztcode == StrRes.csf_ztcode_normal);
                    this.cb_is_enabled.Enabled = !(this.curTask.ztcode == StrRes.csf_ztcode_invalid);


                }
            }

        }




        #region 绑定数据源及界面展示


        /// <summary>
        /// Two-way bindings from the settings controls to curTask properties named by StrRes;
        /// formatting is on so numeric and date properties are converted to and from text.
        /// </summary>
        private void SetBindings()
        {

            this.txt_where.DataBindings.Add("Text", this.curTask, StrRes.csf_tj, true);
            this.txt_intf_interval.DataBindings.Add("Text", this.curTask, StrRes.csf_yxjg, true);

            this.cbb_time_unit.DataBindings.Add("SelectedValue", this.curTask, StrRes.csf_time_unit, true);
            this.txt_no_resp.DataBindings.Add("Text", this.curTask, StrRes.csf_task_time_out, true);
            this.txt_max_mem.DataBindings.Add("Text", this.curTask, StrRes.csf_max_mem, true);

            this.lbl_intf_out_date.DataBindings.Add("Text", this.curTask, StrRes.csf_out_date, true);
            this.lbl_zt.DataBindings.Add("Text", this.curTask, StrRes.csf_zt, true);
            this.txt_per_read.DataBindings.Add("Text", this.curTask, StrRes.csf_per_read,true);
            this.txt_per_save.DataBindings.Add("Text", this.curTask, StrRes.csf_per_save, true);

        }

        /// <summary>
        /// Column names map to data fields by dropping the prefix and lowering case. Example:
        /// col_log_time becomes log_time and col_stat_key becomes stat_key, matching the dt_stat
        /// column names.
        /// </summary>
        private void BuildDataGrid()
        {

            //列
            grid_intf_log.AutoGenerateColumns = false;
            foreach (DataGridViewColumn col in grid_intf_log.Columns)
            {
                string name = col.Name.Replace("col_", "");
                col.DataPropertyName = name.ToLower();
            }
            //行
            grid_intf_log.DataSource = MemDbLog.MemLogTable;


            //列
            grid_stat.AutoGenerateColumns = false;
            foreach (DataGridViewColumn col in grid_stat.Columns)
            {
                string name = col.Name.Replace("col_", "");
                col.DataPropertyName = name.ToLower();
            }


        }


        /// <summary>
        /// Returns false with no task, or when editing a task whose IsValidZtCode is true; every
        /// other case returns true.
        /// </summary>
        private bool CanSelectSysForm()
        {

            if (this.curTask == null)
                return false;

            if (DataAction== DataActionEnum.Edit && this.curTask.IsValidZtCode)
                return false;

            

            if( this.DataAction==DataActionEnum.CopyAs)
            {
                return true;
            }


            return true;


        }



        #endregion





        #region 运行统计

        /// <summary>
        /// Rebuilt from the server each time the statistics tab is opened; an Add task gets a blank
        /// entity, and AddIntfStat leaves the table empty in that mode.
        /// </summary>
        private void BuildStatTable()
        {
            DataTable dtTmp = this.ds_main.Tables["t_intf_stat"];
            WebTaskDataEntity tmpEntity = null;
            if (DataAction == DataActionEnum.Add)
                tmpEntity = new WebTaskDataEntity();
            else
                tmpEntity=this.curTask;
            this.AddIntfStat(dtTmp, tmpEntity);

        }

        /// <summary>
        /// Replaces every cached form of the given system with the server's list; if the request
        /// fails the cache is left as it was.
        /// </summary>
        private void LoadSystemForm(string sysId, bool bRefresh = false)
        {

            WebFormListEntity webForms = new WebFormListEntity();

            WebReturnResult apiResult = AxWeb.GetFormListBySystemId(sysId, ref webForms);

            if (!apiResult.IsSuccessful)
                return;

            List<WebFormDataEntity> listFormRemove = App.WebFormList.data.Where(r => r.xt_id == sysId).ToList();
            foreach (WebFormDataEntity formRemove in listFormRemove)
                App.WebFormList.data.Remove(formRemove);


            foreach (WebFormDataEntity item in webForms.data)
            {

                App.WebFormList.data.Add(item);
            }
        }

        /// <summary>
        /// Rows are cleared first because stat_name is the primary key, so adding the same six
        /// names a second time would break the unique constraint.
        /// </summary>
        private void AddIntfStat(DataTable dtStat, WebTaskDataEntity tmpEntity)
        {

            dtStat.Rows.Clear();
            if (DataAction == DataActionEnum.Add)
                return;

            DataRow drTmp = dtStat.NewRow();
            // One server call supplies all six figures; stat_no "10" to "60" gives each row its
            // place in the list.
            TaskRunInfoResult res = AxWeb.GetInterfaceRunInfo(tmpEntity._id);
            AddIntfStatItem(drTmp, "10", "ActiveDate", "启用日期", res.data.active_date);


            dtStat.Rows.Add(drTmp);

            drTmp = dtStat.NewRow();
            AddIntfStatItem(drTmp, "20", "UsedDays", "启用天数", res.data.active_days.ToString());


            dtStat.Rows.Add(drTmp);

            drTmp = dtStat.NewRow();
            AddIntfStatItem(drTmp, "30", "RunTimes", "运行次数", res.data.run_count_total.ToString());


            dtStat.Rows.Add(drTmp);

            drTmp = dtStat.NewRow();
            AddIntfStatItem(drTmp, "40", "RunSuccessfulTimes", "成功次数", res.data.run_count_ok.ToString());


            dtStat.Rows.Add(drTmp);

            drTmp = dtStat.NewRow();
            AddIntfStatItem(drTmp, "50", "RunFailedTimes", "失败次数", res.data.run_count_err.ToString());


            dtStat.Rows.Add(drTmp);

            drTmp = dtStat.NewRow();
            // The total data size is turned into a readable size string by
            // ConvertDataSize.GetSizeEx.
            AddIntfStatItem(drTmp, "60", "NetworkFlow", "流量", ConvertDataSize.GetSizeEx(res.data.data_size_total));


            dtStat.Rows.Add(drTmp);


        }

        /// <summary>
        /// strName goes into the key column stat_name and strKey into the shown label stat_key, so
        /// the argument names and column names are crossed.
        /// </summary>
        private void AddIntfStatItem(DataRow drTmp, string strNo, string strName, string strKey, string strValue)
        {

            drTmp["stat_no"] = strNo;
            drTmp["stat_name"] = strName;
            drTmp["stat_key"] = strKey;
            drTmp["stat_value"] = strValue;

        }





        #endregion





        #region 确认保存

        /// <summary>
        /// An empty run interval becomes "10", but it is written back only after both forms are
        /// known to be chosen. Every weekday box checked is rejected, since the task would then
        /// never run.
        /// </summary>
        protected override bool IsValidInput()
        {
            string strIntf = this.txt_intf_interval.Text;
            if (string.IsNullOrEmpty(strIntf))
                strIntf = "10";

            if (this.cbb_from_intf_no.SelectedValue == null)
            {
                error.SetError(cbb_from_intf_no, "请选择读表单");
                MessageBox.Show("请选择读表单");
                return false;
            }

            if (this.cbb_to_intf_no.SelectedValue == null)
            {
                error.SetError(cbb_to_intf_no, "请选择写表单");
                MessageBox.Show("请选择写表单");
                return false;
            }

           this.txt_intf_interval.Text = strIntf;

            int nCount = 0;
            for (int i = 1; i <= this.ListCheckBox.Count; i++)
                if (this.ListCheckBox[i - 1].Checked)
                    nCount++;
            if (nCount == this.listCheckBox.Count)
            {
                //全部排除了  没有工作日了 这样是不行的 
                MessageBox.Show("请选择正确的忽略星期");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Boxes in weekday order, Monday at index 0; the 1-based day number is index plus one.
        /// </summary>
        private List<CheckBox> ListCheckBox
        {
            get
            {
                if(null== this.listCheckBox)
                    this.listCheckBox = new List<CheckBox>() { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7 };


                return this.listCheckBox;
            }
            set => this.listCheckBox = value;

        }

        /// <summary>
        /// DialogResult is reset first so a failed check or save keeps the dialog open; only after
        /// a successful save are the port and IP saved to App.Instance and the dialog closed with
        /// OK.
        /// </summary>
        protected override void DoOkClick()
        {

            this.DialogResult = System.Windows.Forms.DialogResult.None;
            if (!this.IsValidInput())
                return;

            if (!this.DoSave())
                return;

            App.Instance.NetPort = this.txt_net_port.Text.Trim();
            App.Instance.NetIp = this.txt_net_ip.Text.Trim();


            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();

        }

        /// <summary>
        /// Builds a form-encoded request from the controls and posts it to the add or update API.
        /// It returns true when the server answers with code num_0 or num_1, after reloading
        /// curTask; any other code shows the code and message, and an exception is logged and
        /// returns false.
        /// </summary>
        private bool DoSave()
        {

            string strFieldMap = JsonHelper.SerializeObject(this.curTask.field_map);
            string strAction = EnumHelper.GetDataActionDesc(this.DataAction);


            string strPerRead = this.txt_per_read.Text.Trim();
            string strPerSave = this.txt_per_save.Text.Trim();
            // Blank per-read or per-save counts fall back to 1; non-numeric text throws
            // FormatException in Convert.ToInt32, which the catch below logs as a failed save.
            int nPerRead = string.IsNullOrEmpty(strPerRead) ? 1 : Convert.ToInt32(strPerRead);
            int nPerSave = string.IsNullOrEmpty(strPerSave) ? 1 : Convert.ToInt32(strPerSave);
            String strWbDsId = "";
            // No result-log source chosen sends an empty log_ds_id.
            if (!(this.cbb_wb_sys_no.SelectedIndex == -1))
            {
                strWbDsId = this.cbb_wb_sys_no.SelectedValue.ToString();
            }
            try
            {

                NameValueCollection nvTaskParam = new NameValueCollection()
                {

                  { "c_ds_id", this.fromDsEntity.ds_id},
                  { "c_xt_id", this.fromDsEntity.sys_id },
                    { "c_bd_id", this.cbb_from_intf_no.SelectedValue.ToString() },
                    { "x_ds_id", this.toDsEntity.ds_id},
                    { "x_xt_id", this.toDsEntity.sys_id },
                    { "x_bd_id", this.cbb_to_intf_no.SelectedValue.ToString() },
                    
                    { "yxjg",  this.txt_intf_interval.Text},
                    { "tj", this.txt_where.Text},
                    { StrRes.csf_field_map ,  strFieldMap },
                    { StrRes.csf_time_unit ,  this.cbb_time_unit.SelectedValue.ToString()},
                    { StrRes.csf_task_time_out ,  this.txt_no_resp.Text},
                    { "max_mem", this.txt_max_mem.Text},
                    { StrRes.csf_access_token, App.Instance.Access_Token },
                    { StrRes.csf_is_enabled , this.cb_is_enabled.Checked ? StrRes.num_1 : StrRes.num_0 },
                    { StrRes.csf_per_read , nPerRead.ToString() },
                    { StrRes.csf_per_save, nPerSave.ToString() },
                    { StrRes.csf_log_ds_id, strWbDsId },
                    { StrRes.csf_is_save_result, this.chk_save_result.Checked ? StrRes.num_1 : StrRes.num_0 }
                 };


                // Ignored days are sent as an indexed array. Example: Saturday and Sunday checked
                // gives hlxq[0]=6 and hlxq[1]=7.
                int i = 0; 
                for (int ck = 1; ck<=this.ListCheckBox.Count; ck++)
                    if(this.ListCheckBox[ck-1].Checked)
                    {
                        nvTaskParam.Add(string.Format("hlxq[{0}]", i), ck.ToString());
                        i++;
                    }

                string strApi = StrRes.cs_cyraro_base_url;
                // Copy is saved as a new task; only Edit updates an existing one, and that needs
                // the task id added.
                if (DataAction == DataActionEnum.Add || DataAction == DataActionEnum.CopyAs)
                {
                    strApi += StrRes.cs_api_interface_add;
                }
                else
                {
                    strApi += StrRes.cs_api_interface_update;
                    nvTaskParam.Add( StrRes.csf_id,this.curTask._id);
                }



                string strRet = AxWeb.DoWebPost(strApi, nvTaskParam);
                string strCode = JsonHelper.GetJsonItemValue(strRet, StrRes.csf_code);
                string strMsg = JsonHelper.GetJsonItemValue(strRet, StrRes.csf_msg);
                if (strCode == StrRes.num_0)
                {
                    if (DataAction == DataActionEnum.Add || DataAction == DataActionEnum.CopyAs)
                    {
                        // The new id is read from the data object of the reply so the full saved
                        // task can be fetched.
                        string strData = JsonHelper.GetJsonItemValue(strRet, StrRes.csf_data);
                        string strId = JsonHelper.GetJsonItemValue(strData, StrRes.csf_id);
                       this.curTask= AxWeb.GetUserInterfaceById(strId);
                    }
                    else
                    {
                        this.curTask =AxWeb.GetUserInterfaceById(this.curTask._id);
                    }

                    return true;
                }
                else if (strCode == StrRes.num_1)
                {
                    string strData = JsonHelper.GetJsonItemValue(strRet, StrRes.csf_data);
                    string strId = JsonHelper.GetJsonItemValue(strData, StrRes.csf_id);
                    this.curTask = AxWeb.GetUserInterfaceById(strId);
                    return true;
                }
                else
                {
                    MessageBox.Show(this, string.Format("{0},{1}", strCode, strMsg), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception exp)
            {

                AppLog.Info(new LogEntity { LogLevel="error", Msg = string.Format("{0}提交接口出错:{1}", strAction, exp.Message) });

                return false;
            }
        }
        #endregion





        #region  绑定关键下拉列表



        /// <summary>
        /// Opens the data-source dialog for a new, blank source.
        /// </summary>
        private void btn_add_sys_Click(object sender, EventArgs e)
        {

            WebDsDataEntity tmpDsEntity = new WebDsDataEntity();
            using (FormDataSource frm = new FormDataSource(DataActionEnum.Add, tmpDsEntity))
            {
                frm.Text = "添加系统";
                frm.ShowDialog();

            
            }
        }

        /// <summary>
        /// Stores the picked source for DoSave and reloads the read-form combo for its system. The
        /// read-form handler is detached during the rebind so clearing the combo does not query the
        /// server, then attached again before index 0 is picked so that choice narrows the time
        /// units.
        /// </summary>
        private void cbb_from_sys_no_SelectedValueChanged(object sender, EventArgs e)
        {
            this.cbb_from_intf_no.SelectedValueChanged -= cbb_from_intf_no_SelectedValueChanged;

            if (cbb_from_sys_no.SelectedValue == null)
                return;

            string strDsId = cbb_from_sys_no.SelectedValue.ToString();
            this.fromDsEntity = App.WebDataSourceList.data.FirstOrDefault(r => r.ds_id == strDsId);




            this.BindSystemForm(fromDsEntity.sys_id, this.cbb_from_intf_no);



            this.cbb_from_intf_no.SelectedIndex =-1;
            this.cbb_from_intf_no.SelectedValueChanged += cbb_from_intf_no_SelectedValueChanged;

            if (this.cbb_from_intf_no.Items.Count > 0)
                this.cbb_from_intf_no.SelectedIndex = 0;
        }

        /// <summary>
        /// With no form picked, the time units are filled only if empty; a picked form has its
        /// definition fetched to learn which units to leave out.
        /// </summary>
        private void cbb_from_intf_no_SelectedValueChanged(object sender, EventArgs e)
        {
            

            if ( this.cbb_from_intf_no.SelectedIndex==-1)
            {
                if (this.cbb_time_unit.Items.Count == 0)
                    BindTimeUnit("");

                return;
            }
            string strIntfNo = this.cbb_from_intf_no.SelectedValue.ToString();
            if(string.IsNullOrEmpty(strIntfNo))
            {
                BindTimeUnit("");
                return;
            }


            string strIgnoreTimeUnit = this.GetIgnoreTimeUnit(strIntfNo);

            this.BindTimeUnit(strIgnoreTimeUnit);
        }

        /// <summary>
        /// Posts the form id with the access token and returns the data item buxianshiriqi of the
        /// reply. On a code other than s_ok it shows the error and returns empty, which
        /// BindTimeUnit treats as offering every unit.
        /// </summary>
        private string GetIgnoreTimeUnit(string strIntfNo)
        {

                NameValueCollection nvTaskParam = new NameValueCollection()
                {

                    { StrRes.csf_id,strIntfNo},
                    { StrRes.csf_access_token, App.Instance.Access_Token }
                };

                string strUrl = StrRes.cs_cyraro_base_url + StrRes.cs_Api_Form_Get;
                string strRet = AxWeb.DoWebPost(strUrl, nvTaskParam);
                string resCode = JsonHelper.GetJsonItemValue(strRet, StrRes.csf_code);
                string resMsg = JsonHelper.GetJsonItemValue(strRet, StrRes.csf_msg);
                if (resCode != StrRes.s_ok)
                {
                    MessageBox.Show(this, String.Format("{0},{1}", resCode, resMsg), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return "";
                }
                string data = JsonHelper.GetJsonItemValue(strRet, StrRes.csf_data);
                string strIgnoreTimeUnit = JsonHelper.GetJsonItemValue(data, "buxianshiriqi");

                return strIgnoreTimeUnit;
        }



        /// <summary>
        /// 绑定时间单位
        /// </summary>
        /// <param name="strIgnoreTimeUnit">时间单位</param>
        private void BindTimeUnit(string strIgnoreTimeUnit)
        {
            // Keys are the unit codes stored on the task and values the shown names; a unit's
            // letter anywhere in the ignore string removes it. Example: "hm" leaves only seconds.
            Dictionary<string, string> dcIgnoreTimeUnitDef = new Dictionary<string, string>()
            {
                {"h", "小时" },
                {"m", "分钟" },
                {"s", "秒"}

            };

            // Members and data source are cleared before Items.Clear, since a combo's items cannot
            // be cleared while a data source is set.
            cbb_time_unit.DisplayMember = null;
            cbb_time_unit.ValueMember = null;

            cbb_time_unit.DataSource = null;
            cbb_time_unit.Items.Clear();

            BindingSource bsIgnoreTimeUnit = new BindingSource();
            if (!string.IsNullOrEmpty(strIgnoreTimeUnit))
            {
                if (strIgnoreTimeUnit.IndexOf("h") != -1)
                    dcIgnoreTimeUnitDef.Remove("h");
                if (strIgnoreTimeUnit.IndexOf("m") != -1)
                    dcIgnoreTimeUnitDef.Remove("m");
                if (strIgnoreTimeUnit.IndexOf("s") != -1)
                    dcIgnoreTimeUnitDef.Remove("s");
            }
            // Set after the removals: the binding source copies the dictionary's entries.
            bsIgnoreTimeUnit.DataSource = dcIgnoreTimeUnitDef;

            cbb_time_unit.DataSource = bsIgnoreTimeUnit;
            cbb_time_unit.DisplayMember = "Value";
            cbb_time_unit.ValueMember = "Key";
            // The task's stored unit is restored when present; otherwise seconds is chosen.
            cbb_time_unit.SelectedValue = (this.curTask != null && this.curTask.sjfl != null)? this.curTask.sjfl.ToString():"s";
            // A unit the form skips is not offered; the first one left is taken instead.
            if (cbb_time_unit.SelectedIndex == -1 && cbb_time_unit.Items.Count > 0)
                cbb_time_unit.SelectedIndex = 0;
        }



        /// <summary>
        /// Stores the picked write source for DoSave and fills the write-form combo with its
        /// system's forms, picking the first if any.
        /// </summary>
        private void cbb_to_sys_no_SelectedValueChanged(object sender, EventArgs e)
        {

            if (cbb_to_sys_no.SelectedValue == null)
                return;

            string toDsId = cbb_to_sys_no.SelectedValue.ToString();
            this.toDsEntity = App.WebDataSourceList.data.FirstOrDefault(r => r.ds_id == toDsId);

            BindSystemForm(toDsEntity.sys_id, cbb_to_intf_no);

            if (this.cbb_to_intf_no.Items.Count > 0)
                this.cbb_to_intf_no.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebinds a source combo from scratch to the given id and name pairs, showing the name and
        /// keeping the id as the value.
        /// </summary>
        private void BindSys(ComboBox cbbSys, List<KeyValuePair<string, string>> systemList)
        {
            cbbSys.DisplayMember = null;
            cbbSys.ValueMember = null;

            cbbSys.DataSource = null;
            cbbSys.Items.Clear();
            cbbSys.DataSource = systemList;
            cbbSys.DisplayMember = "Value";
            cbbSys.ValueMember = "Key";


        }

        /// <summary>
        /// Forms of each system are fetched from the server once and cached in App.WebFormList,
        /// with App.sysFormFlags marking systems already loaded. A failed fetch leaves the combo
        /// empty and the flag unset, so the next call tries again.
        /// </summary>
        private void BindSystemForm(string strSysId, ComboBox cbbIntf)
        {
            cbbIntf.DisplayMember = null;
            cbbIntf.ValueMember = null;

            cbbIntf.DataSource = null;
            cbbIntf.Items.Clear();

            if (!App.sysFormFlags[strSysId])
            {


                WebFormListEntity webForms = new WebFormListEntity();

                WebReturnResult apiResult = AxWeb.GetFormListBySystemId(strSysId, ref webForms);

                if (!apiResult.IsSuccessful)
                    return;


                foreach (WebFormDataEntity item in webForms.data)
                {

                    // An entry with the same id and system is removed first so the cache holds one
                    // copy of each form.
                    WebFormDataEntity oldTmpEntity = App.WebFormList.data.FirstOrDefault(r => r._id == item._id && r.xt_id == item.xt_id);

                    if (null != oldTmpEntity)
                        App.WebFormList.data.Remove(oldTmpEntity);

                    App.WebFormList.data.Add(item);
                }

                App.sysFormFlags[strSysId] = true;
            }

            // Lists the cached forms of this system as form id and form name pairs.
            List<KeyValuePair<string, string>> dc = (from webFormItem in  App.WebFormList.data.Where(r => r.xt_id == strSysId)
                                                     select new KeyValuePair<string, string>(webFormItem._id, webFormItem.bdmc)).ToList();



            cbbIntf.DataSource = dc;
            cbbIntf.DisplayMember = "Value";
            cbbIntf.ValueMember = "Key";

        }



        /// <summary>
        /// A new task is saved first so it has a server id to buy time for. After the purchase
        /// dialog returns OK, the task is reloaded and copied into the existing curTask, so
        /// bindings to that object stay in place while the date, status and combo states are
        /// refreshed.
        /// </summary>
        private void btn_buy_Click(object sender, EventArgs e)
        {

            if(this.DataAction==DataActionEnum.Add)
                if (!this.DoSave())
                    return;
            

            using (FormConfirm frm = new FormConfirm(this.curTask))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //更新信息
                    WebTaskDataEntity newEntity = AxWeb.GetUserInterfaceById(this.curTask._id);
                    if(null!= newEntity)
                    {
                        this.curTask.CopyFrom(newEntity);
                        this.lbl_intf_out_date.Text = this.curTask.dqsj;
                        this.lbl_zt.Text = this.curTask.zt;

                        bool bCanSelect = this.CanSelectSysForm();
                        this.cbb_from_sys_no.Enabled = bCanSelect;
                        this.cbb_from_intf_no.Enabled = bCanSelect;
                        this.cbb_to_sys_no.Enabled = bCanSelect;
                        this.cbb_to_intf_no.Enabled = bCanSelect;
                    }
                }

            }
        }

        #endregion

        /// <summary>
        /// Tabs are filled each time they are selected, so the statistics are fetched again on
        /// every visit.
        /// </summary>
        private void tab_main_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(this.tab_main.SelectedTab == page_intf_sum)
            {
                //统计
                this.BuildStatTable();
                this.grid_stat.DataSource = ds_main.Tables["t_intf_stat"];

            }else if(this.tab_main.SelectedTab == page_intf_url)
            {
                //调用地址页面
                this.txt_www_url.Text = curTask.url;
                this.ShowLocalUrl();
            }else if(this.tab_main.SelectedTab== page_run_result)
            {
                this.BuildRunResultLogTable();
            }
        }

        /// <summary>
        /// Builds the create-table SQL that the chosen result-log data source must hold.
        /// </summary>
        private void BuildRunResultLogTable()
        {
            // With no data source chosen, or none to choose from, the SQL box is left empty.
            if (this.cbb_wb_sys_no.Items.Count == 0 || this.cbb_wb_sys_no.SelectedValue == null)
            {
                this.txt_sql.Text = "";
                return;
            }

            // The table name is tied to the task id. Example: task id "abc" gives
            // "cyraro_data_log_abc".
            string strTable = StrRes.s_data_log + this.curTask._id;

            // {0} receives the table name; the table has a text key, a success flag, ten text
            // remark columns and a creation time.
            string strSql = "create table {0}(\r\n" +
	        "\tpk_id\ttext\tprimary key,\r\n" +
	        "\tis_successed\ttext,\r\n" +
	        "\tremark01\ttext,\r\n" +
	        "\tremark02\ttext,\r\n" +
	        "\tremark03\ttext,\r\n" +
	        "\tremark04\ttext,\r\n" +
	        "\tremark05\ttext,\r\n" +
	        "\tremark06\ttext,\r\n" +
	        "\tremark07\ttext,\r\n" +
	        "\tremark08\ttext,\r\n" +
	        "\tremark09\ttext,\r\n" +
	        "\tremark10\ttext,\r\n" +
            "\tcrt_time\ttimestamp without time zone\r\n"+
            ")\r\n";

            string strDsId = this.cbb_wb_sys_no.SelectedValue.ToString();
            WebDsDataEntity dsEntity = App.WebDataSourceList.data.FirstOrDefault(r => r._id.Equals(strDsId));

            this.txt_sql.Text = string.Format(strSql, strTable);


        }

        /// <summary>
        /// Checking input first guarantees both form combos have a selection, so the ids copied
        /// into curTask are the ones the mapping dialog reads.
        /// </summary>
        private void Btn_field_map_Click(object sender, EventArgs e)
        {
            
            if (!this.IsValidInput())
                return;
            string intfToNo = cbb_to_intf_no.SelectedValue.ToString();
            string intfFromNo = cbb_from_intf_no.SelectedValue.ToString();
            this.curTask.c_bd_id = intfFromNo;
            this.curTask.x_bd_id = intfToNo;
            using (FormFieldMap frm = new FormFieldMap(this.curTask))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK the chosen mapping is logged as JSON; Cancel leaves the task
                    // unchanged.
                    AppInst.Info(new LogEntity { Msg = JsonHelper.SerializeObject(frm.FieldMapTable) });
                }
                else
                {
                  return;
                }
            }

        }




        /// <summary>
        /// Checked gives the normal status; unchecked gives the invalid status for a new task and
        /// the not-enabled status otherwise. The status label is then refreshed from curTask.zt.
        /// </summary>
        private void cb_is_enabled_CheckedChanged(object sender, EventArgs e)
        {
            string strOldZtCode = this.curTask.ztcode;
            if (this.cb_is_enabled.Checked)
            {
                this.curTask.ztcode = StrRes.csf_ztcode_normal;
            }
            else
            {
                if (this.DataAction == DataActionEnum.Add)
                    this.curTask.ztcode = StrRes.csf_ztcode_invalid;
                else
                    this.curTask.ztcode = StrRes.csf_ztcode_notenabled;
                    
            }


            this.lbl_zt.Text = this.curTask.zt;
        }

        /// <summary>
        /// An empty SQL box copies nothing and shows no message.
        /// </summary>
        private void btn_copy_sql_Click(object sender, EventArgs e)
        {
            string strText = this.txt_sql.Text.Trim();
            if (string.IsNullOrEmpty(strText))
                return;

            Clipboard.SetText(strText);

            MessageBox.Show("SQL已复制到剪贴板");
        }

        /// <summary>
        /// Keeps the LAN call URL in step with the port box.
        /// </summary>
        private void txt_net_port_TextChanged(object sender, EventArgs e)
        {
            this.ShowLocalUrl();
        }

        private void ShowLocalUrl()
        {

            string strIp = this.txt_net_ip.Text.Trim();
            string strPort = this.txt_net_port.Text.Trim();
            if (string.IsNullOrEmpty(strPort))
                strPort = StrRes.s_net_port;
            this.txt_net_url.Text = "http://" + strIp + ":" + strPort + "/" + "_id=" + this.curTask._id;
        }

        /// <summary>
        /// Keeps the LAN call URL in step with the IP box.
        /// </summary>
        private void txt_net_ip_TextChanged(object sender, EventArgs e)
        {
            this.ShowLocalUrl();
        }

        /// <summary>
        /// Picking another result-log source rebuilds the SQL shown on the result page.
        /// </summary>
        private void cbb_wb_sys_no_SelectedValueChanged(object sender, EventArgs e)
        {
            this.BuildRunResultLogTable();
        }
    }
}
