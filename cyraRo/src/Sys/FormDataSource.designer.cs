namespace cyraRo.Sys
{
    partial class FormDataSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_sys = new System.Windows.Forms.Label();
            this.lbl_server = new System.Windows.Forms.Label();
            this.lbl_port = new System.Windows.Forms.Label();
            this.lbl_user = new System.Windows.Forms.Label();
            this.lbl_pswd = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_dbname = new System.Windows.Forms.Label();
            this.txt_sys_name = new System.Windows.Forms.TextBox();
            this.txt_sys_host = new System.Windows.Forms.TextBox();
            this.txt_sys_port = new System.Windows.Forms.TextBox();
            this.txt_sys_user_no = new System.Windows.Forms.TextBox();
            this.cbb_ds_class = new System.Windows.Forms.ComboBox();
            this.txt_sys_db_name = new System.Windows.Forms.TextBox();
            this.txt_sys_user_pswd = new System.Windows.Forms.TextBox();
            this.btn_select_sys = new System.Windows.Forms.Button();
            this.btn_test_connection = new System.Windows.Forms.Button();
            this.lbl_ds_name = new System.Windows.Forms.Label();
            this.txt_ds_name = new System.Windows.Forms.TextBox();
            this.bsDataSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnl_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDataSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(508, 10);
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(318, 10);
            this.btnOK.Size = new System.Drawing.Size(90, 23);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.Location = new System.Drawing.Point(0, 252);
            this.pnl_bottom.Size = new System.Drawing.Size(623, 43);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(414, 10);
            // 
            // lbl_sys
            // 
            this.lbl_sys.AutoSize = true;
            this.lbl_sys.Location = new System.Drawing.Point(28, 28);
            this.lbl_sys.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lbl_sys.Name = "lbl_sys";
            this.lbl_sys.Size = new System.Drawing.Size(29, 12);
            this.lbl_sys.TabIndex = 7;
            this.lbl_sys.Text = "系统";
            this.lbl_sys.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_server
            // 
            this.lbl_server.AutoSize = true;
            this.lbl_server.Location = new System.Drawing.Point(28, 82);
            this.lbl_server.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lbl_server.Name = "lbl_server";
            this.lbl_server.Size = new System.Drawing.Size(65, 12);
            this.lbl_server.TabIndex = 8;
            this.lbl_server.Text = "服务器地址";
            this.lbl_server.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_port
            // 
            this.lbl_port.AutoSize = true;
            this.lbl_port.Location = new System.Drawing.Point(28, 109);
            this.lbl_port.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lbl_port.Name = "lbl_port";
            this.lbl_port.Size = new System.Drawing.Size(29, 12);
            this.lbl_port.TabIndex = 9;
            this.lbl_port.Text = "端口";
            this.lbl_port.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_user
            // 
            this.lbl_user.AutoSize = true;
            this.lbl_user.Location = new System.Drawing.Point(28, 136);
            this.lbl_user.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lbl_user.Name = "lbl_user";
            this.lbl_user.Size = new System.Drawing.Size(53, 12);
            this.lbl_user.TabIndex = 10;
            this.lbl_user.Text = "登录账号";
            this.lbl_user.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_pswd
            // 
            this.lbl_pswd.AutoSize = true;
            this.lbl_pswd.Location = new System.Drawing.Point(28, 163);
            this.lbl_pswd.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lbl_pswd.Name = "lbl_pswd";
            this.lbl_pswd.Size = new System.Drawing.Size(53, 12);
            this.lbl_pswd.TabIndex = 11;
            this.lbl_pswd.Text = "登录密码";
            this.lbl_pswd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 190);
            this.label6.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "数据库类型";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_dbname
            // 
            this.lbl_dbname.AutoSize = true;
            this.lbl_dbname.Location = new System.Drawing.Point(28, 216);
            this.lbl_dbname.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lbl_dbname.Name = "lbl_dbname";
            this.lbl_dbname.Size = new System.Drawing.Size(65, 12);
            this.lbl_dbname.TabIndex = 13;
            this.lbl_dbname.Text = "数据库实例";
            this.lbl_dbname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_sys_name
            // 
            this.txt_sys_name.Location = new System.Drawing.Point(175, 25);
            this.txt_sys_name.Name = "txt_sys_name";
            this.txt_sys_name.ReadOnly = true;
            this.txt_sys_name.Size = new System.Drawing.Size(327, 21);
            this.txt_sys_name.TabIndex = 16;
            // 
            // txt_sys_host
            // 
            this.txt_sys_host.Location = new System.Drawing.Point(175, 79);
            this.txt_sys_host.Name = "txt_sys_host";
            this.txt_sys_host.Size = new System.Drawing.Size(327, 21);
            this.txt_sys_host.TabIndex = 17;
            // 
            // txt_sys_port
            // 
            this.txt_sys_port.Location = new System.Drawing.Point(175, 106);
            this.txt_sys_port.Name = "txt_sys_port";
            this.txt_sys_port.Size = new System.Drawing.Size(327, 21);
            this.txt_sys_port.TabIndex = 18;
            // 
            // txt_sys_user_no
            // 
            this.txt_sys_user_no.Location = new System.Drawing.Point(175, 133);
            this.txt_sys_user_no.Name = "txt_sys_user_no";
            this.txt_sys_user_no.Size = new System.Drawing.Size(327, 21);
            this.txt_sys_user_no.TabIndex = 19;
            // 
            // cbb_ds_class
            // 
            this.cbb_ds_class.BackColor = System.Drawing.Color.White;
            this.cbb_ds_class.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbb_ds_class.FormattingEnabled = true;
            this.cbb_ds_class.Location = new System.Drawing.Point(175, 187);
            this.cbb_ds_class.Name = "cbb_ds_class";
            this.cbb_ds_class.Size = new System.Drawing.Size(327, 20);
            this.cbb_ds_class.TabIndex = 21;
            // 
            // txt_sys_db_name
            // 
            this.txt_sys_db_name.Location = new System.Drawing.Point(175, 213);
            this.txt_sys_db_name.Name = "txt_sys_db_name";
            this.txt_sys_db_name.Size = new System.Drawing.Size(327, 21);
            this.txt_sys_db_name.TabIndex = 22;
            // 
            // txt_sys_user_pswd
            // 
            this.txt_sys_user_pswd.Location = new System.Drawing.Point(175, 160);
            this.txt_sys_user_pswd.Name = "txt_sys_user_pswd";
            this.txt_sys_user_pswd.PasswordChar = '*';
            this.txt_sys_user_pswd.Size = new System.Drawing.Size(327, 21);
            this.txt_sys_user_pswd.TabIndex = 20;
            // 
            // btn_select_sys
            // 
            this.btn_select_sys.Location = new System.Drawing.Point(508, 23);
            this.btn_select_sys.Name = "btn_select_sys";
            this.btn_select_sys.Size = new System.Drawing.Size(90, 23);
            this.btn_select_sys.TabIndex = 23;
            this.btn_select_sys.Text = "选择系统";
            this.btn_select_sys.UseVisualStyleBackColor = true;
            this.btn_select_sys.Click += new System.EventHandler(this.btn_select_sys_Click);
            // 
            // btn_test_connection
            // 
            this.btn_test_connection.Enabled = false;
            this.btn_test_connection.Location = new System.Drawing.Point(508, 158);
            this.btn_test_connection.Name = "btn_test_connection";
            this.btn_test_connection.Size = new System.Drawing.Size(90, 23);
            this.btn_test_connection.TabIndex = 24;
            this.btn_test_connection.Text = "测试连接";
            this.btn_test_connection.UseVisualStyleBackColor = true;
            this.btn_test_connection.Click += new System.EventHandler(this.btn_test_connection_Click);
            // 
            // lbl_ds_name
            // 
            this.lbl_ds_name.AutoSize = true;
            this.lbl_ds_name.Location = new System.Drawing.Point(28, 55);
            this.lbl_ds_name.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lbl_ds_name.Name = "lbl_ds_name";
            this.lbl_ds_name.Size = new System.Drawing.Size(65, 12);
            this.lbl_ds_name.TabIndex = 25;
            this.lbl_ds_name.Text = "数据源名称";
            this.lbl_ds_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_ds_name
            // 
            this.txt_ds_name.Location = new System.Drawing.Point(175, 52);
            this.txt_ds_name.Name = "txt_ds_name";
            this.txt_ds_name.Size = new System.Drawing.Size(327, 21);
            this.txt_ds_name.TabIndex = 26;
            // 
            // FormDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(624, 301);
            this.Controls.Add(this.txt_ds_name);
            this.Controls.Add(this.lbl_ds_name);
            this.Controls.Add(this.btn_select_sys);
            this.Controls.Add(this.btn_test_connection);
            this.Controls.Add(this.txt_sys_name);
            this.Controls.Add(this.txt_sys_host);
            this.Controls.Add(this.txt_sys_port);
            this.Controls.Add(this.txt_sys_user_no);
            this.Controls.Add(this.cbb_ds_class);
            this.Controls.Add(this.txt_sys_db_name);
            this.Controls.Add(this.txt_sys_user_pswd);
            this.Controls.Add(this.lbl_sys);
            this.Controls.Add(this.lbl_server);
            this.Controls.Add(this.lbl_port);
            this.Controls.Add(this.lbl_user);
            this.Controls.Add(this.lbl_pswd);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbl_dbname);
            this.MinimumSize = new System.Drawing.Size(640, 340);
            this.Name = "FormDataSource";
            this.Controls.SetChildIndex(this.pnl_bottom, 0);
            this.Controls.SetChildIndex(this.lbl_dbname, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.lbl_pswd, 0);
            this.Controls.SetChildIndex(this.lbl_user, 0);
            this.Controls.SetChildIndex(this.lbl_port, 0);
            this.Controls.SetChildIndex(this.lbl_server, 0);
            this.Controls.SetChildIndex(this.lbl_sys, 0);
            this.Controls.SetChildIndex(this.txt_sys_user_pswd, 0);
            this.Controls.SetChildIndex(this.txt_sys_db_name, 0);
            this.Controls.SetChildIndex(this.cbb_ds_class, 0);
            this.Controls.SetChildIndex(this.txt_sys_user_no, 0);
            this.Controls.SetChildIndex(this.txt_sys_port, 0);
            this.Controls.SetChildIndex(this.txt_sys_host, 0);
            this.Controls.SetChildIndex(this.txt_sys_name, 0);
            this.Controls.SetChildIndex(this.btn_test_connection, 0);
            this.Controls.SetChildIndex(this.btn_select_sys, 0);
            this.Controls.SetChildIndex(this.lbl_ds_name, 0);
            this.Controls.SetChildIndex(this.txt_ds_name, 0);
            this.pnl_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDataSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_sys;
        private System.Windows.Forms.Label lbl_server;
        private System.Windows.Forms.Label lbl_port;
        private System.Windows.Forms.Label lbl_user;
        private System.Windows.Forms.Label lbl_pswd;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_dbname;
        private System.Windows.Forms.TextBox txt_sys_name;
        private System.Windows.Forms.TextBox txt_sys_host;
        private System.Windows.Forms.TextBox txt_sys_port;
        private System.Windows.Forms.TextBox txt_sys_user_no;
        private System.Windows.Forms.ComboBox cbb_ds_class;
        private System.Windows.Forms.TextBox txt_sys_db_name;
        private System.Windows.Forms.TextBox txt_sys_user_pswd;
        private System.Windows.Forms.Button btn_select_sys;
        private System.Windows.Forms.Button btn_test_connection;
        private System.Windows.Forms.Label lbl_ds_name;
        private System.Windows.Forms.TextBox txt_ds_name;
        private System.Windows.Forms.BindingSource bsDataSource;
    }
}
