namespace cyraRo.UserForm
{
    partial class FormUserForm
    {
        private System.Windows.Forms.Label lbl_form_name;
        private System.Windows.Forms.TextBox txt_form_name;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage page_from;
        private System.Windows.Forms.Label lbl_sql;
        private System.Windows.Forms.TabPage page_to;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbl_table;
        private System.Windows.Forms.Label lbl_proc;
        private System.Windows.Forms.TextBox txt_table;
        private System.Windows.Forms.TextBox txt_proc;
        private System.Windows.Forms.TabPage page_memo;
        private System.Windows.Forms.TextBox txt_memo;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label lbl_fenlei;
        private System.Windows.Forms.TextBox txt_fenlei;
        private System.Windows.Forms.TextBox txt_sql;
        private System.Windows.Forms.TabPage page_field;
        private System.Windows.Forms.Panel pnl_field;
        private System.Windows.Forms.DataGridView grid_field;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton sbtn_add;
        private System.Windows.Forms.ToolStripButton sbtn_del;
        private System.Windows.Forms.ToolStripButton sbtn_up;
        private System.Windows.Forms.ToolStripButton sbtn_down;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_field_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_field_desc;
        private System.Windows.Forms.Label lbl_pk_field;
        private System.Windows.Forms.TextBox txt_pk_field;
        private System.Windows.Forms.TextBox txt_uptime_field;
        private System.Windows.Forms.Label lbl_uptime_field;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lbl_form_name = new System.Windows.Forms.Label();
            this.txt_form_name = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.page_field = new System.Windows.Forms.TabPage();
            this.pnl_field = new System.Windows.Forms.Panel();
            this.grid_field = new System.Windows.Forms.DataGridView();
            this.col_field_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_field_desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.sbtn_add = new System.Windows.Forms.ToolStripButton();
            this.sbtn_del = new System.Windows.Forms.ToolStripButton();
            this.sbtn_up = new System.Windows.Forms.ToolStripButton();
            this.sbtn_down = new System.Windows.Forms.ToolStripButton();
            this.page_from = new System.Windows.Forms.TabPage();
            this.txt_uptime_field = new System.Windows.Forms.TextBox();
            this.lbl_uptime_field = new System.Windows.Forms.Label();
            this.txt_pk_field = new System.Windows.Forms.TextBox();
            this.lbl_pk_field = new System.Windows.Forms.Label();
            this.txt_sql = new System.Windows.Forms.TextBox();
            this.lbl_sql = new System.Windows.Forms.Label();
            this.page_to = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_table = new System.Windows.Forms.Label();
            this.lbl_proc = new System.Windows.Forms.Label();
            this.txt_table = new System.Windows.Forms.TextBox();
            this.txt_proc = new System.Windows.Forms.TextBox();
            this.page_memo = new System.Windows.Forms.TabPage();
            this.txt_memo = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lbl_fenlei = new System.Windows.Forms.Label();
            this.txt_fenlei = new System.Windows.Forms.TextBox();
            this.pnl_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.page_field.SuspendLayout();
            this.pnl_field.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_field)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.page_from.SuspendLayout();
            this.page_to.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.page_memo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(555, 10);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(367, 10);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.Location = new System.Drawing.Point(3, 488);
            this.pnl_bottom.Size = new System.Drawing.Size(664, 43);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(461, 10);
            // 
            // lbl_form_name
            // 
            this.lbl_form_name.AutoSize = true;
            this.lbl_form_name.Location = new System.Drawing.Point(24, 18);
            this.lbl_form_name.Name = "lbl_form_name";
            this.lbl_form_name.Size = new System.Drawing.Size(53, 12);
            this.lbl_form_name.TabIndex = 8;
            this.lbl_form_name.Text = "表单名称";
            // 
            // txt_form_name
            // 
            this.txt_form_name.Location = new System.Drawing.Point(83, 15);
            this.txt_form_name.Name = "txt_form_name";
            this.txt_form_name.Size = new System.Drawing.Size(256, 21);
            this.txt_form_name.TabIndex = 9;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.page_field);
            this.tabControl1.Controls.Add(this.page_from);
            this.tabControl1.Controls.Add(this.page_to);
            this.tabControl1.Controls.Add(this.page_memo);
            this.tabControl1.ItemSize = new System.Drawing.Size(60, 28);
            this.tabControl1.Location = new System.Drawing.Point(25, 42);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(626, 400);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 10;
            // 
            // page_field
            // 
            this.page_field.BackColor = System.Drawing.Color.Transparent;
            this.page_field.Controls.Add(this.pnl_field);
            this.page_field.Location = new System.Drawing.Point(4, 32);
            this.page_field.Margin = new System.Windows.Forms.Padding(0);
            this.page_field.Name = "page_field";
            this.page_field.Size = new System.Drawing.Size(618, 364);
            this.page_field.TabIndex = 3;
            this.page_field.Text = "字段";
            // 
            // pnl_field
            // 
            this.pnl_field.BackColor = System.Drawing.Color.Transparent;
            this.pnl_field.Controls.Add(this.grid_field);
            this.pnl_field.Controls.Add(this.toolStrip1);
            this.pnl_field.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_field.Location = new System.Drawing.Point(0, 0);
            this.pnl_field.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_field.Name = "pnl_field";
            this.pnl_field.Size = new System.Drawing.Size(618, 364);
            this.pnl_field.TabIndex = 6;
            // 
            // grid_field
            // 
            this.grid_field.AllowUserToAddRows = false;
            this.grid_field.AllowUserToDeleteRows = false;
            this.grid_field.AllowUserToResizeRows = false;
            this.grid_field.BackgroundColor = System.Drawing.Color.White;
            this.grid_field.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_field.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_field_name,
            this.col_field_desc});
            this.grid_field.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_field.Location = new System.Drawing.Point(0, 25);
            this.grid_field.Margin = new System.Windows.Forms.Padding(0);
            this.grid_field.MultiSelect = false;
            this.grid_field.Name = "grid_field";
            this.grid_field.RowHeadersVisible = false;
            this.grid_field.RowTemplate.Height = 23;
            this.grid_field.Size = new System.Drawing.Size(618, 339);
            this.grid_field.TabIndex = 1;
            // 
            // col_field_name
            // 
            this.col_field_name.HeaderText = "字段名";
            this.col_field_name.MinimumWidth = 100;
            this.col_field_name.Name = "col_field_name";
            this.col_field_name.Width = 200;
            // 
            // col_field_desc
            // 
            this.col_field_desc.HeaderText = "字段描述";
            this.col_field_desc.MinimumWidth = 150;
            this.col_field_desc.Name = "col_field_desc";
            this.col_field_desc.Width = 300;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbtn_add,
            this.sbtn_del,
            this.sbtn_up,
            this.sbtn_down});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(618, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // sbtn_add
            // 
            this.sbtn_add.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_add.Name = "sbtn_add";
            this.sbtn_add.Size = new System.Drawing.Size(33, 22);
            this.sbtn_add.Text = "新增";
            this.sbtn_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_add.Click += new System.EventHandler(this.Sbtn_add_Click);
            // 
            // sbtn_del
            // 
            this.sbtn_del.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_del.Name = "sbtn_del";
            this.sbtn_del.Size = new System.Drawing.Size(33, 22);
            this.sbtn_del.Text = "删除";
            this.sbtn_del.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_del.Click += new System.EventHandler(this.Sbtn_del_Click);
            // 
            // sbtn_up
            // 
            this.sbtn_up.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_up.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_up.Name = "sbtn_up";
            this.sbtn_up.Size = new System.Drawing.Size(33, 22);
            this.sbtn_up.Text = "上移";
            this.sbtn_up.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_up.Click += new System.EventHandler(this.Sbtn_up_Click);
            // 
            // sbtn_down
            // 
            this.sbtn_down.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sbtn_down.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sbtn_down.Name = "sbtn_down";
            this.sbtn_down.Size = new System.Drawing.Size(33, 22);
            this.sbtn_down.Text = "下移";
            this.sbtn_down.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sbtn_down.Click += new System.EventHandler(this.Sbtn_down_Click);
            // 
            // page_from
            // 
            this.page_from.BackColor = System.Drawing.SystemColors.Control;
            this.page_from.Controls.Add(this.txt_uptime_field);
            this.page_from.Controls.Add(this.lbl_uptime_field);
            this.page_from.Controls.Add(this.txt_pk_field);
            this.page_from.Controls.Add(this.lbl_pk_field);
            this.page_from.Controls.Add(this.txt_sql);
            this.page_from.Controls.Add(this.lbl_sql);
            this.page_from.Location = new System.Drawing.Point(4, 32);
            this.page_from.Margin = new System.Windows.Forms.Padding(0);
            this.page_from.Name = "page_from";
            this.page_from.Size = new System.Drawing.Size(618, 364);
            this.page_from.TabIndex = 0;
            this.page_from.Text = "读取从";
            // 
            // txt_uptime_field
            // 
            this.txt_uptime_field.Location = new System.Drawing.Point(99, 339);
            this.txt_uptime_field.Name = "txt_uptime_field";
            this.txt_uptime_field.Size = new System.Drawing.Size(256, 21);
            this.txt_uptime_field.TabIndex = 6;
            // 
            // lbl_uptime_field
            // 
            this.lbl_uptime_field.AutoSize = true;
            this.lbl_uptime_field.Location = new System.Drawing.Point(7, 342);
            this.lbl_uptime_field.Name = "lbl_uptime_field";
            this.lbl_uptime_field.Size = new System.Drawing.Size(77, 12);
            this.lbl_uptime_field.TabIndex = 5;
            this.lbl_uptime_field.Text = "更新时间字段";
            // 
            // txt_pk_field
            // 
            this.txt_pk_field.Location = new System.Drawing.Point(99, 310);
            this.txt_pk_field.Name = "txt_pk_field";
            this.txt_pk_field.Size = new System.Drawing.Size(256, 21);
            this.txt_pk_field.TabIndex = 4;
            // 
            // lbl_pk_field
            // 
            this.lbl_pk_field.AutoSize = true;
            this.lbl_pk_field.Location = new System.Drawing.Point(7, 313);
            this.lbl_pk_field.Name = "lbl_pk_field";
            this.lbl_pk_field.Size = new System.Drawing.Size(53, 12);
            this.lbl_pk_field.TabIndex = 3;
            this.lbl_pk_field.Text = "主键字段";
            // 
            // txt_sql
            // 
            this.txt_sql.Location = new System.Drawing.Point(3, 28);
            this.txt_sql.Multiline = true;
            this.txt_sql.Name = "txt_sql";
            this.txt_sql.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_sql.Size = new System.Drawing.Size(612, 276);
            this.txt_sql.TabIndex = 2;
            this.txt_sql.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_sql_KeyDown);
            // 
            // lbl_sql
            // 
            this.lbl_sql.AutoSize = true;
            this.lbl_sql.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_sql.Location = new System.Drawing.Point(0, 0);
            this.lbl_sql.Name = "lbl_sql";
            this.lbl_sql.Padding = new System.Windows.Forms.Padding(5);
            this.lbl_sql.Size = new System.Drawing.Size(57, 22);
            this.lbl_sql.TabIndex = 0;
            this.lbl_sql.Text = "SQL语句";
            this.lbl_sql.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // page_to
            // 
            this.page_to.BackColor = System.Drawing.SystemColors.Control;
            this.page_to.Controls.Add(this.tableLayoutPanel1);
            this.page_to.Location = new System.Drawing.Point(4, 32);
            this.page_to.Margin = new System.Windows.Forms.Padding(0);
            this.page_to.Name = "page_to";
            this.page_to.Size = new System.Drawing.Size(618, 364);
            this.page_to.TabIndex = 1;
            this.page_to.Text = "写入到";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lbl_table, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_proc, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txt_table, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txt_proc, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(618, 364);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbl_table
            // 
            this.lbl_table.AutoSize = true;
            this.lbl_table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_table.Location = new System.Drawing.Point(3, 0);
            this.lbl_table.Name = "lbl_table";
            this.lbl_table.Padding = new System.Windows.Forms.Padding(5);
            this.lbl_table.Size = new System.Drawing.Size(149, 25);
            this.lbl_table.TabIndex = 0;
            this.lbl_table.Text = "表名";
            this.lbl_table.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_proc
            // 
            this.lbl_proc.AutoSize = true;
            this.lbl_proc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_proc.Location = new System.Drawing.Point(3, 25);
            this.lbl_proc.Name = "lbl_proc";
            this.lbl_proc.Size = new System.Drawing.Size(149, 25);
            this.lbl_proc.TabIndex = 2;
            this.lbl_proc.Text = " 写入Table后执行存储过程";
            this.lbl_proc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_table
            // 
            this.txt_table.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_table.Location = new System.Drawing.Point(158, 3);
            this.txt_table.Name = "txt_table";
            this.txt_table.Size = new System.Drawing.Size(457, 21);
            this.txt_table.TabIndex = 3;
            // 
            // txt_proc
            // 
            this.txt_proc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_proc.Location = new System.Drawing.Point(158, 28);
            this.txt_proc.Name = "txt_proc";
            this.txt_proc.Size = new System.Drawing.Size(457, 21);
            this.txt_proc.TabIndex = 5;
            // 
            // page_memo
            // 
            this.page_memo.BackColor = System.Drawing.SystemColors.Control;
            this.page_memo.Controls.Add(this.txt_memo);
            this.page_memo.Location = new System.Drawing.Point(4, 32);
            this.page_memo.Name = "page_memo";
            this.page_memo.Padding = new System.Windows.Forms.Padding(3);
            this.page_memo.Size = new System.Drawing.Size(618, 364);
            this.page_memo.TabIndex = 2;
            this.page_memo.Text = "备注";
            // 
            // txt_memo
            // 
            this.txt_memo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_memo.Location = new System.Drawing.Point(3, 3);
            this.txt_memo.Margin = new System.Windows.Forms.Padding(0);
            this.txt_memo.Multiline = true;
            this.txt_memo.Name = "txt_memo";
            this.txt_memo.Size = new System.Drawing.Size(612, 358);
            this.txt_memo.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(26, 448);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(620, 34);
            this.textBox2.TabIndex = 12;
            this.textBox2.Text = "说明：【读取从】与【写入到】，用于系统下的用户自定义表单。一般来说，同一表单中【读取从】的数据不会写入【写入到】对应的表。";
            // 
            // lbl_fenlei
            // 
            this.lbl_fenlei.AutoSize = true;
            this.lbl_fenlei.Location = new System.Drawing.Point(355, 18);
            this.lbl_fenlei.Name = "lbl_fenlei";
            this.lbl_fenlei.Size = new System.Drawing.Size(29, 12);
            this.lbl_fenlei.TabIndex = 13;
            this.lbl_fenlei.Text = "分类";
            // 
            // txt_fenlei
            // 
            this.txt_fenlei.Location = new System.Drawing.Point(390, 15);
            this.txt_fenlei.Name = "txt_fenlei";
            this.txt_fenlei.Size = new System.Drawing.Size(256, 21);
            this.txt_fenlei.TabIndex = 14;
            // 
            // FormUserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(674, 546);
            this.Controls.Add(this.txt_fenlei);
            this.Controls.Add(this.lbl_fenlei);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.txt_form_name);
            this.Controls.Add(this.lbl_form_name);
            this.MinimumSize = new System.Drawing.Size(690, 585);
            this.Name = "FormUserForm";
            this.Text = "自定义表单";
            this.Controls.SetChildIndex(this.pnl_bottom, 0);
            this.Controls.SetChildIndex(this.lbl_form_name, 0);
            this.Controls.SetChildIndex(this.txt_form_name, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.textBox2, 0);
            this.Controls.SetChildIndex(this.lbl_fenlei, 0);
            this.Controls.SetChildIndex(this.txt_fenlei, 0);
            this.pnl_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.page_field.ResumeLayout(false);
            this.pnl_field.ResumeLayout(false);
            this.pnl_field.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_field)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.page_from.ResumeLayout(false);
            this.page_from.PerformLayout();
            this.page_to.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.page_memo.ResumeLayout(false);
            this.page_memo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
