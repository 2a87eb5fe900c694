namespace cyraRo
{
    partial class FormMain
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tab_main = new System.Windows.Forms.TabControl();
            this.page_Intf = new System.Windows.Forms.TabPage();
            this.grid_task = new System.Windows.Forms.DataGridView();
            this.col__id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_zt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_FromFullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ToFullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_RunIntervalDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_IgnoreWeekDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_dqsj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_RunningDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_RunResultDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_SecondLeftDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.popMenuRun = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopyTaskId = new System.Windows.Forms.ToolStripMenuItem();
            this.miRunOne = new System.Windows.Forms.ToolStripMenuItem();
            this.miStopOne = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miRunAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miStopAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsIntf = new System.Windows.Forms.ToolStrip();
            this.sbtn_intf_new = new System.Windows.Forms.ToolStripButton();
            this.sbtn_intf_edit = new System.Windows.Forms.ToolStripButton();
            this.sbtn_intf_del = new System.Windows.Forms.ToolStripButton();
            this.sbtn_intf_copy_as = new System.Windows.Forms.ToolStripButton();
            this.sbtn_intf_refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sbtn_intf_run_one = new System.Windows.Forms.ToolStripButton();
            this.sbtn_intf_stop_one = new System.Windows.Forms.ToolStripButton();
            this.sbtn_intf_one_result = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.sbtn_intf_run_all = new System.Windows.Forms.ToolStripButton();
            this.sbtn_intf_stop_all = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.sbtn_intf_buy = new System.Windows.Forms.ToolStripButton();
            this.sbtn_test = new System.Windows.Forms.ToolStripButton();
            this.page_sys = new System.Windows.Forms.TabPage();
            this.split_sys = new System.Windows.Forms.SplitContainer();
            this.grid_ds = new System.Windows.Forms.DataGridView();
            this.col_sys_type_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sys_type_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ds_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ds_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sys_full_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sys_host = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sys_port = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ds_class = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sys_db_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sys_user_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tab_sys_intf = new System.Windows.Forms.TabControl();
            this.page_sys_intf = new System.Windows.Forms.TabPage();
            this.grid_form = new System.Windows.Forms.DataGridView();
            this.col_SeqNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_formtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_fenlei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_bdmc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_bz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ts_sys_form = new System.Windows.Forms.ToolStrip();
            this.sbtn_form_add = new System.Windows.Forms.ToolStripButton();
            this.sbtn_form_edit = new System.Windows.Forms.ToolStripButton();
            this.sbtn_form_del = new System.Windows.Forms.ToolStripButton();
            this.sbtn_form_refresh = new System.Windows.Forms.ToolStripButton();
            this.tsSys = new System.Windows.Forms.ToolStrip();
            this.sbtn_sys_new = new System.Windows.Forms.ToolStripButton();
            this.sbtn_sys_edit = new System.Windows.Forms.ToolStripButton();
            this.sbtn_sys_del = new System.Windows.Forms.ToolStripButton();
            this.sbtn_sys_refresh = new System.Windows.Forms.ToolStripButton();
            this.page_log = new System.Windows.Forms.TabPage();
            this.spliter_log = new System.Windows.Forms.SplitContainer();
            this.tv_log = new System.Windows.Forms.TreeView();
            this.spliter_log_txt = new System.Windows.Forms.SplitContainer();
            this.grid_log = new System.Windows.Forms.DataGridView();
            this.col_intf_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_begin_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_end_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_has_error = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_crt_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tab_log_txt = new System.Windows.Forms.TabControl();
            this.page_log_txt = new System.Windows.Forms.TabPage();
            this.txt_log_txt = new System.Windows.Forms.TextBox();
            this.tsLog = new System.Windows.Forms.ToolStrip();
            this.sbtn_log_clear = new System.Windows.Forms.ToolStripButton();
            this.sbtn_log_refresh = new System.Windows.Forms.ToolStripButton();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.page_option = new System.Windows.Forms.TabPage();
            this.lbl_clear_his_desc = new System.Windows.Forms.Label();
            this.lbl_logout_desc = new System.Windows.Forms.Label();
            this.btn_clear_his = new System.Windows.Forms.Button();
            this.btn_logout = new System.Windows.Forms.Button();
            this.page_help = new System.Windows.Forms.TabPage();
            this.wbHelp = new System.Windows.Forms.WebBrowser();
            this.tbHelp = new System.Windows.Forms.TextBox();
            this.page_update = new System.Windows.Forms.TabPage();
            this.wbUpdate = new System.Windows.Forms.WebBrowser();
            this.page_dev = new System.Windows.Forms.TabPage();
            this.page_about = new System.Windows.Forms.TabPage();
            this.wbAbout = new System.Windows.Forms.WebBrowser();
            this.popMenuTrayIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miShowMainForm = new System.Windows.Forms.ToolStripMenuItem();
            this.miExitApp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.statubar_main = new System.Windows.Forms.StatusStrip();
            this.statu_space = new System.Windows.Forms.ToolStripStatusLabel();
            this.statu_user = new System.Windows.Forms.ToolStripStatusLabel();
            this.statu_ver = new System.Windows.Forms.ToolStripStatusLabel();
            this.statu_homepage = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.tab_main.SuspendLayout();
            this.page_Intf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_task)).BeginInit();
            this.popMenuRun.SuspendLayout();
            this.tsIntf.SuspendLayout();
            this.page_sys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_sys)).BeginInit();
            this.split_sys.Panel1.SuspendLayout();
            this.split_sys.Panel2.SuspendLayout();
            this.split_sys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_ds)).BeginInit();
            this.tab_sys_intf.SuspendLayout();
            this.page_sys_intf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_form)).BeginInit();
            this.ts_sys_form.SuspendLayout();
            this.tsSys.SuspendLayout();
            this.page_log.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliter_log)).BeginInit();
            this.spliter_log.Panel1.SuspendLayout();
            this.spliter_log.Panel2.SuspendLayout();
            this.spliter_log.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliter_log_txt)).BeginInit();
            this.spliter_log_txt.Panel1.SuspendLayout();
            this.spliter_log_txt.Panel2.SuspendLayout();
            this.spliter_log_txt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_log)).BeginInit();
            this.tab_log_txt.SuspendLayout();
            this.page_log_txt.SuspendLayout();
            this.tsLog.SuspendLayout();
            this.page_option.SuspendLayout();
            this.page_help.SuspendLayout();
            this.page_update.SuspendLayout();
            this.page_about.SuspendLayout();
            this.popMenuTrayIcon.SuspendLayout();
            this.statubar_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_main
            // 
            this.tab_main.AccessibleDescription = "";
            this.tab_main.Controls.Add(this.page_Intf);
            this.tab_main.Controls.Add(this.page_sys);
            this.tab_main.Controls.Add(this.page_log);
            this.tab_main.Controls.Add(this.page_option);
            this.tab_main.Controls.Add(this.page_help);
            this.tab_main.Controls.Add(this.page_update);
            this.tab_main.Controls.Add(this.page_dev);
            this.tab_main.Controls.Add(this.page_about);
            this.tab_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_main.Location = new System.Drawing.Point(0, 0);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Drawing.Point(12, 12);
            this.tab_main.SelectedIndex = 0;
            this.tab_main.Size = new System.Drawing.Size(1011, 381);
            this.tab_main.TabIndex = 0;
            this.tab_main.SelectedIndexChanged += new System.EventHandler(this.tabPageMain_SelectedIndexChanged);
            // 
            // page_Intf
            // 
            this.page_Intf.Controls.Add(this.grid_task);
            this.page_Intf.Controls.Add(this.tsIntf);
            this.page_Intf.Location = new System.Drawing.Point(4, 40);
            this.page_Intf.Name = "page_Intf";
            this.page_Intf.Padding = new System.Windows.Forms.Padding(3);
            this.page_Intf.Size = new System.Drawing.Size(1003, 337);
            this.page_Intf.TabIndex = 0;
            this.page_Intf.Text = " 接口 ";
            this.page_Intf.UseVisualStyleBackColor = true;
            // 
            // grid_task
            // 
            this.grid_task.AllowUserToAddRows = false;
            this.grid_task.AllowUserToDeleteRows = false;
            this.grid_task.AllowUserToResizeRows = false;
            this.grid_task.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_task.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.grid_task.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_task.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col__id,
            this.col_zt,
            this.col_FromFullname,
            this.col_ToFullname,
            this.col_RunIntervalDesc,
            this.col_IgnoreWeekDay,
            this.col_dqsj,
            this.col_RunningDesc,
            this.col_RunResultDesc,
            this.col_SecondLeftDesc});
            this.grid_task.ContextMenuStrip = this.popMenuRun;
            this.grid_task.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_task.Location = new System.Drawing.Point(3, 48);
            this.grid_task.Name = "grid_task";
            this.grid_task.ReadOnly = true;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_task.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.grid_task.RowHeadersVisible = false;
            this.grid_task.RowTemplate.Height = 23;
            this.grid_task.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid_task.Size = new System.Drawing.Size(997, 286);
            this.grid_task.TabIndex = 3;
            this.grid_task.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_intf_DataError);
            this.grid_task.DoubleClick += new System.EventHandler(this.sbtn_intf_edit_Click);
            // 
            // col__id
            // 
            this.col__id.HeaderText = "ID";
            this.col__id.Name = "col__id";
            this.col__id.ReadOnly = true;
            this.col__id.Visible = false;
            // 
            // col_zt
            // 
            this.col_zt.HeaderText = "状态";
            this.col_zt.Name = "col_zt";
            this.col_zt.ReadOnly = true;
            this.col_zt.Width = 80;
            // 
            // col_FromFullname
            // 
            this.col_FromFullname.HeaderText = "读取从";
            this.col_FromFullname.Name = "col_FromFullname";
            this.col_FromFullname.ReadOnly = true;
            this.col_FromFullname.Width = 400;
            // 
            // col_ToFullname
            // 
            this.col_ToFullname.HeaderText = "写入到";
            this.col_ToFullname.Name = "col_ToFullname";
            this.col_ToFullname.ReadOnly = true;
            this.col_ToFullname.Width = 400;
            // 
            // col_RunIntervalDesc
            // 
            this.col_RunIntervalDesc.HeaderText = "运行间隔";
            this.col_RunIntervalDesc.Name = "col_RunIntervalDesc";
            this.col_RunIntervalDesc.ReadOnly = true;
            this.col_RunIntervalDesc.Width = 80;
            // 
            // col_IgnoreWeekDay
            // 
            this.col_IgnoreWeekDay.HeaderText = "忽略星期";
            this.col_IgnoreWeekDay.Name = "col_IgnoreWeekDay";
            this.col_IgnoreWeekDay.ReadOnly = true;
            this.col_IgnoreWeekDay.Width = 120;
            // 
            // col_dqsj
            // 
            this.col_dqsj.HeaderText = "到期日期";
            this.col_dqsj.Name = "col_dqsj";
            this.col_dqsj.ReadOnly = true;
            this.col_dqsj.Width = 150;
            // 
            // col_RunningDesc
            // 
            this.col_RunningDesc.HeaderText = "运行状态";
            this.col_RunningDesc.Name = "col_RunningDesc";
            this.col_RunningDesc.ReadOnly = true;
            this.col_RunningDesc.Width = 80;
            // 
            // col_RunResultDesc
            // 
            this.col_RunResultDesc.HeaderText = "上次运行结果";
            this.col_RunResultDesc.Name = "col_RunResultDesc";
            this.col_RunResultDesc.ReadOnly = true;
            this.col_RunResultDesc.Width = 120;
            // 
            // col_SecondLeftDesc
            // 
            this.col_SecondLeftDesc.HeaderText = "下次运行倒计时";
            this.col_SecondLeftDesc.Name = "col_SecondLeftDesc";
            this.col_SecondLeftDesc.ReadOnly = true;
            this.col_SecondLeftDesc.Width = 120;
            // 
            // popMenuRun
            // 
            this.popMenuRun.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyTaskId,
            this.miRunOne,
            this.miStopOne,
            this.toolStripSeparator4,
            this.miRunAll,
            this.miStopAll});
            this.popMenuRun.Name = "contextMenuStrip2";
            this.popMenuRun.Size = new System.Drawing.Size(138, 120);
            this.popMenuRun.Opened += new System.EventHandler(this.popMenuRun_Opened);
            // 
            // miCopyTaskId
            // 
            this.miCopyTaskId.Name = "miCopyTaskId";
            this.miCopyTaskId.Size = new System.Drawing.Size(137, 22);
            this.miCopyTaskId.Text = "复制接口ID";
            this.miCopyTaskId.Click += new System.EventHandler(this.MiCopyTaskId_Click);
            // 
            // miRunOne
            // 
            this.miRunOne.Name = "miRunOne";
            this.miRunOne.Size = new System.Drawing.Size(137, 22);
            this.miRunOne.Text = "运行";
            this.miRunOne.Click += new System.EventHandler(this.sbtn_intf_run_one_Click);
            // 
            // miStopOne
            // 
            this.miStopOne.Name = "miStopOne";
            this.miStopOne.Size = new System.Drawing.Size(137, 22);
            this.miStopOne.Text = "停止";
            this.miStopOne.Click += new System.EventHandler(this.sbtn_intf_stop_one_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(134, 6);
            // 
            // miRunAll
            // 
            this.miRunAll.Name = "miRunAll";
            this.miRunAll.Size = new System.Drawing.Size(137, 22);
            this.miRunAll.Text = "全部运行";
            this.miRunAll.Click += new System.EventHandler(this.sbtn_intf_run_all_Click);
            // 
            // miStopAll
            // 
            this.miStopAll.Name = "miStopAll";
            this.miStopAll.Size = new System.Drawing.Size(137, 22);
            this.miStopAll.Text = "全部停止";
            this.miStopAll.Click += new System.EventHandler(this.sbtn_intf_stop_all_Click);
            // 
            // tsIntf
            // 
            this.tsIntf.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsIntf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbtn_intf_new,
            this.sbtn_intf_edit,
            this.sbtn_intf_del,
            this.sbtn_intf_copy_as,
            this.sbtn_intf_refresh,
            this.toolStripSeparator1,
            this.sbtn_intf_run_one,
            this.sbtn_intf_stop_one,
            this.sbtn_intf_one_result,
            this.toolStripSeparator2,
            this.sbtn_intf_run_all,
            this.sbtn_intf_stop_all,
            this.toolStripSeparator3,
            this.sbtn_intf_buy,
            this.sbtn_test});
            this.tsIntf.Location = new System.Drawing.Point(3, 3);
            this.tsIntf.Name = "tsIntf";
            this.tsIntf.Size = new System.Drawing.Size(997, 45);
            this.tsIntf.TabIndex = 2;
            this.tsIntf.Text = "接口工具栏";
            // 
            // sbtn_intf_new
            // 
            this.sbtn_intf_new.AutoSize = false;
            this.sbtn_intf_new.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_new.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_new.Name = "sbtn_intf_new";
            this.sbtn_intf_new.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.sbtn_intf_new.Size = new System.Drawing.Size(33, 42);
            this.sbtn_intf_new.Text = "新增";
            this.sbtn_intf_new.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_new.Click += new System.EventHandler(this.sbtn_intf_new_Click);
            // 
            // sbtn_intf_edit
            // 
            this.sbtn_intf_edit.Enabled = false;
            this.sbtn_intf_edit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_edit.Name = "sbtn_intf_edit";
            this.sbtn_intf_edit.Size = new System.Drawing.Size(33, 42);
            this.sbtn_intf_edit.Text = "修改";
            this.sbtn_intf_edit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_edit.Click += new System.EventHandler(this.sbtn_intf_edit_Click);
            // 
            // sbtn_intf_del
            // 
            this.sbtn_intf_del.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_del.Name = "sbtn_intf_del";
            this.sbtn_intf_del.Size = new System.Drawing.Size(33, 42);
            this.sbtn_intf_del.Text = "删除";
            this.sbtn_intf_del.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_del.Click += new System.EventHandler(this.sbtn_intf_del_Click);
            // 
            // sbtn_intf_copy_as
            // 
            this.sbtn_intf_copy_as.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_copy_as.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_copy_as.Name = "sbtn_intf_copy_as";
            this.sbtn_intf_copy_as.Size = new System.Drawing.Size(45, 42);
            this.sbtn_intf_copy_as.Text = "复制为";
            this.sbtn_intf_copy_as.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_copy_as.Click += new System.EventHandler(this.sbtn_intf_copy_as_Click);
            // 
            // sbtn_intf_refresh
            // 
            this.sbtn_intf_refresh.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_refresh.Name = "sbtn_intf_refresh";
            this.sbtn_intf_refresh.Size = new System.Drawing.Size(33, 42);
            this.sbtn_intf_refresh.Text = "刷新";
            this.sbtn_intf_refresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_refresh.Click += new System.EventHandler(this.sbtn_intf_refresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 45);
            // 
            // sbtn_intf_run_one
            // 
            this.sbtn_intf_run_one.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_run_one.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_run_one.Name = "sbtn_intf_run_one";
            this.sbtn_intf_run_one.Size = new System.Drawing.Size(33, 42);
            this.sbtn_intf_run_one.Text = "运行";
            this.sbtn_intf_run_one.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_run_one.Click += new System.EventHandler(this.sbtn_intf_run_one_Click);
            // 
            // sbtn_intf_stop_one
            // 
            this.sbtn_intf_stop_one.Enabled = false;
            this.sbtn_intf_stop_one.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_stop_one.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_stop_one.Name = "sbtn_intf_stop_one";
            this.sbtn_intf_stop_one.Size = new System.Drawing.Size(33, 42);
            this.sbtn_intf_stop_one.Text = "停止";
            this.sbtn_intf_stop_one.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_stop_one.Click += new System.EventHandler(this.sbtn_intf_stop_one_Click);
            // 
            // sbtn_intf_one_result
            // 
            this.sbtn_intf_one_result.Enabled = false;
            this.sbtn_intf_one_result.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_one_result.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_one_result.Name = "sbtn_intf_one_result";
            this.sbtn_intf_one_result.Size = new System.Drawing.Size(81, 42);
            this.sbtn_intf_one_result.Text = "查看运行结果";
            this.sbtn_intf_one_result.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_one_result.Visible = false;
            this.sbtn_intf_one_result.Click += new System.EventHandler(this.sbtn_intf_one_result_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 45);
            // 
            // sbtn_intf_run_all
            // 
            this.sbtn_intf_run_all.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_run_all.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_run_all.Name = "sbtn_intf_run_all";
            this.sbtn_intf_run_all.Size = new System.Drawing.Size(57, 42);
            this.sbtn_intf_run_all.Text = "全部运行";
            this.sbtn_intf_run_all.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_run_all.Click += new System.EventHandler(this.sbtn_intf_run_all_Click);
            // 
            // sbtn_intf_stop_all
            // 
            this.sbtn_intf_stop_all.Enabled = false;
            this.sbtn_intf_stop_all.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_stop_all.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_stop_all.Name = "sbtn_intf_stop_all";
            this.sbtn_intf_stop_all.Size = new System.Drawing.Size(57, 42);
            this.sbtn_intf_stop_all.Text = "全部停止";
            this.sbtn_intf_stop_all.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_stop_all.Click += new System.EventHandler(this.sbtn_intf_stop_all_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 45);
            // 
            // sbtn_intf_buy
            // 
            this.sbtn_intf_buy.Enabled = false;
            this.sbtn_intf_buy.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_intf_buy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_intf_buy.Name = "sbtn_intf_buy";
            this.sbtn_intf_buy.Size = new System.Drawing.Size(33, 42);
            this.sbtn_intf_buy.Text = "购买";
            this.sbtn_intf_buy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_intf_buy.Click += new System.EventHandler(this.sbtn_intf_buy_Click);
            // 
            // sbtn_test
            // 
            this.sbtn_test.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sbtn_test.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_test.Image = ((System.Drawing.Image)(resources.GetObject("sbtn_test.Image")));
            this.sbtn_test.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_test.Name = "sbtn_test";
            this.sbtn_test.Size = new System.Drawing.Size(33, 42);
            this.sbtn_test.Text = "测试";
            this.sbtn_test.Click += new System.EventHandler(this.sbtn_test_Click);
            // 
            // page_sys
            // 
            this.page_sys.Controls.Add(this.split_sys);
            this.page_sys.Controls.Add(this.tsSys);
            this.page_sys.Location = new System.Drawing.Point(4, 40);
            this.page_sys.Name = "page_sys";
            this.page_sys.Padding = new System.Windows.Forms.Padding(3);
            this.page_sys.Size = new System.Drawing.Size(1003, 337);
            this.page_sys.TabIndex = 1;
            this.page_sys.Text = "数据源";
            this.page_sys.UseVisualStyleBackColor = true;
            // 
            // split_sys
            // 
            this.split_sys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_sys.Location = new System.Drawing.Point(3, 28);
            this.split_sys.Name = "split_sys";
            this.split_sys.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split_sys.Panel1
            // 
            this.split_sys.Panel1.Controls.Add(this.grid_ds);
            // 
            // split_sys.Panel2
            // 
            this.split_sys.Panel2.Controls.Add(this.tab_sys_intf);
            this.split_sys.Size = new System.Drawing.Size(997, 306);
            this.split_sys.SplitterDistance = 138;
            this.split_sys.TabIndex = 4;
            // 
            // grid_ds
            // 
            this.grid_ds.AllowUserToAddRows = false;
            this.grid_ds.AllowUserToDeleteRows = false;
            this.grid_ds.AllowUserToResizeRows = false;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_ds.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.grid_ds.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_ds.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_sys_type_name,
            this.col_sys_type_no,
            this.col_ds_id,
            this.col_ds_name,
            this.col_sys_full_name,
            this.col_sys_host,
            this.col_sys_port,
            this.col_ds_class,
            this.col_sys_db_name,
            this.col_sys_user_no});
            this.grid_ds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_ds.Location = new System.Drawing.Point(0, 0);
            this.grid_ds.Name = "grid_ds";
            this.grid_ds.ReadOnly = true;
            this.grid_ds.RowHeadersVisible = false;
            this.grid_ds.RowTemplate.Height = 23;
            this.grid_ds.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid_ds.Size = new System.Drawing.Size(997, 138);
            this.grid_ds.TabIndex = 3;
            this.grid_ds.DoubleClick += new System.EventHandler(this.sbtn_sys_edit_Click);
            // 
            // col_sys_type_name
            // 
            this.col_sys_type_name.HeaderText = "系统类型";
            this.col_sys_type_name.Name = "col_sys_type_name";
            this.col_sys_type_name.ReadOnly = true;
            this.col_sys_type_name.Width = 80;
            // 
            // col_sys_type_no
            // 
            this.col_sys_type_no.HeaderText = "类型编号";
            this.col_sys_type_no.Name = "col_sys_type_no";
            this.col_sys_type_no.ReadOnly = true;
            this.col_sys_type_no.Visible = false;
            // 
            // col_ds_id
            // 
            this.col_ds_id.HeaderText = "数据源ID";
            this.col_ds_id.Name = "col_ds_id";
            this.col_ds_id.ReadOnly = true;
            this.col_ds_id.Visible = false;
            this.col_ds_id.Width = 120;
            // 
            // col_ds_name
            // 
            this.col_ds_name.HeaderText = "数据源名称";
            this.col_ds_name.Name = "col_ds_name";
            this.col_ds_name.ReadOnly = true;
            this.col_ds_name.Width = 150;
            // 
            // col_sys_full_name
            // 
            this.col_sys_full_name.HeaderText = "系统名称";
            this.col_sys_full_name.Name = "col_sys_full_name";
            this.col_sys_full_name.ReadOnly = true;
            this.col_sys_full_name.Width = 200;
            // 
            // col_sys_host
            // 
            this.col_sys_host.HeaderText = "服务器地址";
            this.col_sys_host.Name = "col_sys_host";
            this.col_sys_host.ReadOnly = true;
            this.col_sys_host.Width = 150;
            // 
            // col_sys_port
            // 
            this.col_sys_port.HeaderText = "端口";
            this.col_sys_port.Name = "col_sys_port";
            this.col_sys_port.ReadOnly = true;
            this.col_sys_port.Width = 90;
            // 
            // col_ds_class
            // 
            this.col_ds_class.HeaderText = "数据源类型";
            this.col_ds_class.Name = "col_ds_class";
            this.col_ds_class.ReadOnly = true;
            this.col_ds_class.Width = 200;
            // 
            // col_sys_db_name
            // 
            this.col_sys_db_name.HeaderText = "数据库实例";
            this.col_sys_db_name.Name = "col_sys_db_name";
            this.col_sys_db_name.ReadOnly = true;
            this.col_sys_db_name.Width = 120;
            // 
            // col_sys_user_no
            // 
            this.col_sys_user_no.HeaderText = "登陆账号";
            this.col_sys_user_no.Name = "col_sys_user_no";
            this.col_sys_user_no.ReadOnly = true;
            this.col_sys_user_no.Width = 200;
            // 
            // tab_sys_intf
            // 
            this.tab_sys_intf.Controls.Add(this.page_sys_intf);
            this.tab_sys_intf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_sys_intf.Location = new System.Drawing.Point(0, 0);
            this.tab_sys_intf.Margin = new System.Windows.Forms.Padding(0);
            this.tab_sys_intf.Name = "tab_sys_intf";
            this.tab_sys_intf.Padding = new System.Drawing.Point(0, 0);
            this.tab_sys_intf.SelectedIndex = 0;
            this.tab_sys_intf.Size = new System.Drawing.Size(997, 164);
            this.tab_sys_intf.TabIndex = 0;
            // 
            // page_sys_intf
            // 
            this.page_sys_intf.Controls.Add(this.grid_form);
            this.page_sys_intf.Controls.Add(this.ts_sys_form);
            this.page_sys_intf.Location = new System.Drawing.Point(4, 22);
            this.page_sys_intf.Margin = new System.Windows.Forms.Padding(0);
            this.page_sys_intf.Name = "page_sys_intf";
            this.page_sys_intf.Size = new System.Drawing.Size(989, 138);
            this.page_sys_intf.TabIndex = 0;
            this.page_sys_intf.Text = "表单";
            this.page_sys_intf.UseVisualStyleBackColor = true;
            // 
            // grid_form
            // 
            this.grid_form.AllowUserToAddRows = false;
            this.grid_form.AllowUserToDeleteRows = false;
            this.grid_form.AllowUserToResizeRows = false;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_form.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.grid_form.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_form.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_SeqNo,
            this.col_formtype,
            this.col_fenlei,
            this.col_bdmc,
            this.col_type,
            this.col_bz});
            this.grid_form.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_form.Location = new System.Drawing.Point(0, 25);
            this.grid_form.Name = "grid_form";
            this.grid_form.ReadOnly = true;
            this.grid_form.RowHeadersVisible = false;
            this.grid_form.RowTemplate.Height = 23;
            this.grid_form.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid_form.Size = new System.Drawing.Size(989, 113);
            this.grid_form.TabIndex = 4;
            this.grid_form.DoubleClick += new System.EventHandler(this.sbtn_user_form_edit_Click);
            // 
            // col_SeqNo
            // 
            this.col_SeqNo.HeaderText = "序号";
            this.col_SeqNo.Name = "col_SeqNo";
            this.col_SeqNo.ReadOnly = true;
            this.col_SeqNo.Visible = false;
            // 
            // col_formtype
            // 
            this.col_formtype.HeaderText = "类型";
            this.col_formtype.Name = "col_formtype";
            this.col_formtype.ReadOnly = true;
            // 
            // col_fenlei
            // 
            this.col_fenlei.HeaderText = "分类";
            this.col_fenlei.Name = "col_fenlei";
            this.col_fenlei.ReadOnly = true;
            // 
            // col_bdmc
            // 
            this.col_bdmc.HeaderText = "表单名称";
            this.col_bdmc.Name = "col_bdmc";
            this.col_bdmc.ReadOnly = true;
            this.col_bdmc.Width = 320;
            // 
            // col_type
            // 
            this.col_type.HeaderText = "类别";
            this.col_type.Name = "col_type";
            this.col_type.ReadOnly = true;
            // 
            // col_bz
            // 
            this.col_bz.HeaderText = "备注";
            this.col_bz.Name = "col_bz";
            this.col_bz.ReadOnly = true;
            this.col_bz.Width = 330;
            // 
            // ts_sys_form
            // 
            this.ts_sys_form.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbtn_form_add,
            this.sbtn_form_edit,
            this.sbtn_form_del,
            this.sbtn_form_refresh});
            this.ts_sys_form.Location = new System.Drawing.Point(0, 0);
            this.ts_sys_form.Name = "ts_sys_form";
            this.ts_sys_form.Size = new System.Drawing.Size(989, 25);
            this.ts_sys_form.TabIndex = 0;
            this.ts_sys_form.Text = "toolStrip1";
            // 
            // sbtn_form_add
            // 
            this.sbtn_form_add.Enabled = false;
            this.sbtn_form_add.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_form_add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_form_add.Name = "sbtn_form_add";
            this.sbtn_form_add.Size = new System.Drawing.Size(93, 22);
            this.sbtn_form_add.Text = "新增自定义表单";
            this.sbtn_form_add.Click += new System.EventHandler(this.sbtn_user_form_new_Click);
            // 
            // sbtn_form_edit
            // 
            this.sbtn_form_edit.Enabled = false;
            this.sbtn_form_edit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_form_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_form_edit.Name = "sbtn_form_edit";
            this.sbtn_form_edit.Size = new System.Drawing.Size(93, 22);
            this.sbtn_form_edit.Text = "修改自定义表单";
            this.sbtn_form_edit.Click += new System.EventHandler(this.sbtn_user_form_edit_Click);
            // 
            // sbtn_form_del
            // 
            this.sbtn_form_del.Enabled = false;
            this.sbtn_form_del.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_form_del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_form_del.Name = "sbtn_form_del";
            this.sbtn_form_del.Size = new System.Drawing.Size(93, 22);
            this.sbtn_form_del.Text = "删除自定义表单";
            this.sbtn_form_del.Click += new System.EventHandler(this.sbtn_form_del_Click);
            // 
            // sbtn_form_refresh
            // 
            this.sbtn_form_refresh.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_form_refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_form_refresh.Name = "sbtn_form_refresh";
            this.sbtn_form_refresh.Size = new System.Drawing.Size(33, 22);
            this.sbtn_form_refresh.Text = "刷新";
            this.sbtn_form_refresh.Click += new System.EventHandler(this.sbtn_form_refresh_Click);
            // 
            // tsSys
            // 
            this.tsSys.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsSys.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbtn_sys_new,
            this.sbtn_sys_edit,
            this.sbtn_sys_del,
            this.sbtn_sys_refresh});
            this.tsSys.Location = new System.Drawing.Point(3, 3);
            this.tsSys.Name = "tsSys";
            this.tsSys.Size = new System.Drawing.Size(997, 25);
            this.tsSys.TabIndex = 2;
            this.tsSys.Text = "接口工具栏";
            // 
            // sbtn_sys_new
            // 
            this.sbtn_sys_new.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_sys_new.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_sys_new.Name = "sbtn_sys_new";
            this.sbtn_sys_new.Size = new System.Drawing.Size(33, 22);
            this.sbtn_sys_new.Text = "新增";
            this.sbtn_sys_new.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_sys_new.Click += new System.EventHandler(this.sbtn_sys_new_Click);
            // 
            // sbtn_sys_edit
            // 
            this.sbtn_sys_edit.Enabled = false;
            this.sbtn_sys_edit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_sys_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_sys_edit.Name = "sbtn_sys_edit";
            this.sbtn_sys_edit.Size = new System.Drawing.Size(33, 22);
            this.sbtn_sys_edit.Text = "修改";
            this.sbtn_sys_edit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_sys_edit.Click += new System.EventHandler(this.sbtn_sys_edit_Click);
            // 
            // sbtn_sys_del
            // 
            this.sbtn_sys_del.Enabled = false;
            this.sbtn_sys_del.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_sys_del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_sys_del.Name = "sbtn_sys_del";
            this.sbtn_sys_del.Size = new System.Drawing.Size(33, 22);
            this.sbtn_sys_del.Text = "删除";
            this.sbtn_sys_del.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_sys_del.Click += new System.EventHandler(this.sbtn_sys_del_Click);
            // 
            // sbtn_sys_refresh
            // 
            this.sbtn_sys_refresh.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_sys_refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_sys_refresh.Name = "sbtn_sys_refresh";
            this.sbtn_sys_refresh.Size = new System.Drawing.Size(33, 22);
            this.sbtn_sys_refresh.Text = "刷新";
            this.sbtn_sys_refresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_sys_refresh.Click += new System.EventHandler(this.sbtn_sys_refresh_Click);
            // 
            // page_log
            // 
            this.page_log.Controls.Add(this.spliter_log);
            this.page_log.Controls.Add(this.tsLog);
            this.page_log.Controls.Add(this.tbLog);
            this.page_log.Location = new System.Drawing.Point(4, 40);
            this.page_log.Name = "page_log";
            this.page_log.Padding = new System.Windows.Forms.Padding(3);
            this.page_log.Size = new System.Drawing.Size(1003, 337);
            this.page_log.TabIndex = 2;
            this.page_log.Text = "运行日志";
            this.page_log.UseVisualStyleBackColor = true;
            // 
            // spliter_log
            // 
            this.spliter_log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliter_log.Location = new System.Drawing.Point(3, 28);
            this.spliter_log.Name = "spliter_log";
            // 
            // spliter_log.Panel1
            // 
            this.spliter_log.Panel1.Controls.Add(this.tv_log);
            // 
            // spliter_log.Panel2
            // 
            this.spliter_log.Panel2.Controls.Add(this.spliter_log_txt);
            this.spliter_log.Size = new System.Drawing.Size(997, 306);
            this.spliter_log.SplitterDistance = 180;
            this.spliter_log.TabIndex = 4;
            // 
            // tv_log
            // 
            this.tv_log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_log.Location = new System.Drawing.Point(0, 0);
            this.tv_log.Name = "tv_log";
            this.tv_log.Size = new System.Drawing.Size(180, 306);
            this.tv_log.TabIndex = 0;
            // 
            // spliter_log_txt
            // 
            this.spliter_log_txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliter_log_txt.Location = new System.Drawing.Point(0, 0);
            this.spliter_log_txt.Name = "spliter_log_txt";
            this.spliter_log_txt.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spliter_log_txt.Panel1
            // 
            this.spliter_log_txt.Panel1.Controls.Add(this.grid_log);
            // 
            // spliter_log_txt.Panel2
            // 
            this.spliter_log_txt.Panel2.Controls.Add(this.tab_log_txt);
            this.spliter_log_txt.Size = new System.Drawing.Size(813, 306);
            this.spliter_log_txt.SplitterDistance = 153;
            this.spliter_log_txt.TabIndex = 4;
            // 
            // grid_log
            // 
            this.grid_log.AllowUserToAddRows = false;
            this.grid_log.AllowUserToDeleteRows = false;
            this.grid_log.AllowUserToResizeRows = false;
            this.grid_log.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_intf_id,
            this.col_begin_time,
            this.col_end_time,
            this.col_has_error,
            this.col_crt_time});
            this.grid_log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_log.Location = new System.Drawing.Point(0, 0);
            this.grid_log.MultiSelect = false;
            this.grid_log.Name = "grid_log";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_log.RowHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.grid_log.RowHeadersVisible = false;
            this.grid_log.RowTemplate.Height = 23;
            this.grid_log.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid_log.Size = new System.Drawing.Size(813, 153);
            this.grid_log.TabIndex = 3;
            // 
            // col_intf_id
            // 
            this.col_intf_id.HeaderText = "接口ID";
            this.col_intf_id.Name = "col_intf_id";
            this.col_intf_id.ReadOnly = true;
            this.col_intf_id.Visible = false;
            // 
            // col_begin_time
            // 
            this.col_begin_time.HeaderText = "开始时间";
            this.col_begin_time.Name = "col_begin_time";
            this.col_begin_time.ReadOnly = true;
            this.col_begin_time.Width = 120;
            // 
            // col_end_time
            // 
            this.col_end_time.HeaderText = "结束时间";
            this.col_end_time.Name = "col_end_time";
            this.col_end_time.ReadOnly = true;
            this.col_end_time.Width = 250;
            // 
            // col_has_error
            // 
            this.col_has_error.HeaderText = "是否有错误";
            this.col_has_error.Name = "col_has_error";
            this.col_has_error.ReadOnly = true;
            this.col_has_error.Width = 250;
            // 
            // col_crt_time
            // 
            this.col_crt_time.HeaderText = "创建时间";
            this.col_crt_time.Name = "col_crt_time";
            this.col_crt_time.ReadOnly = true;
            this.col_crt_time.Width = 600;
            // 
            // tab_log_txt
            // 
            this.tab_log_txt.Controls.Add(this.page_log_txt);
            this.tab_log_txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_log_txt.Location = new System.Drawing.Point(0, 0);
            this.tab_log_txt.Name = "tab_log_txt";
            this.tab_log_txt.SelectedIndex = 0;
            this.tab_log_txt.Size = new System.Drawing.Size(813, 149);
            this.tab_log_txt.TabIndex = 0;
            // 
            // page_log_txt
            // 
            this.page_log_txt.Controls.Add(this.txt_log_txt);
            this.page_log_txt.Location = new System.Drawing.Point(4, 22);
            this.page_log_txt.Name = "page_log_txt";
            this.page_log_txt.Padding = new System.Windows.Forms.Padding(3);
            this.page_log_txt.Size = new System.Drawing.Size(805, 123);
            this.page_log_txt.TabIndex = 1;
            this.page_log_txt.Text = "任务执行详情";
            this.page_log_txt.UseVisualStyleBackColor = true;
            // 
            // txt_log_txt
            // 
            this.txt_log_txt.BackColor = System.Drawing.SystemColors.Window;
            this.txt_log_txt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_log_txt.Location = new System.Drawing.Point(3, 3);
            this.txt_log_txt.Multiline = true;
            this.txt_log_txt.Name = "txt_log_txt";
            this.txt_log_txt.ReadOnly = true;
            this.txt_log_txt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_log_txt.Size = new System.Drawing.Size(799, 117);
            this.txt_log_txt.TabIndex = 2;
            // 
            // tsLog
            // 
            this.tsLog.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbtn_log_clear,
            this.sbtn_log_refresh});
            this.tsLog.Location = new System.Drawing.Point(3, 3);
            this.tsLog.Name = "tsLog";
            this.tsLog.Size = new System.Drawing.Size(997, 25);
            this.tsLog.TabIndex = 2;
            this.tsLog.Text = "toolStrip1";
            // 
            // sbtn_log_clear
            // 
            this.sbtn_log_clear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_log_clear.Name = "sbtn_log_clear";
            this.sbtn_log_clear.Size = new System.Drawing.Size(36, 22);
            this.sbtn_log_clear.Text = "清空";
            this.sbtn_log_clear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_log_clear.ToolTipText = "清空";
            this.sbtn_log_clear.Visible = false;
            this.sbtn_log_clear.Click += new System.EventHandler(this.sbtn_log_clear_Click);
            // 
            // sbtn_log_refresh
            // 
            this.sbtn_log_refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_log_refresh.Name = "sbtn_log_refresh";
            this.sbtn_log_refresh.Size = new System.Drawing.Size(36, 22);
            this.sbtn_log_refresh.Text = "刷新";
            this.sbtn_log_refresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_log_refresh.Click += new System.EventHandler(this.sbtn_log_refresh_Click);
            // 
            // tbLog
            // 
            this.tbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLog.Location = new System.Drawing.Point(3, 3);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.Size = new System.Drawing.Size(997, 331);
            this.tbLog.TabIndex = 0;
            // 
            // page_option
            // 
            this.page_option.Controls.Add(this.lbl_clear_his_desc);
            this.page_option.Controls.Add(this.lbl_logout_desc);
            this.page_option.Controls.Add(this.btn_clear_his);
            this.page_option.Controls.Add(this.btn_logout);
            this.page_option.Location = new System.Drawing.Point(4, 40);
            this.page_option.Name = "page_option";
            this.page_option.Padding = new System.Windows.Forms.Padding(3);
            this.page_option.Size = new System.Drawing.Size(1003, 337);
            this.page_option.TabIndex = 6;
            this.page_option.Text = "设定";
            this.page_option.UseVisualStyleBackColor = true;
            // 
            // lbl_clear_his_desc
            // 
            this.lbl_clear_his_desc.AutoSize = true;
            this.lbl_clear_his_desc.Location = new System.Drawing.Point(132, 64);
            this.lbl_clear_his_desc.Name = "lbl_clear_his_desc";
            this.lbl_clear_his_desc.Size = new System.Drawing.Size(485, 12);
            this.lbl_clear_his_desc.TabIndex = 5;
            this.lbl_clear_his_desc.Text = "清除已经传输成功的数据记录。有可能导致已传输成功的数据再次传输，造成目标数据重复";
            // 
            // lbl_logout_desc
            // 
            this.lbl_logout_desc.AutoSize = true;
            this.lbl_logout_desc.Location = new System.Drawing.Point(132, 26);
            this.lbl_logout_desc.Name = "lbl_logout_desc";
            this.lbl_logout_desc.Size = new System.Drawing.Size(365, 12);
            this.lbl_logout_desc.TabIndex = 4;
            this.lbl_logout_desc.Text = "注销将会清除已保存的用户账号和密码，退出程序，要求重新登录。";
            // 
            // btn_clear_his
            // 
            this.btn_clear_his.Location = new System.Drawing.Point(27, 59);
            this.btn_clear_his.Name = "btn_clear_his";
            this.btn_clear_his.Size = new System.Drawing.Size(87, 23);
            this.btn_clear_his.TabIndex = 1;
            this.btn_clear_his.Text = "清除历史数据";
            this.btn_clear_his.UseVisualStyleBackColor = true;
            this.btn_clear_his.Click += new System.EventHandler(this.btn_clear_his_Click);
            // 
            // btn_logout
            // 
            this.btn_logout.Location = new System.Drawing.Point(27, 21);
            this.btn_logout.Name = "btn_logout";
            this.btn_logout.Size = new System.Drawing.Size(87, 23);
            this.btn_logout.TabIndex = 0;
            this.btn_logout.Text = "注销";
            this.btn_logout.UseVisualStyleBackColor = true;
            this.btn_logout.Click += new System.EventHandler(this.btn_logout_Click);
            // 
            // page_help
            // 
            this.page_help.Controls.Add(this.wbHelp);
            this.page_help.Controls.Add(this.tbHelp);
            this.page_help.Location = new System.Drawing.Point(4, 40);
            this.page_help.Name = "page_help";
            this.page_help.Padding = new System.Windows.Forms.Padding(3);
            this.page_help.Size = new System.Drawing.Size(1003, 337);
            this.page_help.TabIndex = 3;
            this.page_help.Text = "使用帮助";
            this.page_help.UseVisualStyleBackColor = true;
            // 
            // wbHelp
            // 
            this.wbHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbHelp.Location = new System.Drawing.Point(3, 3);
            this.wbHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbHelp.Name = "wbHelp";
            this.wbHelp.Size = new System.Drawing.Size(997, 331);
            this.wbHelp.TabIndex = 2;
            this.wbHelp.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbHelp_DocumentCompleted);
            // 
            // tbHelp
            // 
            this.tbHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbHelp.Location = new System.Drawing.Point(3, 3);
            this.tbHelp.Multiline = true;
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.ReadOnly = true;
            this.tbHelp.Size = new System.Drawing.Size(997, 331);
            this.tbHelp.TabIndex = 1;
            // 
            // page_update
            // 
            this.page_update.Controls.Add(this.wbUpdate);
            this.page_update.Location = new System.Drawing.Point(4, 40);
            this.page_update.Name = "page_update";
            this.page_update.Padding = new System.Windows.Forms.Padding(3);
            this.page_update.Size = new System.Drawing.Size(1003, 337);
            this.page_update.TabIndex = 7;
            this.page_update.Text = "版本更新";
            this.page_update.UseVisualStyleBackColor = true;
            // 
            // wbUpdate
            // 
            this.wbUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbUpdate.Location = new System.Drawing.Point(3, 3);
            this.wbUpdate.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbUpdate.Name = "wbUpdate";
            this.wbUpdate.Size = new System.Drawing.Size(997, 331);
            this.wbUpdate.TabIndex = 3;
            // 
            // page_dev
            // 
            this.page_dev.Location = new System.Drawing.Point(4, 40);
            this.page_dev.Name = "page_dev";
            this.page_dev.Padding = new System.Windows.Forms.Padding(3);
            this.page_dev.Size = new System.Drawing.Size(1003, 337);
            this.page_dev.TabIndex = 5;
            this.page_dev.Text = "开发者";
            this.page_dev.UseVisualStyleBackColor = true;
            // 
            // page_about
            // 
            this.page_about.Controls.Add(this.wbAbout);
            this.page_about.Location = new System.Drawing.Point(4, 40);
            this.page_about.Name = "page_about";
            this.page_about.Padding = new System.Windows.Forms.Padding(3);
            this.page_about.Size = new System.Drawing.Size(1003, 337);
            this.page_about.TabIndex = 4;
            this.page_about.Text = "关于接口大师";
            this.page_about.UseVisualStyleBackColor = true;
            // 
            // wbAbout
            // 
            this.wbAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbAbout.Location = new System.Drawing.Point(3, 3);
            this.wbAbout.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAbout.Name = "wbAbout";
            this.wbAbout.Size = new System.Drawing.Size(997, 331);
            this.wbAbout.TabIndex = 3;
            this.wbAbout.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webAbout_DocumentCompleted);
            // 
            // popMenuTrayIcon
            // 
            this.popMenuTrayIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShowMainForm,
            this.miExitApp});
            this.popMenuTrayIcon.Name = "popMenuTrayIcon";
            this.popMenuTrayIcon.Size = new System.Drawing.Size(117, 48);
            this.popMenuTrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
            // 
            // miShowMainForm
            // 
            this.miShowMainForm.Name = "miShowMainForm";
            this.miShowMainForm.Size = new System.Drawing.Size(116, 22);
            this.miShowMainForm.Text = "显示(&V)";
            this.miShowMainForm.Click += new System.EventHandler(this.miShowMainForm_Click);
            // 
            // miExitApp
            // 
            this.miExitApp.Name = "miExitApp";
            this.miExitApp.Size = new System.Drawing.Size(116, 22);
            this.miExitApp.Text = "退出(&X)";
            this.miExitApp.Click += new System.EventHandler(this.miExitApp_Click);
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.popMenuTrayIcon;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Text = "notifyIcon1";
            this.trayIcon.Visible = true;
            this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
            // 
            // statubar_main
            // 
            this.statubar_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statu_space,
            this.statu_user,
            this.statu_ver,
            this.statu_homepage});
            this.statubar_main.Location = new System.Drawing.Point(0, 381);
            this.statubar_main.Name = "statubar_main";
            this.statubar_main.Size = new System.Drawing.Size(1011, 22);
            this.statubar_main.TabIndex = 2;
            this.statubar_main.Text = "statusStrip1";
            // 
            // statu_space
            // 
            this.statu_space.Name = "statu_space";
            this.statu_space.Size = new System.Drawing.Size(822, 17);
            this.statu_space.Spring = true;
            // 
            // statu_user
            // 
            this.statu_user.Name = "statu_user";
            this.statu_user.Size = new System.Drawing.Size(32, 17);
            this.statu_user.Text = "用户";
            // 
            // statu_ver
            // 
            this.statu_ver.Name = "statu_ver";
            this.statu_ver.Size = new System.Drawing.Size(32, 17);
            this.statu_ver.Text = "版本";
            this.statu_ver.Click += new System.EventHandler(this.Statu_ver_Click);
            // 
            // statu_homepage
            // 
            this.statu_homepage.Name = "statu_homepage";
            this.statu_homepage.Size = new System.Drawing.Size(110, 17);
            this.statu_homepage.Text = "www.product-home.example";
            this.statu_homepage.Click += new System.EventHandler(this.Statu_homepage_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1011, 403);
            this.Controls.Add(this.tab_main);
            this.Controls.Add(this.statubar_main);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormMain";
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.tab_main.ResumeLayout(false);
            this.page_Intf.ResumeLayout(false);
            this.page_Intf.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_task)).EndInit();
            this.popMenuRun.ResumeLayout(false);
            this.tsIntf.ResumeLayout(false);
            this.tsIntf.PerformLayout();
            this.page_sys.ResumeLayout(false);
            this.page_sys.PerformLayout();
            this.split_sys.Panel1.ResumeLayout(false);
            this.split_sys.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split_sys)).EndInit();
            this.split_sys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_ds)).EndInit();
            this.tab_sys_intf.ResumeLayout(false);
            this.page_sys_intf.ResumeLayout(false);
            this.page_sys_intf.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_form)).EndInit();
            this.ts_sys_form.ResumeLayout(false);
            this.ts_sys_form.PerformLayout();
            this.tsSys.ResumeLayout(false);
            this.tsSys.PerformLayout();
            this.page_log.ResumeLayout(false);
            this.page_log.PerformLayout();
            this.spliter_log.Panel1.ResumeLayout(false);
            this.spliter_log.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliter_log)).EndInit();
            this.spliter_log.ResumeLayout(false);
            this.spliter_log_txt.Panel1.ResumeLayout(false);
            this.spliter_log_txt.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliter_log_txt)).EndInit();
            this.spliter_log_txt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_log)).EndInit();
            this.tab_log_txt.ResumeLayout(false);
            this.page_log_txt.ResumeLayout(false);
            this.page_log_txt.PerformLayout();
            this.tsLog.ResumeLayout(false);
            this.tsLog.PerformLayout();
            this.page_option.ResumeLayout(false);
            this.page_option.PerformLayout();
            this.page_help.ResumeLayout(false);
            this.page_help.PerformLayout();
            this.page_update.ResumeLayout(false);
            this.page_about.ResumeLayout(false);
            this.popMenuTrayIcon.ResumeLayout(false);
            this.statubar_main.ResumeLayout(false);
            this.statubar_main.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
