/*
 * Lets the user edit which field of a task's source form feeds which field of its target form, in
 * a grid with an enable flag, a source field and a target field. The constructor copies the task's
 * saved mappings into FieldMapList and resolves both forms, fetching any form that App does not
 * already hold. LoadData then turns each form's fields into the combo lists and reconciles the
 * saved mappings with the current fields in PackFieldMapList. It copies the result into
 * FieldMapTable, which the grid edits directly. On OK the table is read back into FieldMapList and
 * written to the task's field_map, which this class changes only in DoOkClick.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using cyraRo.BO.Pub;
using cyraRo.BO.Web;
using cyraRo.common;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Log;
using cyraRo.Res;

namespace cyraRo.UserTask
{
    public class FormFieldMap : UI.FormDialog
    {
        /// <summary>
        /// Source form from the task's c_bd_id, and below it the target form from x_bd_id; either
        /// stays null when neither App nor the web lookup finds it, and it then contributes no
        /// fields.
        /// </summary>
        public WebFormDataEntity FromForm;
        public WebFormDataEntity ToForm;
        /// <summary>
        /// Working copy of the mappings: PackFieldMapList reconciles it, FillFieldMapTable shows
        /// it, and IsValidInput rebuilds it from the edited table.
        /// </summary>
        List<FieldMapEntity> FieldMapList;
        public DataTable dtFieldMap;
        /// <summary>
        /// Created on first read with three string columns named by StrRes; the grid columns bind
        /// to these names through BindGridMainColumns, so the two sets of names must stay in step.
        /// </summary>
        public DataTable FieldMapTable {
            get {
                if (dtFieldMap == null) {
                    dtFieldMap = new DataTable();
                    dtFieldMap.Columns.Add(StrRes.csf_is_enabled, typeof(string));
                    dtFieldMap.Columns.Add(StrRes.csf_from_field_name, typeof(string));
                    dtFieldMap.Columns.Add(StrRes.csf_to_field_name, typeof(string));
                }
                return dtFieldMap;
            }
            set {
                dtFieldMap = value;
            }
        }

        AppShare AppInst = AppShare.Instance;
        public WebTaskDataEntity userIntf;
        /// <summary>
        /// Combo sources for the source and target columns, built by FormFieldsToTable.
        /// </summary>
        private DataTable dtFromField;
        private DataTable dtToField;

        private DataGridView grid_main;
        private DataGridViewCheckBoxColumn col_is_enabled;
        private DataGridViewComboBoxColumn col_from_field_name;
        private DataGridViewComboBoxColumn col_to_field_name;
        private IContainer components = null;

        /// <summary>
        /// userIntf must not be null, as its field_map and both form ids are read at once.
        /// </summary>
        public FormFieldMap(WebTaskDataEntity userIntf) {
            InitializeComponent();
            this.userIntf = userIntf;
            // Edits go to a copy; the task's field_map changes only on OK.
            FieldMapList = userIntf.field_map == null ? new List<FieldMapEntity>() : userIntf.field_map.ToList();
            FromForm = App.GetFormById(userIntf.c_bd_id);
            // A form missing from App is fetched and added to App.WebFormList, so later lookups
            // find it there.
            if (FromForm == null) {
                FromForm = Intf.Web.AxWeb.GetFormDataEntityById(userIntf.c_bd_id);
                if (FromForm != null) {
                    App.WebFormList.data.Add(FromForm);
                    AppInst.Info(new LogEntity { Msg = FromForm.ReturnJson });
                }
            }
            ToForm = App.GetFormById(userIntf.x_bd_id);
            if (ToForm == null) {
                ToForm = Intf.Web.AxWeb.GetFormDataEntityById(userIntf.x_bd_id);
                if (ToForm != null) {
                    App.WebFormList.data.Add(ToForm);
                    AppInst.Info(new LogEntity { Msg = ToForm.ReturnJson });
                }
            }
        }
        protected override void LoadUI()
        {
            base.LoadUI();
            SetFormCenter();
        }

        /// <summary>
        /// Order matters: column bindings and combo sources are set before DataSource so each cell
        /// can resolve its value, and PackFieldMapList runs before FillFieldMapTable, which only
        /// appends rows, so running it again would add every mapping a second time.
        /// </summary>
        protected override void LoadData()
        {
            // With auto-generation off, the grid shows only the three designed columns and not one
            // per table column.
            grid_main.AutoGenerateColumns = false;
            BindGridMainColumns();
            //读取源头与目标头的字段
            dtFromField = FormFieldsToTable(FromForm);
            dtToField = FormFieldsToTable(ToForm);
            BindDataColumn(col_from_field_name, dtFromField);
            BindDataColumn(col_to_field_name, dtToField);
            //组待展示的对象
            PackFieldMapList();
            //展示
            FillFieldMapTable();
            grid_main.DataSource = FieldMapTable;
        }

        /// <summary>
        /// Rows follow FieldMapList order: the saved mappings that survived come first, then
        /// auto-paired rows, then source-only and target-only rows.
        /// </summary>
        private void FillFieldMapTable()
        {
            foreach (var item in FieldMapList) {
                var row = FieldMapTable.NewRow();
                // The checkbox column writes "1" or "0" into this string column.
                row[StrRes.csf_is_enabled] = item.is_enabled;
                row[StrRes.csf_from_field_name] = item.from_field_name;
                row[StrRes.csf_to_field_name] = item.to_field_name;
                FieldMapTable.Rows.Add(row);
            }
        }

        private void BindGridMainColumns()
        {
            foreach (DataGridViewColumn dColumn in grid_main.Columns) {
                // The grid binds to FieldMapTable through these names, so each column name without
                // "col_" must equal a FieldMapTable column name; for example "col_from_field_name"
                // binds to "from_field_name".
                string name = dColumn.Name.Replace("col_", "");
                dColumn.DataPropertyName = name.ToLower();
            }
            grid_main.BackgroundColor = Color.White;
        }

        /// <summary>
        /// Each cell stores the field name and shows the description; a cell value missing from
        /// dtTmp is reported through DataError.
        /// </summary>
        private void BindDataColumn(DataGridViewComboBoxColumn dcTmp, DataTable dtTmp)
        {
            dcTmp.DisplayMember = StrRes.csf_field_desc;
            dcTmp.ValueMember = StrRes.csf_field_name;
            dcTmp.DataSource = dtTmp;
        }

        private DataTable FormFieldsToTable(WebFormDataEntity formTmp)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(StrRes.csf_field_desc,typeof(string));
            dt.Columns.Add(StrRes.csf_field_name,typeof(string));
            // A form that was found nowhere has no fields.
            if (formTmp?.zds != null) {
                foreach (var fld in formTmp.zds) {
                    var row = dt.NewRow();
                    row[StrRes.csf_field_name] = fld.field_name;
                    // The combo shows description and name together, e.g. "Amount(amt)", but
                    // stores only the field name.
                    row[StrRes.csf_field_desc] = fld.field_desc + "(" + fld.field_name + ")";
                    dt.Rows.Add(row);
                }
            }
            return dt;
        }

        /// <summary>
        /// Reconciles the saved mappings with the forms' current fields, then adds a disabled row
        /// for every field not yet covered; when neither form has fields, the saved list is kept
        /// unchanged. fromList and toList are pools of still-unpaired fields, each step removes
        /// fields from them, and whatever is left is auto-paired or given a one-sided row.
        /// </summary>
        private void PackFieldMapList() {
            //相互核对字段数量
            if (FromForm?.zds == null && ToForm?.zds == null) return;
            // 核对是否开启的映射里有没在字段列表中的
            List<FieldEntity> fromList = new List<FieldEntity>();
            if (FromForm?.zds != null) fromList = FromForm.zds.ToList();
            List<FieldEntity> toList = new List<FieldEntity>();
            if (ToForm?.zds != null) toList = ToForm.zds.ToList();
            // Iterates a copy because matching entries are removed from FieldMapList inside the
            // loop.
            List<FieldMapEntity> tmpFieldMapList = FieldMapList.ToList();
            foreach (var fieldMap in tmpFieldMapList) {
                // A saved mapping is dropped only when neither of its names matches any field of
                // either form; a mapping with one known name is kept.
                if (fromList.All(r => r.field_name != fieldMap.from_field_name)
                    && fromList.All(r => r.field_name != fieldMap.to_field_name)
                    && toList.All(r => r.field_name != fieldMap.from_field_name)
                    && toList.All(r => r.field_name != fieldMap.to_field_name)) {
                    FieldMapList.Remove(fieldMap);
                }
            }
            // 核对已显示的映射需要在list中删掉
            List<FieldMapEntity> tmpMapEnables = FieldMapList.Where(r => r.is_enabled == StrRes.s_is_enabled).ToList();
            List<FieldMapEntity> tmpMapUnEnables = FieldMapList.Where(r => r.is_enabled == StrRes.s_un_enabled).ToList();
            if (tmpMapUnEnables.Any()) {
                foreach (var unFieldMap in tmpMapUnEnables) {
                    // A disabled mapping is dropped when some enabled mapping uses its source name
                    // and some enabled mapping, possibly a different one, uses its target name;
                    // its fields also leave the pools.
                    if (tmpMapEnables.Any(r => r.from_field_name == unFieldMap.from_field_name)
                        && tmpMapEnables.Any(r => r.to_field_name == unFieldMap.to_field_name)) {
                        FieldMapList.Remove(unFieldMap);
                        var tmpField = fromList.FirstOrDefault(r => r.field_name == unFieldMap.from_field_name);
                        if (tmpField != null) fromList.Remove(tmpField);
                        tmpField = toList.FirstOrDefault(r => r.field_name == unFieldMap.to_field_name);
                        if (tmpField != null) toList.Remove(tmpField);
                    }
                }
            }
            // 核对增删list中的映射在字段list里
            if (tmpMapEnables.Any()) {
                // Fields used by enabled mappings leave the pools so auto-pairing below does not
                // pair them again.
                foreach (var fieldMap in tmpMapEnables) {
                    // For example, an enabled a→x removes a and x from the pools; a saved disabled
                    // a→y stays in FieldMapList, but y remains in the pool and may be paired anew.
                    var tmpField = fromList.FirstOrDefault(r => r.field_name == fieldMap.from_field_name);
                    if(tmpField !=null) fromList.Remove(tmpField);
                    tmpField = toList.FirstOrDefault(r => r.field_name == fieldMap.to_field_name);
                    if(tmpField !=null) toList.Remove(tmpField);
                }
            }
            //开始填充映射 首先匹配关联，其次匹配单独抓取或者写入
            while (fromList.Any() && toList.Any()) {
                // Worked example with sources [a, b] and targets [b, c]: a has no same-named
                // target, so it takes the first, b; then b finds only c left and pairs with it. A
                // same-named target wins only if it is still in the pool at that step.
                var fromField = fromList.FirstOrDefault();
                var toField = toList.FirstOrDefault(r => r.field_name == fromField.field_name) ?? toList.FirstOrDefault();

                // An existing pairing with the same two names is kept as it is instead of added
                // again.
                if (FieldMapList.Any(r => r.from_field_name == fromField.field_name && r.to_field_name == toField.field_name)) {
                    fromList.Remove(fromField);
                    toList.Remove(toField);
                } else {
                    FieldMapList.Add(new FieldMapEntity {
                        is_enabled = StrRes.s_un_enabled,
                        from_field_name = fromField.field_name,
                        to_field_name = toField.field_name,
                    });
                    fromList.Remove(fromField);
                    toList.Remove(toField);
                }
            }
            // Leftover source fields get a row with an empty target, unless such a row already
            // exists.
            while (fromList.Any()) {
                var fromField = fromList.FirstOrDefault();
                if (FieldMapList.Any(r => r.from_field_name == fromField.field_name && r.to_field_name == "")) {
                    fromList.Remove(fromField);
                } else {
                    FieldMapList.Add(new FieldMapEntity {
                        is_enabled = StrRes.s_un_enabled,
                        from_field_name = fromField.field_name,
                        to_field_name = "",
                    });
                    fromList.Remove(fromField);
                }
            }
            // Leftover target fields get a row with an empty source, unless such a row already
            // exists.
            while (toList.Any()) {
                var toField = toList.FirstOrDefault();
                if (FieldMapList.Any(r => r.from_field_name == "" && r.to_field_name == toField.field_name)) {
                    toList.Remove(toField);
                } else {
                    FieldMapList.Add(new FieldMapEntity {
                        is_enabled = StrRes.s_un_enabled,
                        from_field_name = "",
                        to_field_name = toField.field_name,
                    });
                    toList.Remove(toField);
                }
            }
        }

        /// <summary>
        /// Logging here replaces the grid's default error dialog, e.g. for a cell value missing
        /// from its combo list.
        /// </summary>
        private void Grid_main_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            AppInst.Info(new LogEntity { Msg = e.Exception.Message });
        }

        /// <summary>
        /// Always returns true. It replaces FieldMapList with the grid's rows, trimming and
        /// lowercasing names, so " Amt " is saved as "amt".
        /// </summary>
        protected override bool IsValidInput()
        {
            if (FieldMapTable.Rows.Count == 0) return true;
            // The JSON round trip maps table columns onto FieldMapEntity properties by name.
            string json = JsonHelper.SerializeObject(FieldMapTable);
            // Each table row becomes one FieldMapEntity in row order, so the saved order is the
            // grid's row order.
            var list = JsonHelper.DeserializeJsonToList<FieldMapEntity>(json);
            FieldMapList.Clear();
            foreach (var item in list)
                FieldMapList.Add(
                    new FieldMapEntity {
                        // Mono's check box cell stores its state as "True"/"False" rather than as
                        // the column's TrueValue/FalseValue.
                        is_enabled = item.is_enabled == bool.TrueString ? StrRes.s_is_enabled : item.is_enabled == bool.FalseString ? StrRes.s_un_enabled : item.is_enabled,
                        from_field_name = item.from_field_name.Trim().ToLower(),
                        to_field_name = item.to_field_name.Trim().ToLower()
                    }
                );
            return true;
        }

        protected override void DoOkClick()
        {
            // Reset first so the dialog stays open when validation fails.
            DialogResult = DialogResult.None;
            if (!IsValidInput()) return;
            // The array replaces the task's mappings whole, including rows that leave one side as
            // an empty name.
            userIntf.field_map = FieldMapList.ToArray();

            btnOK.DialogResult = DialogResult.OK;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The column names keep the "col_" prefix that BindGridMainColumns strips
        /// to bind, and the check box column uses "1" and "0" as its true and false values. btnOK
        /// starts with DialogResult.None, so a click does not close the dialog by itself; DoOkClick
        /// sets OK once the table has been read.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle fromCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle toCellStyle = new DataGridViewCellStyle();
            grid_main = new DataGridView();
            col_is_enabled = new DataGridViewCheckBoxColumn();
            col_from_field_name = new DataGridViewComboBoxColumn();
            col_to_field_name = new DataGridViewComboBoxColumn();
            pnl_bottom.SuspendLayout();
            ((ISupportInitialize)error).BeginInit();
            ((ISupportInitialize)grid_main).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(530, 10);
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.None;
            btnOK.Location = new Point(336, 10);
            // 
            // pnl_bottom
            // 
            pnl_bottom.Location = new Point(0, 363);
            pnl_bottom.Size = new Size(631, 43);
            // 
            // btnApply
            // 
            btnApply.Location = new Point(433, 10);
            // 
            // grid_main
            // 
            grid_main.AllowUserToAddRows = false;
            grid_main.AllowUserToDeleteRows = false;
            grid_main.AllowUserToResizeRows = false;
            grid_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid_main.Columns.AddRange(new DataGridViewColumn[] {
                col_is_enabled,
                col_from_field_name,
                col_to_field_name});
            gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = Color.White;
            gridCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gridCellStyle.ForeColor = SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = SystemColors.HighlightText;
            gridCellStyle.WrapMode = DataGridViewTriState.False;
            grid_main.DefaultCellStyle = gridCellStyle;
            grid_main.Location = new Point(12, 12);
            grid_main.Name = "grid_main";
            grid_main.RowHeadersVisible = false;
            grid_main.RowTemplate.Height = 23;
            grid_main.Size = new Size(607, 345);
            grid_main.TabIndex = 8;
            grid_main.DataError += new DataGridViewDataErrorEventHandler(Grid_main_DataError);
            // 
            // col_is_enabled
            // 
            col_is_enabled.FalseValue = "0";
            col_is_enabled.HeaderText = "是否启用";
            col_is_enabled.Name = "col_is_enabled";
            col_is_enabled.TrueValue = "1";
            // 
            // col_from_field_name
            // 
            fromCellStyle.BackColor = Color.White;
            col_from_field_name.DefaultCellStyle = fromCellStyle;
            col_from_field_name.HeaderText = "读取字段名";
            col_from_field_name.MinimumWidth = 100;
            col_from_field_name.Name = "col_from_field_name";
            col_from_field_name.Width = 250;
            // 
            // col_to_field_name
            // 
            toCellStyle.BackColor = Color.White;
            col_to_field_name.DefaultCellStyle = toCellStyle;
            col_to_field_name.HeaderText = "写入字段名";
            col_to_field_name.MinimumWidth = 100;
            col_to_field_name.Name = "col_to_field_name";
            col_to_field_name.Width = 250;
            // 
            // FormFieldMap
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            ClientSize = new Size(634, 411);
            Controls.Add(grid_main);
            MinimumSize = new Size(650, 450);
            Name = "FormFieldMap";
            Text = "字段映射";
            Controls.SetChildIndex(pnl_bottom, 0);
            Controls.SetChildIndex(grid_main, 0);
            pnl_bottom.ResumeLayout(false);
            ((ISupportInitialize)error).EndInit();
            ((ISupportInitialize)grid_main).EndInit();
            ResumeLayout(false);
        }
    }
}
