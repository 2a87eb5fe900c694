/*
 * Edits the definition of a user-defined form: its name, category, read SQL with primary-key and
 * update-time field names, a target table and stored procedure, a memo, and an ordered list of
 * fields held in a DataTable bound to the grid. LoadUI builds the grid from the entity's zds list
 * and, in edit mode, fills the text boxes from the entity. The add, delete, up and down buttons
 * change the DataTable rows and keep field_seq in step with the row order. On OK the rows are
 * copied into FieldList, serialized to JSON and posted with the other text fields to an add or an
 * update endpoint chosen by DataAction. On success the entity is reloaded from the server and put
 * into App.WebFormList before the dialog closes.
 */
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using cyraRo.UI;
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace cyraRo.UserForm
{
    /// <summary>
    /// 自定义表单配置界面
    /// </summary>
    public partial class FormUserForm : cyraRo.UI.FormDialog
    {
        /// <summary>
        /// 表单数据
        /// </summary>
		public WebFormDataEntity FormDataEntity;

        /// <summary>
        /// 系统数据
        /// </summary>
		public WebSystemDataEntity SystemDataEntity;

        /// <summary>
        /// 表格中直接数据项（字段）表
        /// </summary>
        private DataTable fieldTable;
        /// <summary>
        /// 表格中直接数据项（字段）表
        /// </summary>
        private DataTable FieldTable
        {
            get
            {
                // The table is created on first access with field_seq (int), field_name and
                // field_desc columns, so any method can add rows before BuildGrid binds it to the
                // grid.
                if(fieldTable == null)
                {
                    fieldTable = new DataTable();
                    fieldTable.Columns.Add("field_seq", typeof(int));
                    fieldTable.Columns.Add("field_name", typeof(string));
                    fieldTable.Columns.Add("field_desc", typeof(string));
                }
                return fieldTable;
            }

            set { fieldTable = value; }
        }

        /// <summary>
        /// 自定义表单配置界面
        /// </summary>
        /// <param name="systemDataEntity">系统数据</param>
        /// <param name="formDataEntity">表单数据</param>
        public FormUserForm(WebSystemDataEntity systemDataEntity, WebFormDataEntity formDataEntity, DataActionEnum dataAction)
        {
            InitializeComponent();
            SystemDataEntity = systemDataEntity;
            FormDataEntity = formDataEntity;
            DataAction = dataAction;
            // In Add mode the passed entity is replaced by an empty one, so zds is null and the
            // grid starts with no rows; the text boxes stay blank because LoadUI fills them only
            // in Edit mode.
            if (DataAction == DataActionEnum.Add) FormDataEntity = new WebFormDataEntity();
        }

        /// <summary>
        /// 绑定字段表格
        /// </summary>
        private void BuildGrid()
        {
            // AutoGenerateColumns is off, so only the two designer columns appear and field_seq
            // stays hidden. Each column binds to the DataTable column given by its name minus
            // "col_", lowercased; for example col_field_name binds to field_name, so a new grid
            // column must follow this naming to be bound.
            grid_field.AutoGenerateColumns = false;
            foreach (DataGridViewColumn dgc_col in grid_field.Columns)
            {
                string tag = dgc_col.Name.Replace("col_", "");
                dgc_col.DataPropertyName = tag.ToLower();
            }
            // Rows are appended in zds order and field_seq is copied as stored, not renumbered.
            // The StrRes keys used here must match the column names created in the FieldTable
            // getter, or the row indexer throws.
            if (FormDataEntity.zds != null)
            {
                foreach (FieldEntity entity in FormDataEntity.zds)
                {
                    DataRow dr = FieldTable.NewRow();
                    dr[StrRes.csf_field_seq] = entity.field_seq;
                    dr[StrRes.csf_field_name] = entity.field_name;
                    dr[StrRes.csf_field_desc] = entity.field_desc;
                    FieldTable.Rows.Add(dr);
                }
            }
            this.grid_field.DataSource = FieldTable;
            this.grid_field.BackgroundColor = Color.White;
            // Tab page colour, padding and margin are set here at run time and replace the
            // designer values.
            foreach (TabPage page in tabControl1.TabPages)
            {
                page.BackColor = App.TabPageBackColor;
                page.Padding = new Padding(0);
                page.Margin = new Padding(0);
            }
        }

        /// <summary>
        /// 确定按钮单击处理
        /// </summary>
        protected override void DoOkClick()
        {
            // DialogResult is reset to None so that a validation failure or a server error leaves
            // the dialog open; only the success branch sets OK.
            DialogResult = DialogResult.None;
            if (!IsValidInput()) return;

            #region 所有的字段列表
            //拼接 此表单定义字段名称
            string ziduan_json = "[]";
            // FieldList is rebuilt from the table on every OK, so deleted and reordered rows are
            // reflected; with no rows the posted zds JSON is an empty array.
            FormDataEntity.FieldList.Clear();

            if (FieldTable.Rows.Count >= 1)
            {
                for (int i = 0; i < FieldTable.Rows.Count; i++)
                {
                    DataRow dr = FieldTable.Rows[i];
                    string their_seq = dr[StrRes.csf_field_seq].ToString();
                    string their_name = dr[StrRes.csf_field_name].ToString();
                    // An empty seq cell falls back to 10; ToString on a DBNull cell gives an empty
                    // string, so name and description are never null here.
                    string their_desc = dr[StrRes.csf_field_desc].ToString();

                    //新对象
                    FormDataEntity.FieldList.Add(new FieldEntity()
                    {
                        field_seq = string.IsNullOrEmpty(their_seq) ? 10 : Convert.ToInt32(their_seq),
                        field_name = their_name ?? "",
                        field_desc = their_desc ?? ""
                    });
                }
            }
            #endregion

            ziduan_json = JsonHelper.SerializeObject(FormDataEntity.FieldList.ToArray());


            #region 请求参数
            // The keys are the server's parameter names; every text box is sent as typed,
            // including optional ones left empty.
            NameValueCollection pNVC = new NameValueCollection()
            {
                {StrRes.csf_access_token,App.Instance.Access_Token},
                {"xt_id",SystemDataEntity._id},
                {"bdmc",txt_form_name.Text},
                {"zds",ziduan_json},
                {"duqusql",txt_sql.Text},
                {"xietable",txt_table.Text},
                {"xieccgc",txt_proc.Text},
                {"beizhu",txt_memo.Text},
                {"fenlei",txt_fenlei.Text},
                {"pk_field",txt_pk_field.Text},
                {"update_field",txt_uptime_field.Text},
			};

			string strAction = EnumHelper.GetDataActionDesc(DataAction);
            string strUrl = string.Empty;
            // Add posts to the woadd endpoint; Edit posts to woupdate and also sends the entity's
            // _id. For any other action strUrl stays empty.
            if (DataAction == DataActionEnum.Add)
            {
                strUrl = StrRes.cs_cyraro_base_url + StrRes.cs_api_form_woadd;
            }
            else if (DataAction == DataActionEnum.Edit)
            {
                strUrl = StrRes.cs_cyraro_base_url + StrRes.cs_api_form_woupdate;
                pNVC.Add(StrRes.csf_id, FormDataEntity._id);
            }
            #endregion

            // The response is deserialized into WebReturnResult, and its IsSuccessful flag picks
            // the branch below.
            string strResult = AxWeb.DoWebPost(strUrl, pNVC);

            var returnResult = JsonHelper.DeserializeJsonToObject<WebReturnResult>(strResult);


            if (!returnResult.IsSuccessful)//出错处理
            {
                // The failure is logged and shown using the action description from EnumHelper,
                // and the dialog stays open for another try.
                AppLog.Info(new LogEntity { Msg = strAction + "自定义表单失败。" + returnResult.ReturnText });
                MessageBox.Show(this, strAction + "自定义表单失败。" + returnResult.ReturnText,
                    "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The field list is kept in a local because the reload below replaces
                // FormDataEntity. When the server returns data, the entity is fetched by the
                // returned id, me is set to 1 and the local field list is put back. Otherwise it
                // is reloaded by its own id and the old copy is removed from App.WebFormList. In
                // both cases the fresh entity is then added to that list.
                var zds = FormDataEntity.FieldList;
                if (returnResult.data != null)
                {
                    FormDataEntity = AxWeb.GetFormDataEntityById(returnResult.data._id);
                    FormDataEntity.me = 1;
                    FormDataEntity.FieldList = zds;
                }
                else
                {
                    FormDataEntity = AxWeb.GetFormDataEntityById(FormDataEntity._id);
                    var oldForm = App.WebFormList.data.FirstOrDefault(f => f._id == FormDataEntity._id);
                    App.WebFormList.data.Remove(oldForm);
                }
                App.WebFormList.data.Add(FormDataEntity);


                // The OK button's DialogResult is also set before closing, so the caller receives
                // OK.
                btnOK.DialogResult = DialogResult.OK;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// 判断输入合法性
        /// </summary>
        /// <returns></returns>
        protected override bool IsValidInput()
        {
            // The checks run in the order name, SQL, table; the first empty one gets the
            // ErrorProvider mark and a message box, and the later ones are not checked. Text of
            // only spaces passes, since only null or empty strings are rejected.
            if (string.IsNullOrEmpty(txt_form_name.Text))
            {
                error.SetError(txt_form_name, lbl_form_name.Text + "不能为空");
                MessageBox.Show(lbl_form_name.Text + "不能为空");
                return false;
            }

            if (string.IsNullOrEmpty(txt_sql.Text))
            {
                error.SetError(txt_sql, lbl_sql.Text + "不能为空");
                MessageBox.Show(lbl_sql.Text + "不能为空");
                return false;
            }

            if (string.IsNullOrEmpty(txt_table.Text))
            {
                error.SetError(txt_table, lbl_table.Text + "不能为空");
                MessageBox.Show(lbl_table.Text + "不能为空");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 打开界面进行UI 加载
        /// 数据查询及数据绑定
        /// </summary>	
        protected override void LoadUI()
        {
            base.LoadUI();

            // The grid is bound before the SelectionChanged handler is attached, and the handler
            // is attached before the first-row toggle below, so that toggle fires it and sets the
            // up and down buttons.
            base.SetFormCenter();
            SetToolButtonImage();
            BuildGrid();

            //表格选择变化事件处理
            grid_field.SelectionChanged += Grid_field_SelectionChanged;
            //打开窗体时，选中表格的第一行
            if (grid_field.Rows.Count > 0)
            {
                // Deselecting and then reselecting raises a selection change even if binding
                // already selected row 0; with a single row, both move buttons end up disabled.
                grid_field.Rows[0].Selected = false;
                grid_field.Rows[0].Selected = true;
            }

            if (DataAction == DataActionEnum.Add)
            {
                Text = "新增自定义表单";
            }
            else if (DataAction == DataActionEnum.Edit)
            {
                Text = "修改自定义表单";

                txt_form_name.Text = FormDataEntity.bdmc;

                txt_sql.Text = FormDataEntity.duqusql;
                txt_table.Text = FormDataEntity.xietable;
                txt_proc.Text = FormDataEntity.xieccgc;
                txt_memo.Text = FormDataEntity.beizhu;
                txt_fenlei.Text = FormDataEntity.fenlei;
                txt_pk_field.Text = FormDataEntity.pk_field;
                txt_uptime_field.Text = FormDataEntity.update_field;
            }
        }
        /// <summary>
        /// 表格选择变化时，更新上移/下移按钮状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_field_SelectionChanged(object sender, EventArgs e)
        {
            // Both buttons are disabled first so they stay off when there is no current row. With
            // three rows, row 0 enables only down, row 1 enables both and row 2 enables only up.
            sbtn_down.Enabled = false;
            sbtn_up.Enabled = false;

            if (grid_field.CurrentRow == null) return;
            int jilu = grid_field.CurrentRow.Index;//当前记录行
            sbtn_up.Enabled = (jilu > 0);
            sbtn_down.Enabled = (jilu < grid_field.RowCount - 1);
        }
        /// <summary>
        /// 工具栏按钮设置图片
        /// </summary>
        private void SetToolButtonImage()
        {
            sbtn_add.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            sbtn_del.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            sbtn_up.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            sbtn_down.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            sbtn_add.Image = cyraRo.Art.Img.ImgAdd;
            sbtn_del.Image = cyraRo.Art.Img.ImgDel;
            sbtn_up.Image = cyraRo.Art.Img.ImgUp;
            sbtn_down.Image = cyraRo.Art.Img.ImgDown;
        }

        /// <summary>
        /// 新增按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sbtn_add_Click(object sender, EventArgs e)
        {
            DataRow newRow = FieldTable.NewRow();
            // The row is added before its sequence is set, so the row count already includes it
            // and the previous row is at rowCount - 2. For example, rows at 10 and 30 give the new row
            // 50.
            FieldTable.Rows.Add(newRow);
            //新增一条记录，首行序号为10，其后在上一行基础上加20
            int rowCount = FieldTable.Rows.Count;
            if (1 == rowCount)
            {
                newRow["field_seq"] = 10;
            }
            else
            {
                DataRow prevRow = fieldTable.Rows[rowCount - 2];
                int seq = Convert.ToInt32(prevRow["field_seq"]) + 20;
                newRow["field_seq"] = seq;
            }

            grid_field.Focus();
            // After the append, the first cell of the last grid row (the name column) gets focus
            // and enters edit mode, so the user can type the field name at once.
            DataGridViewCell currentCell = grid_field.Rows[(grid_field.RowCount - 1)].Cells[0];
            grid_field.CurrentCell = currentCell;
            grid_field.BeginEdit(true);
        }

        /// <summary>
        /// 删除按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sbtn_del_Click(object sender, EventArgs e)
        {
            if (grid_field.CurrentRow == null) return;
            int jilu = grid_field.CurrentRow.Index;
            // Grid and table row indexes line up because every removal is followed by
            // AcceptChanges, which drops the row from the table instead of leaving it marked
            // Deleted. The remaining rows keep their seq values and are not renumbered.
            DataRow dr = FieldTable.Rows[jilu];
            dr.Delete();
            FieldTable.AcceptChanges();
        }

        /// <summary>
        /// 下移按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sbtn_down_Click(object sender, EventArgs e)
        {
            int rowIndex = grid_field.CurrentRow.Index;
            // Worked case: rows A(10) at 0 and B(30) at 1, current A. The copy of A takes seq 30,
            // B takes 10, A is removed, and the copy is inserted at 1, giving B(10), A(30).
            // Selection, current cell and scroll then follow the moved row.
            if (rowIndex == grid_field.Rows.Count - 1) return;
            DataRow addrow = FieldTable.NewRow();
            // The values are copied into a new row; the two rows swap their sequence values, so
            // field_seq follows the new order.
            addrow.ItemArray = FieldTable.Rows[rowIndex].ItemArray;
            addrow["field_seq"] = FieldTable.Rows[rowIndex + 1]["field_seq"];
            FieldTable.Rows[rowIndex + 1]["field_seq"] = FieldTable.Rows[rowIndex]["field_seq"];
            FieldTable.Rows.RemoveAt(rowIndex);
            FieldTable.Rows.InsertAt(addrow, rowIndex + 1);
            FieldTable.AcceptChanges();
            grid_field.Rows[rowIndex].Selected = false;
            grid_field.CurrentCell = grid_field.Rows[rowIndex + 1].Cells[0];
            grid_field.Rows[rowIndex + 1].Selected = true;
            grid_field.FirstDisplayedScrollingRowIndex = rowIndex + 1;
        }

        /// <summary>
        /// 上移按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sbtn_up_Click(object sender, EventArgs e)
        {
            // The up button is enabled only when the current row index is above 0 (see the
            // selection handler), so rowIndex - 1 names a row. This mirrors the move down: with
            // A(10), B(30) and B current, the result is B(10), A(30).
            int rowIndex = grid_field.CurrentRow.Index;

            DataRow insertRow = FieldTable.NewRow();
            insertRow.ItemArray = FieldTable.Rows[rowIndex].ItemArray;
            insertRow["field_seq"] = FieldTable.Rows[rowIndex - 1]["field_seq"];
            FieldTable.Rows[rowIndex - 1]["field_seq"] = FieldTable.Rows[rowIndex]["field_seq"];
            FieldTable.Rows.RemoveAt(rowIndex);
            FieldTable.Rows.InsertAt(insertRow, rowIndex - 1);
            FieldTable.AcceptChanges();
            grid_field.Rows[rowIndex].Selected = false;
            grid_field.CurrentCell = grid_field.Rows[rowIndex - 1].Cells[0];
            grid_field.Rows[rowIndex - 1].Selected = true;
            grid_field.FirstDisplayedScrollingRowIndex = rowIndex - 1;
        }

        /// <summary>
        /// SQL 语句 快捷键处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txt_sql_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all of the SQL text.
            if (e.Control && e.KeyCode == Keys.A)
                ((TextBox)sender).SelectAll();
        }
    }
}
