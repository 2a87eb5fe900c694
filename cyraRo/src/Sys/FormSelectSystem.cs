/*
 * Lets the user pick one system record from a list loaded through AxWeb, and exposes the pick in
 * SelectedSystem when the dialog closes with OK. LoadData fetches the class list and the system
 * list, copies the systems into a DataTable and builds the class tree. Selecting a tree node or
 * typing in the search box rebuilds the table view's RowFilter. Grid selection then decides
 * whether the edit and delete buttons are enabled. New, edit and delete go through FormNewSystem
 * or AxWeb and then update App.WebSystemList, the DataTable rows and the tree so all three stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using cyraRo.BO.Web;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Res;
using cyraRo.UI;

namespace cyraRo.Sys
{
    public class FormSelectSystem : FormDialog
    {
        /// <summary>
        /// Null until DoOkClick finds the chosen id in App.WebSystemList; it also stays null if the
        /// id is no longer in that list.
        /// </summary>
        public WebSystemDataEntity SelectedSystem;

        /// <summary>
        /// Backing field for SystemTable, which creates it on first read; the only direct use
        /// elsewhere is in btn_new_system_Click.
        /// </summary>
        private DataTable systemTable;

        private SplitContainer splitContainer1;
        private TreeView tree_main;
        private DataGridView grid_main;
        private Button btn_new_system;
        private Label lbl_search;
        private TextBox txt_search;
        private Button btn_search_clear;
        private Button btn_edit_system;
        private Button btn_del_system;
        private DataGridViewTextBoxColumn col__id;
        private DataGridViewTextBoxColumn col_changshang;
        private DataGridViewTextBoxColumn col_sys_type_name;
        private DataGridViewTextBoxColumn col_sys_class;
        private DataGridViewTextBoxColumn col_sys_full_name;
        private DataGridViewTextBoxColumn col_bz;

        private IContainer components = null;

        /// <summary>
        /// Creates the table lazily with six string columns keyed by StrRes names, so every other
        /// member can read it without a null check.
        /// </summary>
        private DataTable SystemTable
        {
            get
            {
                if (systemTable == null)
                {
                    systemTable = new DataTable();
                    systemTable.Columns.Add(StrRes.csf_id, typeof(string));
                    systemTable.Columns.Add(StrRes.csf_sys_type_name, typeof(string));
                    systemTable.Columns.Add(StrRes.csf_me, typeof(string));
                    systemTable.Columns.Add(StrRes.csf_sys_class, typeof(string));
                    systemTable.Columns.Add(StrRes.csf_sys_full_name, typeof(string));
                    systemTable.Columns.Add(StrRes.csf_bz, typeof(string));
                }

                return systemTable;
            }

            set
            {
                systemTable = value;
            }
        }

        public FormSelectSystem()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Switches the tree to owner-drawn text so Tree_main_DrawNode controls how the selected
        /// node looks.
        /// </summary>
        protected override void LoadUI()
        {
            base.LoadUI();
            base.SetFormCenter();

            tree_main.HideSelection = false;
            tree_main.DrawMode = TreeViewDrawMode.OwnerDrawText;
            tree_main.DrawNode += Tree_main_DrawNode;
        }

        /// <summary>
        /// The state checks use exact equality on the flags value, so a node whose state combines
        /// several flags, such as Selected with Focused, matches neither branch and gets default
        /// drawing.
        /// </summary>
        private void Tree_main_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if(e.State == TreeNodeStates.Selected)
            {
                e.Graphics.FillRectangle(Brushes.Navy, e.Node.Bounds);

                Font nodeFont = e.Node.NodeFont;

                if (nodeFont == null) nodeFont = ((TreeView)sender).Font;


                // Inflate widens the text area by 2 pixels on each side and keeps the height, so
                // the white text sits inside the navy rectangle filled above.
                e.Graphics.DrawString(e.Node.Text, nodeFont, Brushes.White,
                    Rectangle.Inflate(e.Bounds, 2, 0));
            }
            else
            {
                //白色背景
                e.DrawDefault = true;
            }
            if(e.State == TreeNodeStates.Focused)
            {
                using (Pen focusPen = new Pen(Color.Black))
                {
                    focusPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                    Rectangle focusBound = e.Node.Bounds;
                    // Shrinks the rectangle by one pixel so its right and bottom edges are drawn
                    // inside the node bounds rather than one pixel past them.
                    focusBound.Size = new Size(focusBound.Width - 1, focusBound.Height - 1);

                    e.Graphics.DrawRectangle(focusPen, focusBound);
                }
            }
        }
        /// <summary>
        /// Order matters: columns must be bound before any data is shown, and BuildTree comes last
        /// because selecting its root node runs the first filter through tree_main_AfterSelect.
        /// </summary>
        protected override void LoadData()
        {
            grid_main.AutoGenerateColumns = false;
            BindGridMainColumns();

            // Without a class list the tree cannot be built, so loading stops and the grid stays
            // empty.
            if (!LoadSystemClass(true))
                return;

            AxWeb.LoadApiSystemXzList();

            CopyWebSystemToTable();

            BuildTree(false);
        }
        private void CopyWebSystemToTable()
        {
            SystemTable.Clear();
            // Sorting by me first groups rows by that mark, and the full name orders rows within
            // each group.
            var sortedData = App.WebSystemList.data.OrderBy(r => r.me).ThenBy(r => r.sys_full_name).ToList();
            foreach (var item in sortedData)
            {
                var dr = SystemTable.NewRow();
                CopySystemEntityToDataRow(item, dr);
                SystemTable.Rows.Add(dr);
            }
        }

        private void CopySystemEntityToDataRow(WebSystemDataEntity item, DataRow dr)
        {
            dr[StrRes.csf_id] = item._id;
            dr[StrRes.csf_sys_type_name] = item.me_desc;
            //增加me列用于区分显示标记
            dr[StrRes.csf_me] = item.me;
            // Classes are stored as one comma-joined string, for example ["A","B"] becomes "A,B",
            // so the LIKE filters in txt_search_TextChanged can match any one class as a
            // substring.
            if(item.sys_class.Any())
            dr[StrRes.csf_sys_class] = string.Join(",", item.sys_class);
            else
                dr[StrRes.csf_sys_class] = string.Empty;

            dr[StrRes.csf_sys_full_name] = item.sys_full_name;
            dr[StrRes.csf_bz]= item.bz;
        }

        /// <summary>
        /// Unhooks the search handler while the nodes are rebuilt, then hooks it back; the filter
        /// still runs once through AfterSelect when the selection is set.
        /// </summary>
        private void BuildTree(bool bRefresh)
        {
            txt_search.TextChanged -= new EventHandler(txt_search_TextChanged);

            var selectedNode = tree_main.SelectedNode;


            tree_main.Nodes.Clear();


            // The root and every class node sit at the same top level, so the class nodes are
            // siblings of the root and not its children.
            TreeNode root = new TreeNode() { Text = "全部", Tag = "-1" };
            tree_main.Nodes.Add(root);

            var sortedData = App.WebSystemClassList.data.OrderBy(r => r.name).ToList();
            foreach (var item in sortedData)
            {
                TreeNode node = new TreeNode() { Text = item.name };
                tree_main.Nodes.Add(node);
            }


            if (selectedNode == null)
                selectedNode = tree_main.Nodes[0];

            tree_main.SelectedNode = selectedNode;

            txt_search.TextChanged += new EventHandler(txt_search_TextChanged);
        }


        private void BindGridMainColumns()
        {
            foreach (DataGridViewColumn item in grid_main.Columns)
            {
                // Maps a column name to a binding name by dropping "col_" and lowercasing, for
                // example col__id gives _id and col_sys_full_name gives sys_full_name; a column
                // only shows data if that result matches a column name in SystemTable.
                string csfUp = item.Name.Replace("col_", "");
                string csfLow = csfUp.ToLower();

                item.DataPropertyName = csfLow;
            }

            //更改显示列的背景色，使列容易看输入
            grid_main.BackgroundColor = Color.White;
        }

        private void tree_main_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reuses the search handler so that tree selection and search text feed the same
            // filter logic.
            txt_search_TextChanged(tree_main, null);
        }

        /// <summary>
        /// Makes text literal inside a DataView LIKE pattern: wildcard and bracket characters are
        /// wrapped in brackets and a single quote is doubled, for example a*b'c becomes a[*]b''c.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the RowFilter from the selected node and the search text. With the root or no
        /// node, the search text is matched against class or full name. With a class node, the rows
        /// must match that class, and also the full name when search text is given. Empty text with
        /// the root gives "1=1", which shows every row.
        /// </summary>
        private void txt_search_TextChanged(object sender, EventArgs e)
        {
            // Detaching first and clearing DataSource keeps SelectionChanged from firing for rows
            // of the old view while the filter changes.
            grid_main.SelectionChanged -= new EventHandler(grid_main_SelectionChanged);
            grid_main.DataSource = null;
            btn_edit_system.Enabled = false;
            btn_del_system.Enabled = false;

            string strFilter = "1=1";
            TreeNode node = tree_main.SelectedNode;
            string szSearch = txt_search.Text;
            if(node == null)
            {
                if(!string.IsNullOrEmpty(szSearch))
                    strFilter = StrRes.csf_sys_class + " like '%" + EscapeLikeValue(szSearch) + "%' or " + StrRes.csf_sys_full_name + " like '%" + EscapeLikeValue(szSearch) + "%'";
            }
            else
            {
                string nodeText = node.Text;

                if (string.IsNullOrEmpty(szSearch))
                {
                    if(nodeText != "全部")
                        strFilter = StrRes.csf_sys_class + " like '%" + EscapeLikeValue(nodeText) + "%'";
                }
                else
                {
                    if (nodeText != "全部")
                        strFilter = StrRes.csf_sys_class + " like '%" + EscapeLikeValue(nodeText) + "%' and " + StrRes.csf_sys_full_name + " like '%" + EscapeLikeValue(szSearch) + "%'";
                    else
                        strFilter = StrRes.csf_sys_class + " like '%" + EscapeLikeValue(szSearch) + "%' or " + StrRes.csf_sys_full_name + " like '%" + EscapeLikeValue(szSearch) + "%'";
                }
            }

            SystemTable.DefaultView.RowFilter = strFilter;

            grid_main.DataSource = SystemTable;

            if (grid_main.Rows.Count == 0)
                return;

            // Removing before adding keeps at most one subscription, even when this method runs
            // many times.
            grid_main.SelectionChanged -= new EventHandler(grid_main_SelectionChanged);
            grid_main.SelectionChanged += new EventHandler(grid_main_SelectionChanged);

            // Deselecting and then reselecting the first row forces a SelectionChanged event, so
            // the edit and delete buttons reflect that row.
            grid_main.Rows[0].Selected = false;
            grid_main.Rows[0].Selected = true;
        }

        private void grid_main_SelectionChanged(object sender, EventArgs e)
        {
            btn_edit_system.Enabled = false;
            //增加删除功能
            btn_del_system.Enabled = false;

            if (grid_main.CurrentRow == null)
                return;

            System.Data.DataRow dr = (grid_main.CurrentRow.DataBoundItem as System.Data.DataRowView).Row;

            // Only rows whose me column reads "1" can be edited or deleted; for any other row both
            // buttons stay disabled.
            if (dr[StrRes.csf_me].ToString() != "1")
                return;

            btn_edit_system.Enabled = true;
            //允许删除
            btn_del_system.Enabled = true;
        }

        private void btn_new_system_Click(object sender, EventArgs e)
        {
            using (FormNewSystem frmNewSystem = new FormNewSystem(null, DataActionEnum.Add))
            {
                if (frmNewSystem.ShowDialog() != DialogResult.OK)
                    return;

                // The changshang value of the new system is matched against the tree node texts to
                // select its category after the rebuild.
                string categoryOfNewSystem = frmNewSystem.NewSystemData.changshang;

                BuildTree(true);

                foreach (TreeNode item in tree_main.Nodes)
                {
                    if (categoryOfNewSystem != item.Text)
                        continue;

                    tree_main.SelectedNode = item;
                    break;
                }

                // Read back from the server, which names the new system and marks it as one's own,
                // and listed so that it can be chosen.
                WebSystemDataEntity newSystemData = AxWeb.GetSystemXzDataEntityById(frmNewSystem.NewSystemData._id);
                // Adds the fetched entity to the shared list and the table; the DataView shows the
                // new row at once if it passes the current filter.
                App.WebSystemList.data.Add(newSystemData);
                DataRow newRow = systemTable.NewRow();
                CopySystemEntityToDataRow(newSystemData, newRow);

                SystemTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Returns early when the class list is already loaded and no refresh is asked for. The
        /// flag is reset before fetching, so a failed fetch, which yields null, leaves it false.
        /// </summary>
        private bool LoadSystemClass(bool bRefresh)
        {
            if (!bRefresh && BoolFlags.IsSystemClassLoaded)
                return true;

            BoolFlags.IsSystemClassLoaded = false;

            App.WebSystemClassList = AxWeb.GetWebNameListEntityByUrl(StrRes.cs_api_system_fenlei);
            BoolFlags.IsSystemClassLoaded = App.WebSystemClassList != null;


            return BoolFlags.IsSystemClassLoaded;
        }



        /// <summary>
        /// 必须重写此函数，实现确认按钮事件
        /// </summary>
        protected override void DoOkClick()
        {
            // An empty grid closes nothing and shows no message; the message appears only when
            // rows exist but none is selected.
            if (grid_main.Rows.Count == 0)
                return;

            if (grid_main.SelectedRows.Count == 0)
            {
                MessageBox.Show("请至少选择一项");
            }
            else
            {
                DataRow dr = (grid_main.CurrentRow.DataBoundItem as DataRowView).Row;
                var strId = dr[StrRes.csf_id].ToString();

                //清空列表，以便释放内存
                SystemTable.Dispose();

                // The lookup uses App.WebSystemList rather than the table, so it still works after
                // SystemTable has been disposed.
                SelectedSystem = App.WebSystemList.data.FirstOrDefault(r => r._id == strId);

                // btnOK starts with DialogResult None in InitializeComponent, so the dialog closes
                // only through this path after a valid pick.
                btnOK.DialogResult = DialogResult.OK;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

        }


        /// <summary>
        /// 实现取消按钮事件
        /// </summary>
        protected override void DoCancelClick()
        {
            SystemTable.Dispose();
        }

        private void grid_main_DoubleClick(object sender, EventArgs e)
        {
            DoOkClick();
        }

        /// <summary>
        /// Looks up the cached entity by the row id and checks that me equals 1 again, so the edit
        /// only proceeds for rows of that kind even if the button state were stale.
        /// </summary>
        private void btn_edit_system_Click(object sender, EventArgs e)
        {
            DataRow dr = (grid_main.CurrentRow.DataBoundItem as DataRowView).Row;
            var strId = dr[StrRes.csf_id].ToString();
            var existsSystemData = App.WebSystemList.data.FirstOrDefault(r => r._id == strId);
            if (existsSystemData == null || existsSystemData.me != 1)
                return;

            var selectedNode = tree_main.SelectedNode;
            string curCategory = selectedNode == null ? string.Empty : selectedNode.Text;

            using (FormNewSystem frmNewSystem = new FormNewSystem(existsSystemData, DataActionEnum.Edit))
            {
                if (frmNewSystem.ShowDialog() != DialogResult.OK)
                    return;
            }

            //从服务端获取最新修改的系统数据
            BuildTree(true);

            WebSystemDataEntity newDataEntity = AxWeb.GetSystemXzDataEntityById(strId);
            // Refreshes the shared cached entity in place and then rewrites the bound row, so the
            // list and the grid both show the server's latest values.
            existsSystemData.CopyFrom(newDataEntity);


            CopySystemEntityToDataRow(newDataEntity, dr);
        }

        private void btn_search_clear_Click(object sender, EventArgs e)
        {
            txt_search.Text = string.Empty;
        }

        /// <summary>
        /// The server delete runs first; the local list and table change only when it reports
        /// success, otherwise its message is shown.
        /// </summary>
        private void Btn_del_system_Click(object sender, EventArgs e)
        {
            DataRow dr = (grid_main.CurrentRow.DataBoundItem as DataRowView).Row;
            string strId = dr[StrRes.csf_id].ToString();
            var delData = App.WebSystemList.data.FirstOrDefault(r => r._id == strId);
            if (delData == null || delData.me != 1)
                return;


            var returnResult = AxWeb.DelUserSystemById(strId);
            if (!returnResult.IsSuccessful)
            {
                MessageBox.Show(returnResult.ReturnText);
                return;
            }

            //界面上移除对应的行
            App.WebSystemList.data.Remove(delData);
            // Detached while the row goes, so the handler does not read the row being removed.
            grid_main.SelectionChanged -= new EventHandler(grid_main_SelectionChanged);
            SystemTable.Rows.Remove(dr);
            grid_main.SelectionChanged += new EventHandler(grid_main_SelectionChanged);

            //更新刷新树形结构
            var selectedNode = tree_main.SelectedNode;
            // Setting the tree selection to the same node raises no event, so clearing it first
            // makes AfterSelect run again and rebuild the filter and the grid.
            tree_main.SelectedNode = null;
            tree_main.SelectedNode = selectedNode;

            //如果没有任何数据，则不允许删除了
            if (grid_main.RowCount == 0)
            {
                btn_del_system.Enabled = false;

                return;
            }

            if (grid_main.CurrentRow == null)
            {
                btn_del_system.Enabled = false;
                return;
            }
                
            // Toggling the current row's selection raises SelectionChanged, which sets the edit
            // and delete buttons for the row that now holds the focus.
            grid_main.CurrentRow.Selected = false;
            grid_main.CurrentRow.Selected = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base dialog supplies btnOK, btnCancel, btnApply, pnl_bottom and error; this form
        /// repositions them and hides btnApply.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.tree_main = new TreeView();
            this.grid_main = new DataGridView();
            this.col__id = new DataGridViewTextBoxColumn();
            this.col_changshang = new DataGridViewTextBoxColumn();
            this.col_sys_type_name = new DataGridViewTextBoxColumn();
            this.col_sys_class = new DataGridViewTextBoxColumn();
            this.col_sys_full_name = new DataGridViewTextBoxColumn();
            this.col_bz = new DataGridViewTextBoxColumn();
            this.btn_new_system = new Button();
            this.lbl_search = new Label();
            this.txt_search = new TextBox();
            this.btn_search_clear = new Button();
            this.btn_edit_system = new Button();
            this.btn_del_system = new Button();
            this.pnl_bottom.SuspendLayout();
            ((ISupportInitialize)(this.error)).BeginInit();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.grid_main)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(910, 10);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.None;
            this.btnOK.Location = new Point(816, 10);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.Controls.Add(this.btn_del_system);
            this.pnl_bottom.Controls.Add(this.btn_edit_system);
            this.pnl_bottom.Controls.Add(this.btn_new_system);
            this.pnl_bottom.Location = new Point(1, 477);
            this.pnl_bottom.Size = new Size(1008, 43);
            this.pnl_bottom.Controls.SetChildIndex(this.btnApply, 0);
            this.pnl_bottom.Controls.SetChildIndex(this.btnOK, 0);
            this.pnl_bottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnl_bottom.Controls.SetChildIndex(this.btn_new_system, 0);
            this.pnl_bottom.Controls.SetChildIndex(this.btn_edit_system, 0);
            this.pnl_bottom.Controls.SetChildIndex(this.btn_del_system, 0);
            // 
            // btnApply
            // 
            this.btnApply.Location = new Point(722, 10);
            this.btnApply.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new Point(12, 44);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tree_main);
            this.splitContainer1.Panel2.Controls.Add(this.grid_main);
            this.splitContainer1.Size = new Size(988, 419);
            this.splitContainer1.SplitterDistance = 242;
            this.splitContainer1.TabIndex = 2;
            // 
            // tree_main
            // 
            this.tree_main.Dock = DockStyle.Fill;
            this.tree_main.HideSelection = false;
            this.tree_main.Location = new Point(0, 0);
            this.tree_main.Name = "tree_main";
            this.tree_main.Size = new Size(242, 419);
            this.tree_main.TabIndex = 0;
            this.tree_main.AfterSelect += new TreeViewEventHandler(this.tree_main_AfterSelect);
            // 
            // grid_main
            // 
            this.grid_main.AllowUserToAddRows = false;
            this.grid_main.AllowUserToDeleteRows = false;
            this.grid_main.AllowUserToResizeRows = false;
            this.grid_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_main.Columns.AddRange(new DataGridViewColumn[] {
            this.col__id,
            this.col_changshang,
            this.col_sys_type_name,
            this.col_sys_class,
            this.col_sys_full_name,
            this.col_bz});
            this.grid_main.Dock = DockStyle.Fill;
            this.grid_main.Location = new Point(0, 0);
            this.grid_main.MultiSelect = false;
            this.grid_main.Name = "grid_main";
            this.grid_main.RowHeadersVisible = false;
            this.grid_main.RowTemplate.Height = 23;
            this.grid_main.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid_main.Size = new Size(742, 419);
            this.grid_main.TabIndex = 0;
            this.grid_main.DoubleClick += new EventHandler(this.grid_main_DoubleClick);
            // 
            // col__id
            // 
            this.col__id.HeaderText = "系统ID";
            this.col__id.Name = "col__id";
            this.col__id.ReadOnly = true;
            this.col__id.Visible = false;
            // 
            // col_changshang
            // 
            this.col_changshang.HeaderText = "厂商";
            this.col_changshang.Name = "col_changshang";
            this.col_changshang.ReadOnly = true;
            this.col_changshang.Visible = false;
            // 
            // col_sys_type_name
            // 
            this.col_sys_type_name.HeaderText = "类型";
            this.col_sys_type_name.Name = "col_sys_type_name";
            this.col_sys_type_name.ReadOnly = true;
            this.col_sys_type_name.Width = 85;
            // 
            // col_sys_class
            // 
            this.col_sys_class.HeaderText = "分类";
            this.col_sys_class.Name = "col_sys_class";
            this.col_sys_class.ReadOnly = true;
            // 
            // col_sys_full_name
            // 
            this.col_sys_full_name.HeaderText = "系统名称";
            this.col_sys_full_name.Name = "col_sys_full_name";
            this.col_sys_full_name.ReadOnly = true;
            this.col_sys_full_name.Width = 350;
            // 
            // col_bz
            // 
            this.col_bz.HeaderText = "备注";
            this.col_bz.Name = "col_bz";
            this.col_bz.ReadOnly = true;
            this.col_bz.Width = 180;
            // 
            // btn_new_system
            // 
            this.btn_new_system.Location = new Point(13, 10);
            this.btn_new_system.Name = "btn_new_system";
            this.btn_new_system.Size = new Size(75, 23);
            this.btn_new_system.TabIndex = 7;
            this.btn_new_system.Text = "新建系统";
            this.btn_new_system.UseVisualStyleBackColor = true;
            this.btn_new_system.Click += new EventHandler(this.btn_new_system_Click);
            // 
            // lbl_search
            // 
            this.lbl_search.AutoSize = true;
            this.lbl_search.Location = new Point(12, 15);
            this.lbl_search.Name = "lbl_search";
            this.lbl_search.Size = new Size(29, 12);
            this.lbl_search.TabIndex = 8;
            this.lbl_search.Text = "搜索";
            // 
            // txt_search
            // 
            this.txt_search.Location = new Point(60, 12);
            this.txt_search.Name = "txt_search";
            this.txt_search.Size = new Size(191, 21);
            this.txt_search.TabIndex = 9;
            // 
            // btn_search_clear
            // 
            this.btn_search_clear.Location = new Point(257, 10);
            this.btn_search_clear.Name = "btn_search_clear";
            this.btn_search_clear.Size = new Size(75, 23);
            this.btn_search_clear.TabIndex = 10;
            this.btn_search_clear.Text = "清除";
            this.btn_search_clear.UseVisualStyleBackColor = true;
            this.btn_search_clear.Click += new EventHandler(this.btn_search_clear_Click);
            // 
            // btn_edit_system
            // 
            this.btn_edit_system.Enabled = false;
            this.btn_edit_system.Location = new Point(94, 10);
            this.btn_edit_system.Name = "btn_edit_system";
            this.btn_edit_system.Size = new Size(75, 23);
            this.btn_edit_system.TabIndex = 8;
            this.btn_edit_system.Text = "修改系统";
            this.btn_edit_system.UseVisualStyleBackColor = true;
            this.btn_edit_system.Click += new EventHandler(this.btn_edit_system_Click);
            // 
            // btn_del_system
            // 
            this.btn_del_system.Enabled = false;
            this.btn_del_system.Location = new Point(175, 10);
            this.btn_del_system.Name = "btn_del_system";
            this.btn_del_system.Size = new Size(75, 23);
            this.btn_del_system.TabIndex = 9;
            this.btn_del_system.Text = "删除系统";
            this.btn_del_system.UseVisualStyleBackColor = true;
            this.btn_del_system.Click += new EventHandler(this.Btn_del_system_Click);
            // 
            // FormSelectSystem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(1014, 536);
            this.Controls.Add(this.btn_search_clear);
            this.Controls.Add(this.txt_search);
            this.Controls.Add(this.lbl_search);
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new Size(1030, 575);
            this.Name = "FormSelectSystem";
            this.Text = "选择系统";
            this.Controls.SetChildIndex(this.pnl_bottom, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.Controls.SetChildIndex(this.lbl_search, 0);
            this.Controls.SetChildIndex(this.txt_search, 0);
            this.Controls.SetChildIndex(this.btn_search_clear, 0);
            this.pnl_bottom.ResumeLayout(false);
            ((ISupportInitialize)(this.error)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.grid_main)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
