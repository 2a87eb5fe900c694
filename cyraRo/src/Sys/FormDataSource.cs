/*
 * Edits one data-source record in a dialog. LoadData checks whether the local config table already
 * holds the record, and LoadUI binds the text boxes to curDataSource, fills the class combo from a
 * web list and reads the flag LoadData set, so that flag only counts when LoadData has run first.
 * The select-system and combo handlers write into curDataSource and decide whether the test button
 * is enabled. On OK the input is validated and checked against the in-memory WebDataSourceList for
 * an identical configuration. DoSave then posts the record to the web API, and SaveToLocalDb and
 * DoSavePswd keep the password in the local SQLite table and in the in-memory lists. Connection
 * tests run on a worker task and pick a client by system name, or otherwise by class.
 */
using cyraRo.BO.Web;
using cyraRo.DB;
using cyraRo.Helper;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace cyraRo.Sys
{
    public partial class FormDataSource : cyraRo.UI.FormDialog
    {

        /// <summary>
        /// Shared local SQLite config database; LoadData, DoSavePswd and SaveToLocalDb all read and
        /// write the data-source table through it.
        /// </summary>
        private SQLiteHelper dbCfg = cyraRo.common.AppShare.Instance.DbCfg;
        private cyraRo.common.AppShare AppInst = cyraRo.common.AppShare.Instance;
        /// <summary>
        /// The entity the dialog edits, supplied by the caller; the bindings, the select-system
        /// handler and DoSave all write into this same object, so changes made by the select-system
        /// handler stay on it whatever the dialog result.
        /// </summary>
        public WebDsDataEntity curDataSource;
        /// <summary>
        /// Copy of the system picked in FormSelectSystem, or null after a cancelled or empty pick.
        /// </summary>
        public cyraRo.BO.Web.WebSystemDataEntity SelectedSystem;

        /// <summary>
        /// True when LoadData found a local row for curDataSource.ds_id; always false for an add,
        /// because that query uses where 1=0.
        /// </summary>
        private bool bFoundDataSource;

        private bool IsNew { get { return DataAction == Res.DataActionEnum.Add; } }

        /// <summary>
        /// dataAction selects the add or update endpoint in DoSave; tmpDataSource is read in every
        /// mode by the bindings, the handlers and DoSave.
        /// </summary>
        public FormDataSource(Res.DataActionEnum dataAction, WebDsDataEntity tmpDataSource)
        {
            InitializeComponent();
            DataAction = dataAction;
            curDataSource = tmpDataSource;
        }

        /// <summary>
        /// UI处理
        /// </summary>
        protected override void LoadUI()
        {
            base.LoadUI();
            base.SetFormCenter();
            SetBindings();

            // Items are loaded before Text is set below; with DropDownList style a Text that
            // matches no item leaves SelectedIndex at -1, which the change handler treats as no
            // class.
            LoadDataSourceClass();

            if (DataAction == Res.DataActionEnum.Add)
            {
                Text = "新增数据源";
                // Setting Text can fire the selected-value handler, which copies the class into
                // curDataSource and updates the labels and the test button.
                cbb_ds_class.Text = Res.StrRes.cs_default_dsclass;
            }
            else
            {
                if (DataAction == Res.DataActionEnum.Edit) Text = "修改数据源";
                string strDsClass = curDataSource.ds_class;
                cbb_ds_class.Text = strDsClass;

                // An edit of a record that exists locally hides the select button, so its system
                // cannot be swapped; with no local row found the button stays visible.
                if (bFoundDataSource == false) return;

                btn_select_sys.Visible = false;
            }
        }

        /// <summary>
        /// 绑定数据项
        /// </summary>
        private void SetBindings()
        {
            // Binding member names come from StrRes and must match the entity's property names, or
            // WinForms rejects the binding; DoSave and the connection test still read the controls
            // directly rather than relying on these bindings.
            txt_ds_name.DataBindings.Add("Text", curDataSource, Res.StrRes.csf_ds_name, true);
            txt_sys_host.DataBindings.Add("Text", curDataSource, Res.StrRes.csf_sys_host, true);
            txt_sys_port.DataBindings.Add("Text", curDataSource, Res.StrRes.csf_sys_port, true);
            txt_sys_user_no.DataBindings.Add("Text", curDataSource, Res.StrRes.csf_sys_user_no, true);
            txt_sys_user_pswd.DataBindings.Add("Text", curDataSource, Res.StrRes.csf_sys_user_pswd, true);
            cbb_ds_class.DataBindings.Add("Text", curDataSource, Res.StrRes.csf_ds_class, true);
            txt_sys_db_name.DataBindings.Add("Text", curDataSource, Res.StrRes.csf_sys_db_name, true);
            txt_sys_name.DataBindings.Add("Text", curDataSource, Res.StrRes.csf_sys_full_name, true);
        }

        /// <summary>
        /// 加载数据源类型
        /// </summary>
        private void LoadDataSourceClass()
        {
            // Detached so that Items.Clear and the refill do not run the handler against a
            // half-filled list; it is reattached at the end.
            cbb_ds_class.SelectedValueChanged -= new System.EventHandler(this.cbb_sys_db_type_no_SelectedValueChanged);
            cbb_ds_class.Items.Clear();
            // Fetched on every load and stored in the shared App list, so other code reading
            // WebDsClassList sees this latest result.
            Intf.App.WebDsClassList = Intf.Web.AxWeb.GetWebNameListEntityByUrl(Res.StrRes.cs_api_shujuyuan_leixing);
            // A failed fetch gives no list: the combo stays empty and the list counts as not loaded.
            Intf.BoolFlags.IsDataSourceClassLoaded = Intf.App.WebDsClassList != null;

            var webNameList = Intf.App.WebDsClassList?.data.OrderBy(r => r.name).ToList() ?? new System.Collections.Generic.List<WebNameDataEntity>();
            // Only names are added, so the combo's Text is the class name that DoSave and
            // EnabledTestConnection later use.
            foreach (var ds in webNameList) cbb_ds_class.Items.Add(ds.name);

            cbb_ds_class.SelectedValueChanged += new System.EventHandler(this.cbb_sys_db_type_no_SelectedValueChanged);
        }

        /// <summary>
        /// 选择系统
        /// </summary>
        private void btn_select_sys_Click(object sender, EventArgs e)
        {
            using (var form = new FormSelectSystem())
            {
                // Cleared first so that a cancelled or empty pick leaves SelectedSystem null
                // rather than holding the previous system.
                SelectedSystem = null;
                if (form.ShowDialog() != DialogResult.OK) return;
                if (form.SelectedSystem == null) return;

                SelectedSystem = new cyraRo.BO.Web.WebSystemDataEntity();
                SelectedSystem.CopyFrom(form.SelectedSystem);

                txt_sys_name.Text = SelectedSystem.sys_full_name;
                // Setting the class text can fire the combo handler; ds_class is also assigned
                // directly below, which covers a class that matches no combo item.
                cbb_ds_class.Text = SelectedSystem.ds_class;

                curDataSource.sys_id = SelectedSystem._id;
                curDataSource.sys_type_no = SelectedSystem.me.ToString();
                curDataSource.sys_full_name = SelectedSystem.sys_full_name;
                // Classes are joined with commas, e.g. [A, B] gives "A,B"; an empty list leaves
                // the previous sys_class in place.
                if (SelectedSystem.sys_class.Any() == true)
                    curDataSource.sys_class = string.Join(",", SelectedSystem.sys_class);
                curDataSource.ds_class = SelectedSystem.ds_class;
            }
        }

        /// <summary>
        /// 根据数据库类型设置字段说明
        /// </summary>
        /// <param name="dsClass"></param>
        private void SetFieldDescByDbTypeNo(string dsClass = "")
        {
            // Only the empty class resets the labels and disables the button; any other class
            // leaves them unchanged here, and EnabledTestConnection then decides the button.
            if (dsClass == "")
            {
                lbl_server.Text = "服务器地址";
                lbl_port.Text = "端口";
                lbl_user.Text = "登录账号";
                lbl_pswd.Text = "登录密码";
                lbl_dbname.Text = "数据库实例";
                btn_test_connection.Enabled = false;
            }
        }

        private void cbb_sys_db_type_no_SelectedValueChanged(object sender, EventArgs e)
        {
            // Index -1 means no class, so the labels reset and only the system name can enable the
            // button; a selection first copies the combo text into curDataSource.ds_class, which
            // DoSave posts.
            if (cbb_ds_class.SelectedIndex == -1)
            {
                SetFieldDescByDbTypeNo("");
                EnabledTestConnection("", curDataSource.sys_full_name);
            }
            else
            {
                curDataSource.ds_class = cbb_ds_class.Text;
                SetFieldDescByDbTypeNo(curDataSource.ds_class);
                EnabledTestConnection(curDataSource.ds_class, curDataSource.sys_full_name);
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        protected override void LoadData()
        {
            base.LoadData();
            string strSQL = "";
            // An add uses a query that matches no row, so bFoundDataSource ends false; an edit
            // looks up ds_id with its quotes doubled by SqlQuote.
            if (IsNew)
                strSQL = "select * from " + StrRes.cst_ds + " where 1=0";
            else
                strSQL = "select * from " + StrRes.cst_ds + " where " + StrRes.csf_ds_id + "='" + SqlQuote(curDataSource.ds_id) + "'";
            DataTable dt = dbCfg.GetTableData(strSQL);
            bFoundDataSource = (dt.Rows.Count > 0) ? true : false;
            dt.Dispose();
        }

        /// <summary>
        /// 合法数据验证
        /// </summary>
        /// <returns></returns>
        protected override bool IsValidInput()
        {
            // The name is checked before the system, and only the first empty field gets the error
            // icon and message, e.g. with both empty only the name is reported.
            string dsName = txt_ds_name.Text.Trim();
            string dsSystem = txt_sys_name.Text.Trim();
            if (string.IsNullOrEmpty(dsName))
            {
                error.SetError(txt_ds_name, lbl_ds_name.Text + "不能为空");
                MessageBox.Show(lbl_ds_name.Text + "不能为空");
                return false;
            }
            else if (string.IsNullOrEmpty(dsSystem))
            {
                error.SetError(txt_sys_name, lbl_sys.Text + "不能为空");
                MessageBox.Show("请选择" + lbl_sys.Text);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        protected override void DoOkClick()
        {
            // Keeps the dialog open when validation, the duplicate check or the cloud save fails;
            // OK is set only after both saves.
            DialogResult = DialogResult.None;
            if (IsValidInput() == false) return;

            // A duplicate means the same system with identical host, port, user, password and
            // database name; the password side compares the value stored on curDataSource while
            // the other fields compare the current text boxes.
            var sameDataSource = cyraRo.Intf.App.WebDataSourceList.data.Where(r => r.sys_id == curDataSource.sys_id
                                                                            && r.sys_host == txt_sys_host.Text
                                                                            && r.sys_port == txt_sys_port.Text
                                                                            && r.sys_user_no == txt_sys_user_no.Text
                                                                            && r.sys_user_pswd == curDataSource.sys_user_pswd
                                                                            && r.sys_db_name == txt_sys_db_name.Text).FirstOrDefault();


            if (sameDataSource != null)
            {
                // A match with the same ds_id is the record being edited itself and is allowed,
                // e.g. re-saving an unchanged record passes.
                if (sameDataSource.ds_id != curDataSource.ds_id)
                {
                    MessageBox.Show("已存在配置相同的数据源 " + sameDataSource.ds_full_name);
                    return;
                }
            }

            // DoSave does not post the password, so DoSavePswd stores it locally and runs only
            // after the web save succeeded.
            if (!DoSave()) return;

            DoSavePswd(curDataSource.ds_id, txt_sys_user_pswd.Text);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Inserts or updates the password row for strId in the local table, then mirrors the
        /// password into DataSourcePswdList and the matching WebDataSourceList entry; for an edit
        /// whose local row is missing, this is where the row gets created.
        /// </summary>
        private void DoSavePswd(string strId, string strPswd)
        {
            string strSQL = "select * from " + StrRes.cst_ds + " where " + StrRes.csf_ds_id + "='" + SqlQuote(strId) + "'";
            DataTable dt = dbCfg.GetTableData(strSQL);

            bool bNew = false;
            DataRow dr;
            if (dt.Rows.Count == 0)
            {
                bNew = true;
                dr = dt.NewRow();
                // A new row gets only the id and password columns; the other columns keep their
                // defaults.
                dr[StrRes.csf_ds_id] = strId;
            }
            else
            {
                dr = dt.Rows[0];
            }
            dr[StrRes.csf_sys_user_pswd] = strPswd;
            if (bNew)
            {
                dt.Rows.Add(dr);
            }
            dbCfg.Update(dt);

            // The in-memory password list gets the entry when it has none (SaveToLocalDb may have
            // added the row already), else the new password.
            var pswdEntity = Intf.App.DataSourcePswdList.FirstOrDefault(r => r.ds_id == strId);
            if (pswdEntity == null)
                Intf.App.DataSourcePswdList.Add(new BO.Local.DataSourcePswdEntity { ds_id = strId, sys_user_pswd = strPswd });
            else
                pswdEntity.sys_user_pswd = strPswd;

            // Keeps the web list's copy in step, so the next duplicate check in DoOkClick compares
            // against the new password.
            WebDsDataEntity tmpDs = Intf.App.WebDataSourceList.data.Where(r => r.ds_id == strId).FirstOrDefault();

            if (tmpDs != null)
            {
                tmpDs.sys_user_pswd = strPswd;
            }
        }

        /// <summary>
        /// 保存; false when the cloud refuses the save, which is shown.
        /// </summary>
        private bool DoSave()
        {
            // Posted fields: the access token, sys_id and class from curDataSource, and name,
            // host, port, user and database from the text boxes; the password is not among them.
            var nvc = new NameValueCollection
            {
                { Res.StrRes.csf_access_token, Intf.App.Instance.Access_Token},
                { Res.StrRes.csf_ds_name,txt_ds_name.Text},
                { Res.StrRes.csf_sys_id,curDataSource.sys_id},
                { Res.StrRes.csf_sys_host,txt_sys_host.Text},
                { Res.StrRes.csf_sys_port,txt_sys_port.Text},
                { Res.StrRes.csf_sys_user_no,txt_sys_user_no.Text},
                { Res.StrRes.csf_sys_db_name,txt_sys_db_name.Text},
                { Res.StrRes.csf_ds_class,curDataSource.ds_class },
            };

            // Edit posts to the update endpoint with the id added, Add posts to the add endpoint,
            // and any other action posts to the bare base URL.
            string strURL = Res.StrRes.cs_cyraro_base_url;
            if (DataAction == Res.DataActionEnum.Edit)
            {
                nvc.Add(Res.StrRes.csf_id, curDataSource.ds_id);
                strURL += Res.StrRes.cs_api_shujuyuan_update;
            }
            else if (DataAction == Res.DataActionEnum.Add)
            {
                strURL += Res.StrRes.cs_api_shujuyuan_add;
            }

            string strData = AxWeb.DoWebPost(strURL, nvc);
            var webReturn = JsonHelper.DeserializeJsonToObject<WebReturnResult>(strData);
            // The raw reply text is kept alongside the parsed result.
            webReturn.ReturnJson = strData;

            if (!webReturn.IsSuccessful)
            {
                string strMsg = "新建数据源出错:" + webReturn.ReturnText;
                AppInst.Info(new LogEntity { Msg = strMsg });
                MessageBox.Show(this, strMsg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                // Only an add takes the new _id from the reply; an edit keeps its existing id.
                if (DataAction == Res.DataActionEnum.Add) curDataSource._id = webReturn.data._id;

                // The entity is refreshed from the controls only after the server accepted them,
                // so the caller's copy matches what was posted; the class is taken from the combo
                // text.
                curDataSource.ds_name = txt_ds_name.Text;
                curDataSource.sys_host = txt_sys_host.Text;
                curDataSource.sys_port = txt_sys_port.Text;
                curDataSource.sys_user_no = txt_sys_user_no.Text;
                curDataSource.sys_user_pswd = txt_sys_user_pswd.Text;
                curDataSource.sys_db_name = txt_sys_db_name.Text;
                curDataSource.ds_class = cbb_ds_class.Text;
                curDataSource.sys_full_name = txt_sys_name.Text;
                SaveToLocalDb(curDataSource.ds_id, txt_sys_user_pswd.Text);
            }
            return true;
        }

        /// <summary>
        /// Writes the password for dsId into the local table, reusing the row if one is found; a
        /// new row is added to the table only for an add, and an edit with no local row is left to
        /// DoSavePswd.
        /// </summary>
        private void SaveToLocalDb(string dsId, string userPswd)
        {
            string strSQL = "select * from " + Res.StrRes.cst_ds + " where " + Res.StrRes.csf_ds_id + "='" + SqlQuote(dsId) + "'";
            DataTable dt = dbCfg.GetTableData(strSQL);

            DataRow dr;
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
            }
            else
            {
                dr = dt.NewRow();
                dr[StrRes.csf_ds_id] = dsId;
            }
            dr[StrRes.csf_sys_user_pswd] = userPswd;

            if(DataAction==Res.DataActionEnum.Add) dt.Rows.Add(dr);
            dbCfg.Update(dt);
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, e.g. O'Neil becomes O''Neil;
        /// null stays null, which string concatenation turns into the empty literal ''.
        /// </summary>
        private static string SqlQuote(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }

        private async void btn_test_connection_Click(object sender, EventArgs e)
        {
            // Built from the current controls rather than from curDataSource, so unsaved edits are
            // tested; only sys_id and the class come from curDataSource.
            var dsEntity = new WebDsDataEntity
            {
                sys_id = curDataSource.sys_id,
                sys_full_name = txt_sys_name.Text,
                sys_host = txt_sys_host.Text,
                sys_port = txt_sys_port.Text,
                sys_user_no = txt_sys_user_no.Text,
                sys_user_pswd = txt_sys_user_pswd.Text,
                ds_class = curDataSource.ds_class,
                sys_db_name = txt_sys_db_name.Text
            };

            // Kingdee AlleTra is recognised by its system name; for it an empty port stops the
            // test before any connection is tried.
            if (dsEntity.sys_full_name.ToLower().IndexOf(StrRes.s_alletra) >= 0)
                if (string.IsNullOrEmpty(dsEntity.sys_port))
                {
                    MessageBox.Show("端口不能为空，且必须为数字");
                    return;
                }

            // The caption is saved and restored around the await, and the button stays disabled
            // meanwhile so a second test cannot start.
            string strTest = btn_test_connection.Text;
            btn_test_connection.Enabled = false;
            btn_test_connection.Text = "连接中...";
            var logE = await DoTestConnectionAsync(dsEntity);
            btn_test_connection.Enabled = true;
            btn_test_connection.Text = strTest;
            // Null comes back only when the chosen client returned null, and it is reported as not
            // implemented.
            if (logE == null)
            {
                MessageBox.Show("此功能未实现");
                return;
            }

            // An exception is reported in place of Msg.
            if (logE.Exception != null)
            {
                MessageBox.Show("" + logE.Exception.Message);
                return;
            }

            MessageBox.Show(logE.Msg);

        }

        /// <summary>
        /// Runs the test on a thread-pool task through Task.Factory.StartNew so the UI stays
        /// responsive; the system name is checked before the class, so a name containing s_alletra
        /// uses the HTTP client, a name matching the JJWebHelper marker uses that helper, and
        /// everything else goes to the database factory with ds_class.
        /// </summary>
        private async System.Threading.Tasks.Task<cyraRo.Log.LogEntity> DoTestConnectionAsync(WebDsDataEntity dsEntity)
        {
            return await System.Threading.Tasks.Task<cyraRo.Log.LogEntity>.Factory.StartNew(() =>
            {
                var logE= new cyraRo.Log.LogEntity();
                if (dsEntity.sys_full_name.ToLower().IndexOf(StrRes.s_alletra) >= 0)
                {
                    var kd = new Kingdee.AlleTra.AlleTraHttpClient();
                    logE= kd.TestConnection(dsEntity);
                }
                else if (dsEntity.sys_full_name.ToLower().IndexOf("京极") >= 0)
                {
                    // In this branch a Post that returns counts as connected whatever the reply
                    // holds; only an exception marks a failure.
                    try
                    {
                        var jjHelper = new cyraRo.Intf.Web.JJWebHelper(dsEntity.sys_host);
                        var postData = jjHelper.GetPostData("<JJ_APP_ID>", "", "");
                        var reply = jjHelper.Post(postData);
                        logE = new cyraRo.Log.LogEntity { CodeNo = StrRes.s_ok, Msg = "连接成功" };
                    }
                    catch (Exception ex)
                    {
                        logE = new cyraRo.Log.LogEntity { CodeNo = StrRes.s_error, Msg = "连接失败", Exception = ex };
                    }
                }
                else
                {
                    logE = cyraRo.DB.AxDbFactory.NewInstance.TestConnection(dsEntity);
                }
                return logE;
            });
        }

        /// <summary>
        /// 根据数据源类型来确定测试连接按钮开启或关闭
        /// </summary>
        /// <param name="dsClass"></param>
        /// <param name="sysName"></param>
        private void EnabledTestConnection(string dsClass, string sysName)
        {
            // Starts disabled; a matching system name enables it regardless of class, and
            // otherwise only the four SQL database types enable it, e.g. a MySQL class turns it on
            // while a web-service class or an unknown one leaves it off.
            btn_test_connection.Enabled = false;
            if (!string.IsNullOrEmpty(sysName) && (sysName.ToLower().IndexOf(StrRes.s_alletra) >= 0 || sysName.ToLower().IndexOf("京极") >= 0))
            {
                btn_test_connection.Enabled = true;
            }
            else
            {
                DBTypeEnum dbType = BO.Pub.DbTypeMgr.GetDbType(dsClass);
                switch (dbType)
                {
                    case DBTypeEnum.MS_Sql_Server:
                    case DBTypeEnum.Oracle:
                    case DBTypeEnum.MySQL:
                    case DBTypeEnum.PostgreSQL:
                        btn_test_connection.Enabled = true;
                        break;
                    case DBTypeEnum.Web_Service:
                    case DBTypeEnum.eR2KingDee:
                        btn_test_connection.Enabled = false;
                        break;
                    default:
                        btn_test_connection.Enabled = false;
                        break;
                }
            }


        }

    }
}
