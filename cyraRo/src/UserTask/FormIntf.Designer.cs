namespace cyraRo.UserTask
{
    partial class FormIntf
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tab_main = new System.Windows.Forms.TabControl();
            this.page_intf_set = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_where = new System.Windows.Forms.TextBox();
            this.txt_per_save = new System.Windows.Forms.TextBox();
            this.lbl_save_count = new System.Windows.Forms.Label();
            this.txt_per_read = new System.Windows.Forms.TextBox();
            this.lbl_read_count = new System.Windows.Forms.Label();
            this.cb_is_enabled = new System.Windows.Forms.CheckBox();
            this.lbl_is_enabled = new System.Windows.Forms.Label();
            this.lbl_mem_limit_b = new System.Windows.Forms.Label();
            this.txt_max_mem = new System.Windows.Forms.TextBox();
            this.txt_no_resp = new System.Windows.Forms.TextBox();
            this.lbl_mem_limit_a = new System.Windows.Forms.Label();
            this.lbl_no_resp_a = new System.Windows.Forms.Label();
            this.lbl_no_resp_b = new System.Windows.Forms.Label();
            this.btn_field_map = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_intf_out_date = new System.Windows.Forms.Label();
            this.cbb_time_unit = new System.Windows.Forms.ComboBox();
            this.lbl_zt = new System.Windows.Forms.Label();
            this.btn_buy = new System.Windows.Forms.Button();
            this.btn_add_sys = new System.Windows.Forms.Button();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.txt_intf_interval = new System.Windows.Forms.TextBox();
            this.cbb_to_intf_no = new System.Windows.Forms.ComboBox();
            this.cbb_to_sys_no = new System.Windows.Forms.ComboBox();
            this.cbb_from_intf_no = new System.Windows.Forms.ComboBox();
            this.cbb_from_sys_no = new System.Windows.Forms.ComboBox();
            this.lbl_out_date = new System.Windows.Forms.Label();
            this.lbl_weekday = new System.Windows.Forms.Label();
            this.lbl_interval = new System.Windows.Forms.Label();
            this.lbl_toIntf = new System.Windows.Forms.Label();
            this.lbl_fromIntf = new System.Windows.Forms.Label();
            this.page_run_result = new System.Windows.Forms.TabPage();
            this.chk_save_result = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_sql = new System.Windows.Forms.TextBox();
            this.btn_copy_sql = new System.Windows.Forms.Button();
            this.cbb_wb_sys_no = new System.Windows.Forms.ComboBox();
            this.lbl_writeback = new System.Windows.Forms.Label();
            this.page_intf_url = new System.Windows.Forms.TabPage();
            this.lbl_ip_desc = new System.Windows.Forms.Label();
            this.txt_net_ip = new System.Windows.Forms.TextBox();
            this.lbl_port_desc = new System.Windows.Forms.Label();
            this.txt_net_port = new System.Windows.Forms.TextBox();
            this.lbl_net_desc = new System.Windows.Forms.Label();
            this.txt_www_url = new System.Windows.Forms.TextBox();
            this.lbl_www_desc = new System.Windows.Forms.Label();
            this.lbl_url_desc = new System.Windows.Forms.Label();
            this.txt_net_url = new System.Windows.Forms.TextBox();
            this.page_intf_sum = new System.Windows.Forms.TabPage();
            this.grid_stat = new System.Windows.Forms.DataGridView();
            this.col_stat_key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_stat_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_stat_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.page_intf_log = new System.Windows.Forms.TabPage();
            this.grid_intf_log = new System.Windows.Forms.DataGridView();
            this.col_log_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_msg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ds_main = new System.Data.DataSet();
            this.dt_stat = new System.Data.DataTable();
            this.dc_stat_no = new System.Data.DataColumn();
            this.dc_stat_key = new System.Data.DataColumn();
            this.dc_stat_value = new System.Data.DataColumn();
            this.dc_stat_name = new System.Data.DataColumn();
            this.pnl_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.tab_main.SuspendLayout();
            this.page_intf_set.SuspendLayout();
            this.page_run_result.SuspendLayout();
            this.page_intf_url.SuspendLayout();
            this.page_intf_sum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_stat)).BeginInit();
            this.page_intf_log.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_intf_log)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_stat)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(615, 8);
            this.btnCancel.Size = new System.Drawing.Size(83, 23);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(437, 8);
            this.btnOK.Size = new System.Drawing.Size(83, 23);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_bottom.Location = new System.Drawing.Point(0, 364);
            this.pnl_bottom.Size = new System.Drawing.Size(739, 43);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(526, 8);
            this.btnApply.Size = new System.Drawing.Size(83, 23);
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.page_intf_set);
            this.tab_main.Controls.Add(this.page_run_result);
            this.tab_main.Controls.Add(this.page_intf_url);
            this.tab_main.Controls.Add(this.page_intf_sum);
            this.tab_main.Controls.Add(this.page_intf_log);
            this.tab_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_main.Location = new System.Drawing.Point(0, 0);
            this.tab_main.Name = "tab_main";
            this.tab_main.SelectedIndex = 0;
            this.tab_main.Size = new System.Drawing.Size(739, 407);
            this.tab_main.TabIndex = 1;
            this.tab_main.SelectedIndexChanged += new System.EventHandler(this.tab_main_SelectedIndexChanged);
            // 
            // page_intf_set
            // 
            this.page_intf_set.BackColor = System.Drawing.Color.Transparent;
            this.page_intf_set.Controls.Add(this.label2);
            this.page_intf_set.Controls.Add(this.label3);
            this.page_intf_set.Controls.Add(this.txt_where);
            this.page_intf_set.Controls.Add(this.txt_per_save);
            this.page_intf_set.Controls.Add(this.lbl_save_count);
            this.page_intf_set.Controls.Add(this.txt_per_read);
            this.page_intf_set.Controls.Add(this.lbl_read_count);
            this.page_intf_set.Controls.Add(this.cb_is_enabled);
            this.page_intf_set.Controls.Add(this.lbl_is_enabled);
            this.page_intf_set.Controls.Add(this.lbl_mem_limit_b);
            this.page_intf_set.Controls.Add(this.txt_max_mem);
            this.page_intf_set.Controls.Add(this.txt_no_resp);
            this.page_intf_set.Controls.Add(this.lbl_mem_limit_a);
            this.page_intf_set.Controls.Add(this.lbl_no_resp_a);
            this.page_intf_set.Controls.Add(this.lbl_no_resp_b);
            this.page_intf_set.Controls.Add(this.btn_field_map);
            this.page_intf_set.Controls.Add(this.label1);
            this.page_intf_set.Controls.Add(this.lbl_intf_out_date);
            this.page_intf_set.Controls.Add(this.cbb_time_unit);
            this.page_intf_set.Controls.Add(this.lbl_zt);
            this.page_intf_set.Controls.Add(this.btn_buy);
            this.page_intf_set.Controls.Add(this.btn_add_sys);
            this.page_intf_set.Controls.Add(this.checkBox7);
            this.page_intf_set.Controls.Add(this.checkBox6);
            this.page_intf_set.Controls.Add(this.checkBox5);
            this.page_intf_set.Controls.Add(this.checkBox4);
            this.page_intf_set.Controls.Add(this.checkBox3);
            this.page_intf_set.Controls.Add(this.checkBox2);
            this.page_intf_set.Controls.Add(this.checkBox1);
            this.page_intf_set.Controls.Add(this.txt_intf_interval);
            this.page_intf_set.Controls.Add(this.cbb_to_intf_no);
            this.page_intf_set.Controls.Add(this.cbb_to_sys_no);
            this.page_intf_set.Controls.Add(this.cbb_from_intf_no);
            this.page_intf_set.Controls.Add(this.cbb_from_sys_no);
            this.page_intf_set.Controls.Add(this.lbl_out_date);
            this.page_intf_set.Controls.Add(this.lbl_weekday);
            this.page_intf_set.Controls.Add(this.lbl_interval);
            this.page_intf_set.Controls.Add(this.lbl_toIntf);
            this.page_intf_set.Controls.Add(this.lbl_fromIntf);
            this.page_intf_set.Location = new System.Drawing.Point(4, 22);
            this.page_intf_set.Name = "page_intf_set";
            this.page_intf_set.Padding = new System.Windows.Forms.Padding(3);
            this.page_intf_set.Size = new System.Drawing.Size(731, 381);
            this.page_intf_set.TabIndex = 0;
            this.page_intf_set.Text = "设置";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(574, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 52;
            this.label2.Text = "条";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(218, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 51;
            this.label3.Text = "条";
            // 
            // txt_where
            // 
            this.txt_where.Location = new System.Drawing.Point(166, 44);
            this.txt_where.Name = "txt_where";
            this.txt_where.Size = new System.Drawing.Size(434, 21);
            this.txt_where.TabIndex = 50;
            // 
            // txt_per_save
            // 
            this.txt_per_save.Location = new System.Drawing.Point(523, 70);
            this.txt_per_save.Name = "txt_per_save";
            this.txt_per_save.Size = new System.Drawing.Size(46, 21);
            this.txt_per_save.TabIndex = 49;
            this.txt_per_save.Text = "1";
            // 
            // lbl_save_count
            // 
            this.lbl_save_count.AutoSize = true;
            this.lbl_save_count.Location = new System.Drawing.Point(384, 74);
            this.lbl_save_count.Name = "lbl_save_count";
            this.lbl_save_count.Size = new System.Drawing.Size(53, 12);
            this.lbl_save_count.TabIndex = 48;
            this.lbl_save_count.Text = "每次写入";
            // 
            // txt_per_read
            // 
            this.txt_per_read.Location = new System.Drawing.Point(166, 71);
            this.txt_per_read.Name = "txt_per_read";
            this.txt_per_read.Size = new System.Drawing.Size(46, 21);
            this.txt_per_read.TabIndex = 47;
            this.txt_per_read.Text = "1000";
            // 
            // lbl_read_count
            // 
            this.lbl_read_count.AutoSize = true;
            this.lbl_read_count.Location = new System.Drawing.Point(27, 74);
            this.lbl_read_count.Name = "lbl_read_count";
            this.lbl_read_count.Size = new System.Drawing.Size(53, 12);
            this.lbl_read_count.TabIndex = 46;
            this.lbl_read_count.Text = "每次读取";
            // 
            // cb_is_enabled
            // 
            this.cb_is_enabled.AutoSize = true;
            this.cb_is_enabled.Checked = true;
            this.cb_is_enabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_is_enabled.Location = new System.Drawing.Point(166, 279);
            this.cb_is_enabled.Name = "cb_is_enabled";
            this.cb_is_enabled.Size = new System.Drawing.Size(36, 16);
            this.cb_is_enabled.TabIndex = 41;
            this.cb_is_enabled.Text = "是";
            this.cb_is_enabled.UseVisualStyleBackColor = true;
            this.cb_is_enabled.CheckedChanged += new System.EventHandler(this.cb_is_enabled_CheckedChanged);
            // 
            // lbl_is_enabled
            // 
            this.lbl_is_enabled.AutoSize = true;
            this.lbl_is_enabled.Location = new System.Drawing.Point(27, 280);
            this.lbl_is_enabled.Name = "lbl_is_enabled";
            this.lbl_is_enabled.Size = new System.Drawing.Size(53, 12);
            this.lbl_is_enabled.TabIndex = 40;
            this.lbl_is_enabled.Text = "是否启用";
            // 
            // lbl_mem_limit_b
            // 
            this.lbl_mem_limit_b.AutoSize = true;
            this.lbl_mem_limit_b.Location = new System.Drawing.Point(220, 224);
            this.lbl_mem_limit_b.Name = "lbl_mem_limit_b";
            this.lbl_mem_limit_b.Size = new System.Drawing.Size(179, 12);
            this.lbl_mem_limit_b.TabIndex = 39;
            this.lbl_mem_limit_b.Text = "兆(M)，则强行终止本次接口任务";
            // 
            // txt_max_mem
            // 
            this.txt_max_mem.Location = new System.Drawing.Point(166, 221);
            this.txt_max_mem.Name = "txt_max_mem";
            this.txt_max_mem.Size = new System.Drawing.Size(46, 21);
            this.txt_max_mem.TabIndex = 38;
            this.txt_max_mem.Text = "200";
            // 
            // txt_no_resp
            // 
            this.txt_no_resp.Location = new System.Drawing.Point(166, 194);
            this.txt_no_resp.Name = "txt_no_resp";
            this.txt_no_resp.Size = new System.Drawing.Size(46, 21);
            this.txt_no_resp.TabIndex = 36;
            this.txt_no_resp.Text = "30";
            // 
            // lbl_mem_limit_a
            // 
            this.lbl_mem_limit_a.AutoSize = true;
            this.lbl_mem_limit_a.Location = new System.Drawing.Point(27, 224);
            this.lbl_mem_limit_a.Name = "lbl_mem_limit_a";
            this.lbl_mem_limit_a.Size = new System.Drawing.Size(89, 12);
            this.lbl_mem_limit_a.TabIndex = 35;
            this.lbl_mem_limit_a.Text = "若任务内存超过";
            // 
            // lbl_no_resp_a
            // 
            this.lbl_no_resp_a.AutoSize = true;
            this.lbl_no_resp_a.Location = new System.Drawing.Point(27, 197);
            this.lbl_no_resp_a.Name = "lbl_no_resp_a";
            this.lbl_no_resp_a.Size = new System.Drawing.Size(89, 12);
            this.lbl_no_resp_a.TabIndex = 34;
            this.lbl_no_resp_a.Text = "如果接口任务在";
            // 
            // lbl_no_resp_b
            // 
            this.lbl_no_resp_b.AutoSize = true;
            this.lbl_no_resp_b.Location = new System.Drawing.Point(220, 197);
            this.lbl_no_resp_b.Name = "lbl_no_resp_b";
            this.lbl_no_resp_b.Size = new System.Drawing.Size(209, 12);
            this.lbl_no_resp_b.TabIndex = 33;
            this.lbl_no_resp_b.Text = "秒内无反应，则强行终止本次接口任务";
            // 
            // btn_field_map
            // 
            this.btn_field_map.Location = new System.Drawing.Point(611, 94);
            this.btn_field_map.Name = "btn_field_map";
            this.btn_field_map.Size = new System.Drawing.Size(83, 23);
            this.btn_field_map.TabIndex = 32;
            this.btn_field_map.Text = "字段映射";
            this.btn_field_map.UseVisualStyleBackColor = true;
            this.btn_field_map.Click += new System.EventHandler(this.Btn_field_map_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "读取的查询条件";
            // 
            // lbl_intf_out_date
            // 
            this.lbl_intf_out_date.AutoSize = true;
            this.lbl_intf_out_date.Location = new System.Drawing.Point(166, 254);
            this.lbl_intf_out_date.Name = "lbl_intf_out_date";
            this.lbl_intf_out_date.Size = new System.Drawing.Size(119, 12);
            this.lbl_intf_out_date.TabIndex = 29;
            this.lbl_intf_out_date.Text = "2019-04-12 17:18:52";
            // 
            // cbb_time_unit
            // 
            this.cbb_time_unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_time_unit.FormattingEnabled = true;
            this.cbb_time_unit.Location = new System.Drawing.Point(220, 123);
            this.cbb_time_unit.Name = "cbb_time_unit";
            this.cbb_time_unit.Size = new System.Drawing.Size(75, 20);
            this.cbb_time_unit.TabIndex = 28;
            // 
            // lbl_zt
            // 
            this.lbl_zt.AutoSize = true;
            this.lbl_zt.Location = new System.Drawing.Point(305, 254);
            this.lbl_zt.Name = "lbl_zt";
            this.lbl_zt.Size = new System.Drawing.Size(41, 12);
            this.lbl_zt.TabIndex = 27;
            this.lbl_zt.Text = "未生效";
            // 
            // btn_buy
            // 
            this.btn_buy.Location = new System.Drawing.Point(388, 249);
            this.btn_buy.Name = "btn_buy";
            this.btn_buy.Size = new System.Drawing.Size(83, 23);
            this.btn_buy.TabIndex = 25;
            this.btn_buy.Text = "购买使用期";
            this.btn_buy.UseVisualStyleBackColor = true;
            this.btn_buy.Click += new System.EventHandler(this.btn_buy_Click);
            // 
            // btn_add_sys
            // 
            this.btn_add_sys.Location = new System.Drawing.Point(611, 16);
            this.btn_add_sys.Name = "btn_add_sys";
            this.btn_add_sys.Size = new System.Drawing.Size(83, 23);
            this.btn_add_sys.TabIndex = 24;
            this.btn_add_sys.Text = "添加数据源";
            this.btn_add_sys.UseVisualStyleBackColor = true;
            this.btn_add_sys.Click += new System.EventHandler(this.btn_add_sys_Click);
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Checked = true;
            this.checkBox7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox7.Location = new System.Drawing.Point(263, 172);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(60, 16);
            this.checkBox7.TabIndex = 22;
            this.checkBox7.Text = "星期日";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Checked = true;
            this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox6.Location = new System.Drawing.Point(166, 172);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(60, 16);
            this.checkBox6.TabIndex = 21;
            this.checkBox6.Text = "星期六";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(542, 150);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(60, 16);
            this.checkBox5.TabIndex = 20;
            this.checkBox5.Text = "星期五";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(449, 150);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(60, 16);
            this.checkBox4.TabIndex = 19;
            this.checkBox4.Text = "星期四";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(356, 150);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(60, 16);
            this.checkBox3.TabIndex = 18;
            this.checkBox3.Text = "星期三";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(263, 150);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(60, 16);
            this.checkBox2.TabIndex = 17;
            this.checkBox2.Text = "星期二";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(166, 150);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(60, 16);
            this.checkBox1.TabIndex = 16;
            this.checkBox1.Text = "星期一";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // txt_intf_interval
            // 
            this.txt_intf_interval.Location = new System.Drawing.Point(166, 123);
            this.txt_intf_interval.Name = "txt_intf_interval";
            this.txt_intf_interval.Size = new System.Drawing.Size(46, 21);
            this.txt_intf_interval.TabIndex = 9;
            this.txt_intf_interval.Text = "60";
            // 
            // cbb_to_intf_no
            // 
            this.cbb_to_intf_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_to_intf_no.FormattingEnabled = true;
            this.cbb_to_intf_no.Location = new System.Drawing.Point(386, 97);
            this.cbb_to_intf_no.Name = "cbb_to_intf_no";
            this.cbb_to_intf_no.Size = new System.Drawing.Size(214, 20);
            this.cbb_to_intf_no.TabIndex = 8;
            // 
            // cbb_to_sys_no
            // 
            this.cbb_to_sys_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_to_sys_no.FormattingEnabled = true;
            this.cbb_to_sys_no.Location = new System.Drawing.Point(166, 97);
            this.cbb_to_sys_no.Name = "cbb_to_sys_no";
            this.cbb_to_sys_no.Size = new System.Drawing.Size(214, 20);
            this.cbb_to_sys_no.TabIndex = 7;
            // 
            // cbb_from_intf_no
            // 
            this.cbb_from_intf_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_from_intf_no.FormattingEnabled = true;
            this.cbb_from_intf_no.Location = new System.Drawing.Point(386, 18);
            this.cbb_from_intf_no.Name = "cbb_from_intf_no";
            this.cbb_from_intf_no.Size = new System.Drawing.Size(214, 20);
            this.cbb_from_intf_no.TabIndex = 6;
            // 
            // cbb_from_sys_no
            // 
            this.cbb_from_sys_no.BackColor = System.Drawing.SystemColors.Window;
            this.cbb_from_sys_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_from_sys_no.FormattingEnabled = true;
            this.cbb_from_sys_no.Location = new System.Drawing.Point(166, 18);
            this.cbb_from_sys_no.Name = "cbb_from_sys_no";
            this.cbb_from_sys_no.Size = new System.Drawing.Size(214, 20);
            this.cbb_from_sys_no.TabIndex = 5;
            // 
            // lbl_out_date
            // 
            this.lbl_out_date.AutoSize = true;
            this.lbl_out_date.Location = new System.Drawing.Point(27, 254);
            this.lbl_out_date.Name = "lbl_out_date";
            this.lbl_out_date.Size = new System.Drawing.Size(53, 12);
            this.lbl_out_date.TabIndex = 4;
            this.lbl_out_date.Text = "到期日期";
            // 
            // lbl_weekday
            // 
            this.lbl_weekday.AutoSize = true;
            this.lbl_weekday.Location = new System.Drawing.Point(27, 151);
            this.lbl_weekday.Name = "lbl_weekday";
            this.lbl_weekday.Size = new System.Drawing.Size(53, 12);
            this.lbl_weekday.TabIndex = 3;
            this.lbl_weekday.Text = "忽略星期";
            // 
            // lbl_interval
            // 
            this.lbl_interval.AutoSize = true;
            this.lbl_interval.Location = new System.Drawing.Point(27, 127);
            this.lbl_interval.Name = "lbl_interval";
            this.lbl_interval.Size = new System.Drawing.Size(53, 12);
            this.lbl_interval.TabIndex = 2;
            this.lbl_interval.Text = "运行间隔";
            // 
            // lbl_toIntf
            // 
            this.lbl_toIntf.AutoSize = true;
            this.lbl_toIntf.Location = new System.Drawing.Point(27, 100);
            this.lbl_toIntf.Name = "lbl_toIntf";
            this.lbl_toIntf.Size = new System.Drawing.Size(41, 12);
            this.lbl_toIntf.TabIndex = 1;
            this.lbl_toIntf.Text = "写入到";
            // 
            // lbl_fromIntf
            // 
            this.lbl_fromIntf.AutoSize = true;
            this.lbl_fromIntf.Location = new System.Drawing.Point(27, 21);
            this.lbl_fromIntf.Name = "lbl_fromIntf";
            this.lbl_fromIntf.Size = new System.Drawing.Size(41, 12);
            this.lbl_fromIntf.TabIndex = 0;
            this.lbl_fromIntf.Text = "读取从";
            // 
            // page_run_result
            // 
            this.page_run_result.BackColor = System.Drawing.Color.Transparent;
            this.page_run_result.Controls.Add(this.chk_save_result);
            this.page_run_result.Controls.Add(this.label5);
            this.page_run_result.Controls.Add(this.label4);
            this.page_run_result.Controls.Add(this.txt_sql);
            this.page_run_result.Controls.Add(this.btn_copy_sql);
            this.page_run_result.Controls.Add(this.cbb_wb_sys_no);
            this.page_run_result.Controls.Add(this.lbl_writeback);
            this.page_run_result.Location = new System.Drawing.Point(4, 22);
            this.page_run_result.Name = "page_run_result";
            this.page_run_result.Padding = new System.Windows.Forms.Padding(3);
            this.page_run_result.Size = new System.Drawing.Size(731, 381);
            this.page_run_result.TabIndex = 4;
            this.page_run_result.Text = "运行结果";
            // 
            // chk_save_result
            // 
            this.chk_save_result.AutoSize = true;
            this.chk_save_result.Location = new System.Drawing.Point(29, 55);
            this.chk_save_result.Name = "chk_save_result";
            this.chk_save_result.Size = new System.Drawing.Size(144, 16);
            this.chk_save_result.TabIndex = 54;
            this.chk_save_result.Text = "启用接口运行结果输出";
            this.chk_save_result.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(617, 12);
            this.label5.TabIndex = 53;
            this.label5.Text = "为了便于远程系统客户端能查看到接口调用执行的结果，您需要配置将接口运行结果写入到指定数据源的指定表中。";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(593, 12);
            this.label4.TabIndex = 52;
            this.label4.Text = "建表的SQL（复制如下SQL语句，然后在数据源数据库中创建该表，注意表名、字段名与类型必须保持完全一致）";
            // 
            // txt_sql
            // 
            this.txt_sql.Location = new System.Drawing.Point(29, 136);
            this.txt_sql.Multiline = true;
            this.txt_sql.Name = "txt_sql";
            this.txt_sql.ReadOnly = true;
            this.txt_sql.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_sql.Size = new System.Drawing.Size(665, 164);
            this.txt_sql.TabIndex = 0;
            this.txt_sql.TabStop = false;
            // 
            // btn_copy_sql
            // 
            this.btn_copy_sql.Location = new System.Drawing.Point(29, 306);
            this.btn_copy_sql.Name = "btn_copy_sql";
            this.btn_copy_sql.Size = new System.Drawing.Size(87, 23);
            this.btn_copy_sql.TabIndex = 51;
            this.btn_copy_sql.Text = "复制建表SQL";
            this.btn_copy_sql.UseVisualStyleBackColor = true;
            this.btn_copy_sql.Click += new System.EventHandler(this.btn_copy_sql_Click);
            // 
            // cbb_wb_sys_no
            // 
            this.cbb_wb_sys_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_wb_sys_no.FormattingEnabled = true;
            this.cbb_wb_sys_no.Location = new System.Drawing.Point(164, 77);
            this.cbb_wb_sys_no.Name = "cbb_wb_sys_no";
            this.cbb_wb_sys_no.Size = new System.Drawing.Size(214, 20);
            this.cbb_wb_sys_no.TabIndex = 47;
            this.cbb_wb_sys_no.SelectedValueChanged += new System.EventHandler(this.cbb_wb_sys_no_SelectedValueChanged);
            // 
            // lbl_writeback
            // 
            this.lbl_writeback.AutoSize = true;
            this.lbl_writeback.Location = new System.Drawing.Point(27, 80);
            this.lbl_writeback.Name = "lbl_writeback";
            this.lbl_writeback.Size = new System.Drawing.Size(41, 12);
            this.lbl_writeback.TabIndex = 46;
            this.lbl_writeback.Text = "数据源";
            // 
            // page_intf_url
            // 
            this.page_intf_url.BackColor = System.Drawing.Color.Transparent;
            this.page_intf_url.Controls.Add(this.lbl_ip_desc);
            this.page_intf_url.Controls.Add(this.txt_net_ip);
            this.page_intf_url.Controls.Add(this.lbl_port_desc);
            this.page_intf_url.Controls.Add(this.txt_net_port);
            this.page_intf_url.Controls.Add(this.lbl_net_desc);
            this.page_intf_url.Controls.Add(this.txt_www_url);
            this.page_intf_url.Controls.Add(this.lbl_www_desc);
            this.page_intf_url.Controls.Add(this.lbl_url_desc);
            this.page_intf_url.Controls.Add(this.txt_net_url);
            this.page_intf_url.Location = new System.Drawing.Point(4, 22);
            this.page_intf_url.Name = "page_intf_url";
            this.page_intf_url.Padding = new System.Windows.Forms.Padding(3);
            this.page_intf_url.Size = new System.Drawing.Size(731, 381);
            this.page_intf_url.TabIndex = 3;
            this.page_intf_url.Text = "调用地址";
            // 
            // lbl_ip_desc
            // 
            this.lbl_ip_desc.AutoSize = true;
            this.lbl_ip_desc.Location = new System.Drawing.Point(316, 77);
            this.lbl_ip_desc.Name = "lbl_ip_desc";
            this.lbl_ip_desc.Size = new System.Drawing.Size(41, 12);
            this.lbl_ip_desc.TabIndex = 9;
            this.lbl_ip_desc.Text = "本机IP";
            // 
            // txt_net_ip
            // 
            this.txt_net_ip.Location = new System.Drawing.Point(386, 74);
            this.txt_net_ip.Name = "txt_net_ip";
            this.txt_net_ip.Size = new System.Drawing.Size(165, 21);
            this.txt_net_ip.TabIndex = 8;
            this.txt_net_ip.TextChanged += new System.EventHandler(this.txt_net_ip_TextChanged);
            // 
            // lbl_port_desc
            // 
            this.lbl_port_desc.AutoSize = true;
            this.lbl_port_desc.Location = new System.Drawing.Point(607, 77);
            this.lbl_port_desc.Name = "lbl_port_desc";
            this.lbl_port_desc.Size = new System.Drawing.Size(29, 12);
            this.lbl_port_desc.TabIndex = 7;
            this.lbl_port_desc.Text = "端口";
            // 
            // txt_net_port
            // 
            this.txt_net_port.Location = new System.Drawing.Point(654, 74);
            this.txt_net_port.Name = "txt_net_port";
            this.txt_net_port.Size = new System.Drawing.Size(40, 21);
            this.txt_net_port.TabIndex = 6;
            this.txt_net_port.Text = "9100";
            this.txt_net_port.TextChanged += new System.EventHandler(this.txt_net_port_TextChanged);
            // 
            // lbl_net_desc
            // 
            this.lbl_net_desc.AutoSize = true;
            this.lbl_net_desc.Location = new System.Drawing.Point(27, 77);
            this.lbl_net_desc.Name = "lbl_net_desc";
            this.lbl_net_desc.Size = new System.Drawing.Size(89, 12);
            this.lbl_net_desc.TabIndex = 5;
            this.lbl_net_desc.Text = "局域网调用地址";
            // 
            // txt_www_url
            // 
            this.txt_www_url.Location = new System.Drawing.Point(31, 209);
            this.txt_www_url.Multiline = true;
            this.txt_www_url.Name = "txt_www_url";
            this.txt_www_url.ReadOnly = true;
            this.txt_www_url.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_www_url.Size = new System.Drawing.Size(665, 57);
            this.txt_www_url.TabIndex = 4;
            // 
            // lbl_www_desc
            // 
            this.lbl_www_desc.AutoSize = true;
            this.lbl_www_desc.Location = new System.Drawing.Point(29, 185);
            this.lbl_www_desc.Name = "lbl_www_desc";
            this.lbl_www_desc.Size = new System.Drawing.Size(89, 12);
            this.lbl_www_desc.TabIndex = 3;
            this.lbl_www_desc.Text = "互联网调用地址";
            // 
            // lbl_url_desc
            // 
            this.lbl_url_desc.Location = new System.Drawing.Point(27, 21);
            this.lbl_url_desc.Name = "lbl_url_desc";
            this.lbl_url_desc.Size = new System.Drawing.Size(667, 36);
            this.lbl_url_desc.TabIndex = 2;
            this.lbl_url_desc.Text = "将调用地址复制到浏览器中执行，即可激活本接口的运行。你也可把本远程调用地址配置在其他第三方软件的菜单按钮上，实现第三方软件点击这个菜单按钮后，直接激活本接口的运行。";
            // 
            // txt_net_url
            // 
            this.txt_net_url.Location = new System.Drawing.Point(29, 101);
            this.txt_net_url.Multiline = true;
            this.txt_net_url.Name = "txt_net_url";
            this.txt_net_url.ReadOnly = true;
            this.txt_net_url.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_net_url.Size = new System.Drawing.Size(665, 57);
            this.txt_net_url.TabIndex = 0;
            // 
            // page_intf_sum
            // 
            this.page_intf_sum.BackColor = System.Drawing.Color.Transparent;
            this.page_intf_sum.Controls.Add(this.grid_stat);
            this.page_intf_sum.Location = new System.Drawing.Point(4, 22);
            this.page_intf_sum.Name = "page_intf_sum";
            this.page_intf_sum.Padding = new System.Windows.Forms.Padding(3);
            this.page_intf_sum.Size = new System.Drawing.Size(731, 381);
            this.page_intf_sum.TabIndex = 1;
            this.page_intf_sum.Text = "统计";
            // 
            // grid_stat
            // 
            this.grid_stat.AllowUserToAddRows = false;
            this.grid_stat.AllowUserToResizeRows = false;
            this.grid_stat.BackgroundColor = System.Drawing.Color.White;
            this.grid_stat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_stat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_stat_key,
            this.col_stat_value,
            this.col_stat_no});
            this.grid_stat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_stat.Location = new System.Drawing.Point(3, 3);
            this.grid_stat.Margin = new System.Windows.Forms.Padding(0);
            this.grid_stat.MultiSelect = false;
            this.grid_stat.Name = "grid_stat";
            this.grid_stat.RowHeadersVisible = false;
            this.grid_stat.RowTemplate.Height = 23;
            this.grid_stat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid_stat.Size = new System.Drawing.Size(725, 375);
            this.grid_stat.TabIndex = 0;
            // 
            // col_stat_key
            // 
            this.col_stat_key.HeaderText = "项";
            this.col_stat_key.Name = "col_stat_key";
            this.col_stat_key.ReadOnly = true;
            // 
            // col_stat_value
            // 
            this.col_stat_value.HeaderText = "值";
            this.col_stat_value.Name = "col_stat_value";
            this.col_stat_value.ReadOnly = true;
            // 
            // col_stat_no
            // 
            this.col_stat_no.HeaderText = "ID";
            this.col_stat_no.Name = "col_stat_no";
            this.col_stat_no.ReadOnly = true;
            this.col_stat_no.Visible = false;
            // 
            // page_intf_log
            // 
            this.page_intf_log.BackColor = System.Drawing.Color.Transparent;
            this.page_intf_log.Controls.Add(this.grid_intf_log);
            this.page_intf_log.Location = new System.Drawing.Point(4, 22);
            this.page_intf_log.Name = "page_intf_log";
            this.page_intf_log.Padding = new System.Windows.Forms.Padding(3);
            this.page_intf_log.Size = new System.Drawing.Size(731, 381);
            this.page_intf_log.TabIndex = 2;
            this.page_intf_log.Text = "日志";
            // 
            // grid_intf_log
            // 
            this.grid_intf_log.AllowUserToAddRows = false;
            this.grid_intf_log.AllowUserToDeleteRows = false;
            this.grid_intf_log.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid_intf_log.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid_intf_log.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_intf_log.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_log_time,
            this.col_msg});
            this.grid_intf_log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_intf_log.Location = new System.Drawing.Point(3, 3);
            this.grid_intf_log.Margin = new System.Windows.Forms.Padding(0);
            this.grid_intf_log.Name = "grid_intf_log";
            this.grid_intf_log.RowHeadersVisible = false;
            this.grid_intf_log.RowTemplate.Height = 23;
            this.grid_intf_log.Size = new System.Drawing.Size(725, 375);
            this.grid_intf_log.TabIndex = 0;
            // 
            // col_log_time
            // 
            this.col_log_time.HeaderText = "时间";
            this.col_log_time.Name = "col_log_time";
            this.col_log_time.ReadOnly = true;
            this.col_log_time.Width = 135;
            // 
            // col_msg
            // 
            this.col_msg.HeaderText = "内容";
            this.col_msg.Name = "col_msg";
            this.col_msg.ReadOnly = true;
            this.col_msg.Width = 500;
            // 
            // ds_main
            // 
            this.ds_main.DataSetName = "NewDataSet";
            this.ds_main.Tables.AddRange(new System.Data.DataTable[] {
            this.dt_stat});
            // 
            // dt_stat
            // 
            this.dt_stat.Columns.AddRange(new System.Data.DataColumn[] {
            this.dc_stat_no,
            this.dc_stat_key,
            this.dc_stat_value,
            this.dc_stat_name});
            this.dt_stat.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "stat_name"}, true)});
            this.dt_stat.PrimaryKey = new System.Data.DataColumn[] {
        this.dc_stat_name};
            this.dt_stat.TableName = "t_intf_stat";
            // 
            // dc_stat_no
            // 
            this.dc_stat_no.AllowDBNull = false;
            this.dc_stat_no.Caption = "序号";
            this.dc_stat_no.ColumnName = "stat_no";
            // 
            // dc_stat_key
            // 
            this.dc_stat_key.AllowDBNull = false;
            this.dc_stat_key.Caption = "项";
            this.dc_stat_key.ColumnName = "stat_key";
            // 
            // dc_stat_value
            // 
            this.dc_stat_value.Caption = "值";
            this.dc_stat_value.ColumnName = "stat_value";
            // 
            // dc_stat_name
            // 
            this.dc_stat_name.AllowDBNull = false;
            this.dc_stat_name.Caption = "英文名";
            this.dc_stat_name.ColumnName = "stat_name";
            // 
            // FormIntf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(739, 407);
            this.Controls.Add(this.tab_main);
            this.MinimumSize = new System.Drawing.Size(755, 445);
            this.Name = "FormIntf";
            this.Controls.SetChildIndex(this.tab_main, 0);
            this.Controls.SetChildIndex(this.pnl_bottom, 0);
            this.pnl_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.tab_main.ResumeLayout(false);
            this.page_intf_set.ResumeLayout(false);
            this.page_intf_set.PerformLayout();
            this.page_run_result.ResumeLayout(false);
            this.page_run_result.PerformLayout();
            this.page_intf_url.ResumeLayout(false);
            this.page_intf_url.PerformLayout();
            this.page_intf_sum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_stat)).EndInit();
            this.page_intf_log.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_intf_log)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_stat)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_where;
        private System.Windows.Forms.Label lbl_read_count;
        private System.Windows.Forms.TextBox txt_per_read;
        private System.Windows.Forms.Label lbl_save_count;
        private System.Windows.Forms.TextBox txt_per_save;
        private System.Windows.Forms.Label lbl_url_desc;
        private System.Windows.Forms.TextBox txt_net_url;
        private System.Windows.Forms.TabPage page_intf_url;
        private System.Windows.Forms.Label lbl_is_enabled;
        private System.Windows.Forms.CheckBox cb_is_enabled;
        private System.Windows.Forms.TextBox txt_max_mem;
        private System.Windows.Forms.Label lbl_mem_limit_b;
        private System.Windows.Forms.Label lbl_no_resp_b;
        private System.Windows.Forms.Label lbl_no_resp_a;
        private System.Windows.Forms.Label lbl_mem_limit_a;
        private System.Windows.Forms.TextBox txt_no_resp;
        private System.Windows.Forms.Button btn_field_map;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_msg;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_log_time;
        private System.Windows.Forms.DataGridView grid_intf_log;
        private System.Windows.Forms.TabPage page_intf_log;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_stat_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_stat_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_stat_key;
        private System.Windows.Forms.DataGridView grid_stat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_intf_out_date;
        private System.Windows.Forms.ComboBox cbb_time_unit;
        private System.Windows.Forms.Label lbl_fromIntf;
        private System.Windows.Forms.Label lbl_toIntf;
        private System.Windows.Forms.Label lbl_interval;
        private System.Windows.Forms.Label lbl_weekday;
        private System.Windows.Forms.Label lbl_out_date;
        private System.Windows.Forms.ComboBox cbb_from_sys_no;
        private System.Windows.Forms.ComboBox cbb_from_intf_no;
        private System.Windows.Forms.ComboBox cbb_to_sys_no;
        private System.Windows.Forms.ComboBox cbb_to_intf_no;
        private System.Windows.Forms.TextBox txt_intf_interval;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.Button btn_add_sys;
        private System.Windows.Forms.Button btn_buy;
        private System.Windows.Forms.Label lbl_zt;
        private System.Windows.Forms.TabPage page_intf_sum;
        private System.Windows.Forms.TabPage page_intf_set;
        private System.Windows.Forms.TabControl tab_main;
        private System.Windows.Forms.Label lbl_writeback;
        private System.Windows.Forms.ComboBox cbb_wb_sys_no;
        private System.Windows.Forms.TextBox txt_sql;
        private System.Windows.Forms.Button btn_copy_sql;
        private System.Windows.Forms.TabPage page_run_result;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chk_save_result;
        private System.Windows.Forms.TextBox txt_www_url;
        private System.Windows.Forms.Label lbl_www_desc;
        private System.Windows.Forms.TextBox txt_net_port;
        private System.Windows.Forms.Label lbl_net_desc;
        private System.Windows.Forms.Label lbl_ip_desc;
        private System.Windows.Forms.TextBox txt_net_ip;
        private System.Windows.Forms.Label lbl_port_desc;
    }
}
