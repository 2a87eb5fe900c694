/*
 * Drives the program's screens as a user would, each test signing in a fresh random user and
 * seeding sources, forms or interfaces in the cloud through TestEnv.Add. Dialogs are opened
 * through the same handlers their buttons call, invoked by name with Call, and filled through
 * controls found by name with Get. Through arms a timer first, so the fill runs once the dialog
 * shows. Each step is then checked on both sides: the cloud state read back through AxWeb and the
 * local config database, and what the grids and the collected Messages show.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using cyraRo.BO.Web;
using cyraRo.common;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using cyraRo.Sys;
using cyraRo.UserForm;
using cyraRo.UserTask;
using Xunit;
using static cyraRo.Res.StrRes;
using static cyraRo.Tests.UiTest;

namespace cyraRo.Tests
{
    /// <summary>The program's screens through their own dialogs and handlers, as a new user of the cloud stand-in.</summary>
    public class ScreenTests
    {
        /// <summary>
        /// Format N writes a GUID as 32 hex digits without dashes, and eight are kept, giving for
        /// example scr_1a2b3c4d. A new user per test keeps each test's cloud data apart.
        /// </summary>
        private static string NewUser() => "scr_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static string AddDs(string name, string sysId, string dsClass) => TestEnv.Add(cs_api_shujuyuan_add, new NameValueCollection
            { { csf_ds_name, name }, { csf_sys_id, sysId }, { csf_sys_host, "127.0.0.1" }, { csf_ds_class, dsClass } });

        /// <summary>
        /// The form gets two fields, id at seq 10 and name at seq 30. skipUnits goes into
        /// buxianshiriqi; the interface test passes "h" here and then expects only m and s as time
        /// units.
        /// </summary>
        private static string AddForm(string sysId, string name, string skipUnits = "") => TestEnv.Add(cs_api_form_woadd, new NameValueCollection
            { { "xt_id", sysId }, { "bdmc", name }, { "zds", "[{\"field_seq\":10,\"field_name\":\"id\"},{\"field_seq\":30,\"field_name\":\"name\"}]" }, { "buxianshiriqi", skipUnits } });

        /// <summary>The program's window for a new user of the cloud, with what the setup adds there.</summary>
        private static void WithMainWindow(string user, Action setup, Action<FormMain> body)
        {
            // Signing in comes first so the setup's additions belong to this user. The window
            // opens after them, so its first load already lists them.
            TestEnv.SignIn(user);
            setup();
            UiTest.WithMainWindow(user, body);
        }

        /// <summary>Opens a dialog through the program's own call and fills it, as a user would, once it shows.</summary>
        private static void Through<T>(Action open, Action<T> fill) where T : Form
        {
            Exception error = null;
            bool done = false;
            // A Windows Forms timer ticks on the UI thread every 200 ms. It is armed before open,
            // so the fill runs whether open returns at once or only after the dialog closes.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Takes the first visible dialog of type T among all open forms, skipping hidden
                // ones of the same type.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                // Stopping before fill means a fill that takes long or opens further dialogs is
                // not entered a second time.
                timer.Stop();
                // A failing fill closes the dialog so open can return, and its exception is kept
                // to be thrown after the pump.
                try { fill(dlg); } catch (Exception ex) { error = ex; dlg.Close(); }
                done = true;
            };
            timer.Start();
            open();
            // Pump's false result fails the test if the dialog never shows.
            Assert.True(Pump(() => done));
            // Rethrowing through ExceptionDispatchInfo keeps the stack trace from inside the fill.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Opens a dialog through a handler of its owner, and fills it once it shows.</summary>
        private static void Open<T>(object owner, string handler, Action<T> fill) where T : Form =>
            Through(() => Click(owner, handler), fill);

        /// <summary>
        /// The handler is called with a null sender and empty args, as an event handler taking
        /// sender and EventArgs expects.
        /// </summary>
        private static void Click(object owner, string handler) => Call(owner, handler, null, EventArgs.Empty);

        /// <summary>
        /// Goes through the dialog's own OK path, so its checks of required fields run too.
        /// </summary>
        private static void Ok(Form dlg) => Call(dlg, "DoOkClick");

        /// <summary>Types the values into the named boxes: name, value, name, value, ...</summary>
        private static void Fill(Form dlg, params string[] namesValues)
        {
            // The arguments come in pairs, so an odd count throws on the last name. Each name is a
            // control of the dialog, and its Text is set to the value that follows.
            for (int i = 0; i < namesValues.Length; i += 2)
                Get<Control>(dlg, namesValues[i]).Text = namesValues[i + 1];
        }

        private static void Select(DataGridView grid, Func<DataRow, bool> which)
        {
            // First throws when no bound row matches, which fails the test at the selection step.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => which(((DataRowView)r.DataBoundItem).Row));
            // Making the row's first visible cell current selects that row; a hidden cell cannot
            // be made current.
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        /// <summary>
        /// Compares the string form of the bound DataRow's column, not a grid column.
        /// </summary>
        private static bool Shows(DataGridView grid, string column, string value) =>
            grid.Rows.Cast<DataGridViewRow>().Any(r => ((DataRowView)r.DataBoundItem).Row[column].ToString() == value);

        private static void OpenTab(FormMain form, string page) =>
            Get<TabControl>(form, "tab_main").SelectedTab = Get<TabPage>(form, page);

        [Fact]
        public void DataSourceTabAddsTestsEditsAndDeletesOnlyUnusedSources()
        {
            WithMainWindow(NewUser(), () => { }, form =>
            {
                OpenTab(form, "page_sys");
                var grid = Get<DataGridView>(form, "grid_ds");
                // The grid is bound only after the tab opens, so the test waits for it.
                Assert.True(Pump(() => grid.DataSource != null));
                Open<FormDataSource>(form, "sbtn_sys_new_Click", dlg =>
                {
                    Assert.Contains("PostgreSQL", Get<ComboBox>(dlg, "cbb_ds_class").Items.Cast<string>());
                    // The system as the system picker hands it on.
                    dlg.curDataSource.sys_id = "sys_pg";
                    dlg.curDataSource.ds_class = "PostgreSQL";
                    WebDsDataEntity pg = TestEnv.PgDs();
                    Fill(dlg, "cbb_ds_class", "PostgreSQL", "txt_sys_name", "PostgreSQL-PostgreSQL-15", "txt_ds_name", "pg1", "txt_sys_host", pg.sys_host,
                        "txt_sys_port", pg.sys_port, "txt_sys_user_no", pg.sys_user_no, "txt_sys_user_pswd", pg.sys_user_pswd, "txt_sys_db_name", pg.sys_db_name);
                    // Tests the connection with the PostgreSQL details and waits for its success
                    // message before saving.
                    Click(dlg, "btn_test_connection_Click");
                    Assert.True(Pump(() => Messages.Contains("连接成功")));
                    Ok(dlg);
                });
                // The fresh user owns only this one source, so Single finds it.
                WebDsDataEntity cloud = AxWeb.GetWebDataSourceList().data.Single();
                Assert.Equal("pg1", cloud.ds_name);
                // The password is also kept locally, in the config database's t_ds table and in
                // App.DataSourcePswdList; both are checked under the new ds_id.
                using (var db = TestEnv.ConfigDb())
                    Assert.Equal("cyraro", db.GetTableData("select * from t_ds where ds_id='" + cloud.ds_id + "'").Rows[0]["sys_user_pswd"]);
                Assert.Equal("cyraro", App.DataSourcePswdList.Single(p => p.ds_id == cloud.ds_id).sys_user_pswd);
                Assert.True(Shows(grid, csf_ds_id, cloud.ds_id));

                Select(grid, r => true);
                // The edit renames the source and changes its password; the cloud, the grid and
                // the in-memory password list all follow.
                Open<FormDataSource>(form, "sbtn_sys_edit_Click", dlg => { Fill(dlg, "txt_ds_name", "pg2", "txt_sys_user_pswd", "changed"); Ok(dlg); });
                Assert.Equal("pg2", AxWeb.GetWebDataSourceList().data.Single().ds_name);
                Assert.True(Shows(grid, csf_ds_name, "pg2"));
                Assert.Equal("changed", App.DataSourcePswdList.Single(p => p.ds_id == cloud.ds_id).sys_user_pswd);

                // The session has run out meanwhile: the cloud refuses the edit, the dialog stays open.
                Select(grid, r => true);
                Open<FormDataSource>(form, "sbtn_sys_edit_Click", dlg =>
                {
                    string token = App.Instance.Access_Token;
                    // The token is broken only for the OK, so the cloud refuses; it is restored
                    // before cancelling so later calls work.
                    App.Instance.Access_Token = "expired";
                    Fill(dlg, "txt_ds_name", "pg3", "txt_sys_user_pswd", "lost");
                    Ok(dlg);
                    App.Instance.Access_Token = token;
                    // A refused save leaves the dialog without an OK result.
                    Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                    Call(dlg, "DoCancelClick");
                });
                Assert.Contains(Messages, m => m.StartsWith("新建数据源出错"));
                Assert.True(Shows(grid, csf_ds_name, "pg2"));
                // After the refusal the local password is still "changed", not "lost".
                using (var db = TestEnv.ConfigDb())
                    Assert.Equal("changed", db.GetTableData("select * from t_ds where ds_id='" + cloud.ds_id + "'").Rows[0]["sys_user_pswd"]);

                // An interface that uses the source on both sides keeps it from being deleted, so
                // one source is still listed after the delete below.
                string intf = TestEnv.Add(cs_api_interface_add, new NameValueCollection { { "c_ds_id", cloud.ds_id }, { "x_ds_id", cloud.ds_id } });
                Click(form, "sbtn_intf_refresh_Click");
                Select(grid, r => true);
                Click(form, "sbtn_sys_del_Click");
                Assert.Single(AxWeb.GetWebDataSourceList().data);
                // With the interface gone, both lists are refreshed before the source is deleted
                // again, this time successfully.
                AxWeb.DelInvalidInterfaceById(intf);
                Click(form, "sbtn_intf_refresh_Click");
                Click(form, "sbtn_sys_refresh_Click");
                Assert.True(Pump(() => grid.Rows.Count == 1));
                Select(grid, r => true);
                Click(form, "sbtn_sys_del_Click");
                Assert.Empty(AxWeb.GetWebDataSourceList().data);
                Assert.Equal(0, grid.Rows.Count);
            });
        }

        [Fact]
        public void SystemPickerFiltersByClassAndSearchAndAddsEditsChoosesAndDeletesOwnSystem()
        {
            TestEnv.SignIn(NewUser());
            string id = null;
            Run(() =>
            {
                using (var sel = new FormSelectSystem())
                {
                    sel.Show();
                    var tree = Get<TreeView>(sel, "tree_main");
                    var grid = Get<DataGridView>(sel, "grid_main");
                    // Picking this class node filters the grid to four systems, and the search box
                    // then narrows it to the single PostgreSQL match.
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "数据库");
                    Assert.Equal(4, grid.Rows.Count);
                    Fill(sel, "txt_search", "Postgre");
                    Assert.Equal("PostgreSQL-PostgreSQL-15", grid.Rows.Cast<DataGridViewRow>().Single().Cells["col_sys_full_name"].Value);
                    Click(sel, "btn_search_clear_Click");
                    // A new system is added through the picker's own dialog, with one class
                    // checked and s_other as its data source class.
                    Open<FormNewSystem>(sel, "btn_new_system_Click", dlg =>
                    {
                        var classes = Get<CheckedListBox>(dlg, "clb_sys_class");
                        classes.SetItemChecked(classes.Items.IndexOf("数据库"), true);
                        Fill(dlg, "cbb_corp", "ScrCorp", "txt_sys_name", "ScrDB", "txt_ver", "1");
                        Get<ComboBox>(dlg, "cbb_ds_class").SelectedItem = s_other;
                        Ok(dlg);
                    });
                    WebSystemDataEntity mine = AxWeb.GetWebSystemList().data.Single(s => s.me == 1);
                    // The full name joins corp, name and version with dashes, and choosing s_other
                    // saves an empty ds_class.
                    Assert.Equal(new[] { "ScrCorp-ScrDB-1", "", "数据库" }, new[] { mine.sys_full_name, mine.ds_class, mine.sys_class.Single() });
                    id = mine._id;
                    Select(grid, r => r[csf_id].ToString() == id);
                    // Deletion is offered only while the user's own system is selected; a search
                    // that hides it turns the button off.
                    Assert.True(Get<Button>(sel, "btn_del_system").Enabled);
                    Fill(sel, "txt_search", "no such system");
                    Assert.False(Get<Button>(sel, "btn_del_system").Enabled);
                    Click(sel, "btn_search_clear_Click");
                    Select(grid, r => r[csf_id].ToString() == id);
                    // OK hands the selected system on through SelectedSystem.
                    Ok(sel);
                    Assert.Equal(id, sel.SelectedSystem._id);
                }
                // A second picker opens on the saved list, so the edit below works from what the
                // cloud holds.
                using (var sel = new FormSelectSystem())
                {
                    sel.Show();
                    var grid = Get<DataGridView>(sel, "grid_main");
                    Select(grid, r => r[csf_id].ToString() == id);
                    Open<FormNewSystem>(sel, "btn_edit_system_Click", dlg =>
                    {
                        // The empty ds_class shows as s_other again when the system is edited.
                        Assert.Equal(s_other, Get<ComboBox>(dlg, "cbb_ds_class").Text);
                        Fill(dlg, "txt_ver", "2");
                        Ok(dlg);
                    });
                    // The version is stored as bb, and the grid shows the rebuilt full name.
                    Assert.Equal("2", AxWeb.GetSystemXzDataEntityById(id).bb);
                    Assert.True(Shows(grid, csf_sys_full_name, "ScrCorp-ScrDB-2"));
                    Select(grid, r => r[csf_id].ToString() == id);
                    Open<FormNewSystem>(sel, "btn_edit_system_Click", dlg =>
                    {
                        Fill(dlg, "txt_ver", "3");
                        // After validation and Apply, the version box holds text that parses as a
                        // date and time; the dialog is then cancelled.
                        dlg.ValidateChildren();
                        Click(dlg, "BtnApply_Click");
                        Assert.True(DateTime.TryParse(Get<TextBox>(dlg, "txt_ver").Text, out _));
                        Call(dlg, "DoCancelClick");
                    });
                    // What the picker hands on keeps the saved version.
                    Assert.Equal("2", App.WebSystemList.data.Single(s => s._id == id).bb);
                    Click(sel, "Btn_del_system_Click");
                }
            });
            // Deleting through the picker removes the system from the cloud.
            Assert.Null(AxWeb.GetSystemXzDataEntityById(id));
        }

        [Fact]
        public void UserFormsOfTheChosenSourceAreAddedWithFieldsEditedDeletedAndRefreshed()
        {
            // The setup adds one PostgreSQL source, which the test selects so the form buttons
            // become usable.
            WithMainWindow(NewUser(), () => AddDs("pg", "sys_pg", "PostgreSQL"), form =>
            {
                OpenTab(form, "page_sys");
                var grid = Get<DataGridView>(form, "grid_ds");
                var forms = Get<DataGridView>(form, "grid_form");
                Assert.True(Pump(() => grid.Rows.Count == 1));
                Select(grid, r => true);
                Assert.True(Get<ToolStripButton>(form, "sbtn_form_add").Enabled);
                Open<FormUserForm>(form, "sbtn_user_form_new_Click", dlg =>
                {
                    var fields = Get<DataGridView>(dlg, "grid_field");
                    // Each field is added with the add button and named by typing into the grid's
                    // editing control, giving a, b, c.
                    foreach (string name in new[] { "a", "b", "c" })
                    {
                        Click(dlg, "Sbtn_add_Click");
                        fields.EditingControl.Text = name;
                        fields.EndEdit();
                    }
                    // Traced through: c moves up, giving a, c, b; the delete removes c, the
                    // current row, leaving a, b; moving a down gives b, a.
                    fields.CurrentCell = fields.Rows[2].Cells[0];
                    Click(dlg, "Sbtn_up_Click");
                    Click(dlg, "Sbtn_del_Click");
                    fields.CurrentCell = fields.Rows[0].Cells[0];
                    Click(dlg, "Sbtn_down_Click");
                    Fill(dlg, "txt_form_name", "orders", "txt_sql", "select 1", "txt_table", "orders_copy");
                    Ok(dlg);
                });
                // Among the forms listed for an empty id list, me == 1 picks the one this user
                // made.
                WebFormDataEntity saved = AxWeb.GetFormListByIds("").Single(f => f.me == 1);
                Assert.Equal(new[] { "b", "a" }, saved.zds.Select(f => f.field_name));
                // The seq values are the ones the dialog assigns on save; they are not the row
                // positions.
                Assert.Equal(new[] { 10, 50 }, saved.zds.Select(f => f.field_seq));
                Assert.True(Shows(forms, "bdmc", "orders"));

                Select(forms, r => r[csf_id].ToString() == saved._id);
                Open<FormUserForm>(form, "sbtn_user_form_edit_Click", dlg => { Fill(dlg, "txt_sql", "select 2"); Ok(dlg); });
                Assert.Equal("select 2", AxWeb.GetFormDataEntityById(saved._id).duqusql);

                // A form added outside the window shows only after the refresh.
                AddForm("sys_pg", "elsewhere");
                Click(form, "sbtn_form_refresh_Click");
                Assert.True(Shows(forms, "bdmc", "elsewhere"));

                Select(forms, r => r[csf_id].ToString() == saved._id);
                Click(form, "sbtn_form_del_Click");
                Assert.Empty(AxWeb.GetFormListByIds(saved._id));
                Assert.False(Shows(forms, "bdmc", "orders"));

                // With two rows selected, both forms are deleted.
                string second = AddForm("sys_pg", "second"), third = AddForm("sys_pg", "third");
                Click(form, "sbtn_form_refresh_Click");
                Select(forms, r => r[csf_id].ToString() == second);
                // Setting Selected adds the third form's row to the selection while the current
                // row stays on the second, so one delete removes both.
                forms.Rows.Cast<DataGridViewRow>().Single(r => ((DataRowView)r.DataBoundItem).Row[csf_id].ToString() == third).Selected = true;
                Click(form, "sbtn_form_del_Click");
                Assert.Empty(AxWeb.GetFormListByIds(second + "," + third));
                Assert.False(Shows(forms, "bdmc", "second") || Shows(forms, "bdmc", "third"));
            });
        }

        [Fact]
        public void InterfacesAreAddedEditedCopiedBoughtUnpaidAndDeletedUnlessInForce()
        {
            string cds = null, xds = null, cform = null, xform = null;
            WithMainWindow(NewUser(), () =>
            {
                cds = AddDs("maria", "sys_mysql", "MySQL");
                xds = AddDs("pg", "sys_pg", "PostgreSQL");
                // The source form gets "h" as its skipped unit, and the interface dialog below
                // then offers only m and s.
                cform = AddForm("sys_mysql", "src", "h");
                xform = AddForm("sys_pg", "dst");
            }, form =>
            {
                var grid = Get<DataGridView>(form, "grid_task");
                Open<FormIntf>(form, "sbtn_intf_new_Click", dlg =>
                {
                    Get<ComboBox>(dlg, "cbb_from_sys_no").SelectedValue = cds;
                    Get<ComboBox>(dlg, "cbb_from_intf_no").SelectedValue = cform;
                    Assert.Equal(new[] { "m", "s" }, Get<ComboBox>(dlg, "cbb_time_unit").Items.Cast<System.Collections.Generic.KeyValuePair<string, string>>().Select(u => u.Key));
                    Get<ComboBox>(dlg, "cbb_to_sys_no").SelectedValue = xds;
                    Get<ComboBox>(dlg, "cbb_to_intf_no").SelectedValue = xform;
                    Fill(dlg, "txt_intf_interval", "7");
                    Get<CheckBox>(dlg, "checkBox1").Checked = true;
                    // The field map, as its button hands the chosen forms to it.
                    dlg.curTask.c_bd_id = cform;
                    dlg.curTask.x_bd_id = xform;
                    using (var map = new FormFieldMap(dlg.curTask))
                    {
                        map.Show();
                        // Enables the map's second row; the check after saving finds that enabled
                        // mapping targeting the field name.
                        Get<DataGridView>(map, "grid_main").Rows[1].Cells[0].Value = true;
                        Ok(map);
                    }
                    // A target form found nowhere gives the map no target fields.
                    using (var map = new FormFieldMap(new WebTaskDataEntity { c_bd_id = cform, x_bd_id = "no_such_form" }))
                    {
                        map.Show();
                        Assert.Empty(Get<DataTable>(map, "dtToField").Rows);
                    }
                    Ok(dlg);
                });
                WebTaskDataEntity task = AxWeb.GetApiInterfaceMyList().data.Single();
                // The saved task keeps interval 7, unit m, the hlxq list and both form ids.
                Assert.Equal(new[] { "7", "m", "1,6,7", cform, xform }, new[] { task.yxjg, task.sjfl, string.Join(",", task.hlxq), task.c_bd_id, task.x_bd_id });
                Assert.Equal("name", task.field_map.Single(m => m.is_enabled == s_is_enabled).to_field_name);

                Select(grid, r => r[csf_id].ToString() == task._id);
                Open<FormIntf>(form, "sbtn_intf_edit_Click", dlg =>
                {
                    // Saved without a run-result source: its tab offers no table yet.
                    Get<TabControl>(dlg, "tab_main").SelectedTab = Get<TabPage>(dlg, "page_run_result");
                    Assert.Equal("", Get<TextBox>(dlg, "txt_sql").Text);
                    Fill(dlg, "txt_intf_interval", "9");
                    Ok(dlg);
                });
                Assert.Equal("9", AxWeb.GetUserInterfaceById(task._id).yxjg);
                Assert.True(Shows(grid, "yxjg", "9"));
                // Copy-as, saved unchanged, adds a second interface, shown as a second grid row.
                Open<FormIntf>(form, "sbtn_intf_copy_as_Click", Ok);
                Assert.Equal(2, AxWeb.GetApiInterfaceMyList().data.Count);
                Assert.Equal(2, grid.Rows.Count);

                // The confirm dialog is built on the listed task and shows an amount of 30.
                using (var confirm = new FormConfirm(App.WebTaskList.data.First(t => t._id == task._id)))
                {
                    confirm.Show();
                    Assert.Equal("30", Get<Label>(confirm, "lbl_amount").Text);
                    FormWebPay shown = null;
                    // OK on the confirm opens the payment dialog, which Through then drives.
                    Through<FormWebPay>(() => Ok(confirm), pay =>
                    {
                        shown = pay;
                        Ok(pay);
                        // The page loads and is refreshed: the round polling before ends without asking.
                        Call(pay, "wbPay_DocumentCompleted", null, null);
                        Click(pay, "btn_refresh_Click");
                        // This short pump expects the continue question never to be asked.
                        Assert.False(Pump(() => Messages.Contains("是否继续支付？"), 5));
                        Call(pay, "wbPay_DocumentCompleted", null, null);
                        Call(pay, "DoCancelClick");
                    });
                    // Cancelling reports the task as unpaid and leaves the confirm without a
                    // result.
                    Assert.Contains("未支付", Messages);
                    // Closed, it polls no more.
                    Assert.False(Get<bool>(shown, "CanPay"));
                    Assert.Equal(DialogResult.None, confirm.DialogResult);
                }
                // The unpaid task is not in force in the cloud.
                Assert.False(AxWeb.GetUserInterfaceById(task._id).IsValidZtCode);

                // The test endpoint marks the first task as paid until a month from now, formatted
                // with s_time_format.
                TestEnv.Post("test/setpaid", new NameValueCollection { { csf_id, task._id }, { "dqsj", DateTime.Now.AddMonths(1).ToString(s_time_format) } });
                Click(form, "sbtn_intf_refresh_Click");
                // Deleting every row removes only the copy; the task in force stays listed, both
                // in the cloud and in the grid.
                grid.SelectAll();
                Click(form, "sbtn_intf_del_Click");
                Assert.Equal(task._id, AxWeb.GetApiInterfaceMyList().data.Single()._id);
                Assert.Equal(1, grid.Rows.Count);
            });
        }

        [Fact]
        public void LogTabShowsRefreshesAndClearsTheRunLogAndTheWindowCopiesHidesShowsAndSignsOut()
        {
            string id = null;
            // The setup adds one interface with yxjg 5; the log message and the copy check both
            // use its id.
            WithMainWindow(NewUser(), () => id = TestEnv.Add(cs_api_interface_add, new NameValueCollection { { "yxjg", "5" } }), form =>
            {
                // A log entry flagged IsMemDbLog reaches the in-memory log table, which the log
                // grid shows.
                AppShare.Instance.Info(new LogEntity { Msg = "screen log " + id, IsMemDbLog = true });
                OpenTab(form, "page_log");
                var grid = Get<DataGridView>(form, "grid_log");
                Assert.True(Pump(() => grid.DataSource != null && Shows(grid, csf_msg, "screen log " + id)));
                Click(form, "sbtn_log_refresh_Click");
                // Refresh binds the grid to the same MemLogTable instance, and clear then empties
                // it.
                Assert.Same(MemDbLog.MemLogTable, grid.DataSource);
                Click(form, "sbtn_log_clear_Click");
                Assert.Equal(0, grid.Rows.Count);

                OpenTab(form, "page_Intf");
                Select(Get<DataGridView>(form, "grid_task"), r => r[csf_id].ToString() == id);
                // Copying puts exactly the selected task's id on the clipboard.
                Click(form, "MiCopyTaskId_Click");
                Assert.Equal(id, Clipboard.GetText());

                // Closing the window only hides it, and the show menu item brings it back.
                form.Close();
                Assert.False(form.Visible);
                Click(form, "miShowMainForm_Click");
                Assert.True(form.Visible);
                // Signing out disposes the window, and afterwards t_user in the config database is
                // empty.
                Click(form, "btn_logout_Click");
                Assert.True(form.IsDisposed);
            });
            using (var db = TestEnv.ConfigDb())
                Assert.Equal(0, db.GetTableData("select * from t_user").Rows.Count);
        }

        [Fact]
        public void DialogsRefuseAnEmptyRequiredField()
        {
            TestEnv.SignIn(NewUser());
            Run(() =>
            {
                Messages.Clear();
                // Each dialog opens in Add mode on an empty entity; FormIntf's read form is unset
                // by hand.
                foreach (Form dlg in new Form[] { new FormDataSource(DataActionEnum.Add, new WebDsDataEntity()), new FormNewSystem(null, DataActionEnum.Add),
                    new FormUserForm(AxWeb.GetSystemXzDataEntityById("sys_pg"), null, DataActionEnum.Add), new FormIntf(DataActionEnum.Add, new WebTaskDataEntity()) })
                    using (dlg)
                    {
                        dlg.Show();
                        if (dlg is FormIntf)
                            Get<ComboBox>(dlg, "cbb_from_intf_no").SelectedIndex = -1;
                        Ok(dlg);
                        // Each refused OK shows one message, so four appear, in dialog order.
                        Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                    }
                Assert.Equal(new[] { "数据源名称不能为空", "系统分类不能为空", "表单名称不能为空", "请选择读表单" }, Messages);
            });
        }

        [Fact]
        public void DialogsOpenedOnARunOutSessionOpenEmptyAndFetchTheirListsAgainOnceSignedIn()
        {
            TestEnv.SignIn(NewUser());
            Run(() =>
            {
                var errors = new System.Collections.Generic.List<Exception>();
                // Exceptions raised on the UI thread are collected, so a dialog that fails while
                // loading fails the test at the end.
                System.Threading.ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
                Application.ThreadException += onError;
                try
                {
                    // A fresh start: no list fetched yet.
                    BoolFlags.IsSystemClassLoaded = BoolFlags.IsDataSourceClassLoaded = false;
                    string token = App.Instance.Access_Token;
                    // With the token broken, the three dialogs open and close without their lists.
                    App.Instance.Access_Token = "expired";
                    foreach (Form dlg in new Form[] { new FormSelectSystem(), new FormDataSource(DataActionEnum.Add, new WebDsDataEntity()), new FormNewSystem(null, DataActionEnum.Add) })
                        using (dlg)
                            dlg.Show();
                    // Once the token is back, a new system dialog fetches its class lists again.
                    App.Instance.Access_Token = token;
                    using (var dlg = new FormNewSystem(null, DataActionEnum.Add))
                    {
                        dlg.Show();
                        Assert.Contains("数据库", Get<CheckedListBox>(dlg, "clb_sys_class").Items.Cast<string>());
                        Assert.Contains("MySQL", Get<ComboBox>(dlg, "cbb_ds_class").Items.Cast<string>());
                    }
                    Assert.Empty(errors);
                }
                finally
                {
                    // The handler is removed in finally so it does not outlive this test.
                    Application.ThreadException -= onError;
                }
            });
        }
    }
}
