/*
 * Handles the main form's toolbar actions for data sources, custom forms and logs, and runs the
 * scheduled transfer tasks. Edits and deletes go to the web service first through AxWeb; the
 * shared lists on App, the bound DataTables and the local config database are changed only after
 * that call succeeds. A task starts when WebUserInterfaceRunTask receives a task whose state says
 * it can run. It looks up the systems, forms and data sources the task needs, then passes them to
 * DoCountDown. DoCountDown counts down once a second, starts the transfer program when the count
 * reaches zero, and reads that run's results from t_run_result into the log. Writes to task state
 * lock TaskTable.Columns.SyncRoot and then TaskTable.Rows.SyncRoot, in that order.
 */
namespace cyraRo
{
    #region 引用命名空间
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using BO.Pub;
    using BO.Web;
    using common;
    using DB;
    using Intf;
    using Intf.Web;
    using Log;
    using Res;
    using Sys;
    using UI;
    using UserForm;
    #endregion 引用命名空间

    public partial class FormMain : FormBase
    {
        #region 构造与窗体事件

        /// <summary>
        /// Opens the data-source dialog in edit mode on the entity from App.WebDataSourceList whose
        /// ds_id matches the current grid row, and applies its values only when the dialog returns
        /// OK.
        /// </summary>
        private void sbtn_sys_edit_Click(object sender, EventArgs e)
        {
            if (grid_ds.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选中一行进行修改");
                return;
            }

            // CurrentRow is used rather than SelectedRows[0], so with several rows selected the
            // one that has focus is edited.
            var drTmp = (grid_ds.CurrentRow.DataBoundItem as DataRowView).Row;
            var dsId = drTmp[StrRes.csf_ds_id].ToString();
            var webDsEntity = App.WebDataSourceList.data.FirstOrDefault(r => r.ds_id == dsId);
            using (var fSingle = new FormDataSource(DataActionEnum.Edit, webDsEntity))
            {
                if (fSingle.ShowDialog() != DialogResult.OK) return;
            }
            // The dialog edits the shared entity itself, so its new values are copied back into
            // the bound row here. AcceptChanges then commits them, so the row does not stay marked
            // as modified.
            CopyDataSourceToDataRow(webDsEntity, drTmp);
            DataSourceTable.AcceptChanges();

            // Task rows show data-source details, so the task list is reloaded to pick up the
            // edit.
            LoadMyTaskList(true);
        }
        private void sbtn_sys_del_Click(object sender, EventArgs e)
        {
            DeleteGridSelectedRows(grid_ds, StrRes.cst_ds, StrRes.csf_ds_id);
        }
        /// <summary>
        /// Deletes the selected data sources that no task uses, one at a time, first on the web
        /// service and then in memory. It finishes with a single SQL delete on the local table for
        /// all ids that succeeded.
        /// </summary>
        private void DeleteGridSelectedRows(DataGridView gridTmp, string tableName, string pkFieldName)
        {
            var iSelectCount = gridTmp.SelectedRows.Count;
            if (iSelectCount == 0)
                return;
            var result = MessageBox.Show(this, $"确定要删除选中的{iSelectCount}行数据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
                return;
            var pkValues = new List<string>();
            // The loop walks backwards because RemoveAt shrinks SelectedRows. Going forward would
            // shift the indexes of rows not yet visited.
            for (int i = iSelectCount - 1; i >= 0; i--)
            {
                string strId = Convert.ToString(gridTmp.SelectedRows[i].Cells[col_ds_id.Index].Value);
                // A data source is skipped without any message when any task uses it as its source
                // (c_ds_id) or its target (x_ds_id).
                var bUsed = App.WebTaskList.data.Any(r => r.c_ds_id == strId || r.x_ds_id == strId);
                if (bUsed)
                {
                    continue;
                }
                var webResult = AxWeb.DeleteWebDataSourceList(strId);
                // If the web delete fails, the row stays in the grid and in memory, and its id is
                // left out of the local SQL delete.
                if (!webResult.IsSuccessful) continue;
                pkValues.Add(strId);
                var rowIndex = gridTmp.SelectedRows[i].Index;
                gridTmp.Rows.RemoveAt(rowIndex);
                var webRemove = App.WebDataSourceList.data.FirstOrDefault(r => r.ds_id == strId);
                AppInst.Info(new LogEntity { Msg = "删除数据源：" + webResult.ReturnJson });
                if (webRemove != null)
                {
                    App.WebDataSourceList.data.Remove(webRemove);
                    // The entry in sysFormFlags is removed by the data source's sys_id.
                    App.sysFormFlags.Remove(webRemove.sys_id);
                }
            }
            if (!pkValues.Any())
                return;
            // Each id is wrapped in quotes and any quote inside it is doubled. For example, ids a
            // and b'c become 'a','b''c' in the IN list.
            string pkValueList = "'" + string.Join("','", pkValues.Select(v => v.Replace("'", "''")).ToArray()) + "'";
            string strSql = "delete from " + tableName + " where " + pkFieldName + " in (" + pkValueList + ")";
            dbCfg.ExecuteNonQuery(strSql);
        }
        /// <summary>
        /// async void is used because this is an event handler; it awaits the reload so the grid is
        /// refilled after the list comes back.
        /// </summary>
        private async void sbtn_sys_refresh_Click(object sender, EventArgs e)
        {
            await LoadDataSourceListAsync(true);
        }
        /// <summary>
        /// Creates a custom form under the selected system. The grid then shows it either by
        /// reloading the system's form list from the server or, without a round trip, by adding one
        /// row built from the dialog's result.
        /// </summary>
        private void sbtn_user_form_new_Click(object sender, EventArgs e)
        {
            WebSystemDataEntity webSystemEntity = GetSelectedSystem();
            if (webSystemEntity == null)
            {
                MessageBox.Show("未找到系统");
                return;
            }
            var webFormEntity = new WebFormDataEntity();
            using (var fSingle = new FormUserForm(webSystemEntity, webFormEntity, DataActionEnum.Add))
            {
                if (fSingle.ShowDialog() != DialogResult.OK) return;
                // With AlwaysRefresh set, the whole form list for the system is fetched again and
                // the row filter is set back to that system. If the fetch fails, the method
                // returns and the grid is left as it was.
                if (AlwaysRefresh)
                {
                    WebFormListEntity formList = new WebFormListEntity();
                    WebReturnResult webResult = AxWeb.GetFormListBySystemId(webSystemEntity._id, ref formList);
                    if (!webResult.IsSuccessful)
                        return;
                    CopySysFormToDataTable(formList);
                    SetTableSysFormRowFilter(webSystemEntity._id);
                    return;
                }
                var drNew = FormTable.NewRow();
                CopyFormToDataRow(fSingle.FormDataEntity, drNew);
                FormTable.Rows.Add(drNew);

                // The handler is detached while DataSource is reassigned, so rebinding does not
                // run grid_form_SelectionChanged. It is attached again right after.
                grid_form.SelectionChanged -= grid_form_SelectionChanged;
                grid_form.DataSource = FormTable;
                grid_form.SelectionChanged += grid_form_SelectionChanged;
            }
        }
        private void sbtn_user_form_edit_Click(object sender, EventArgs e)
        {
            WebSystemDataEntity webSystemEntity = GetSelectedSystem();
            if (webSystemEntity == null)
            {
                MessageBox.Show("请选择系统");
                return;
            }
            WebFormDataEntity webFormEntity = GetSelectedForm();
            if (webFormEntity == null)
            {
                MessageBox.Show("请选择表单");
                return;
            }
            // Only forms whose me equals 1 can be edited; for any other value the click returns
            // silently.
            if (webFormEntity.me != 1)
                return;
            using (var fSingle = new FormUserForm(webSystemEntity, webFormEntity, DataActionEnum.Edit))
            {
                if (fSingle.ShowDialog() != DialogResult.OK) return;
                if (AlwaysRefresh)
                {
                    WebFormListEntity formList = new WebFormListEntity();
                    WebReturnResult webResult = AxWeb.GetFormListBySystemId(webSystemEntity._id, ref formList);
                    if (!webResult.IsSuccessful)
                        return;
                    CopySysFormToDataTable(formList);
                    SetTableSysFormRowFilter(webSystemEntity._id);
                    return;
                }
                // Without AlwaysRefresh, only the bound row of the current form is overwritten
                // from the dialog's entity.
                var drRow = (grid_form.CurrentRow.DataBoundItem as DataRowView).Row;
                CopyFormToDataRow(fSingle.FormDataEntity, drRow);
            }
        }
        /// <summary>
        /// Deletes custom forms in two passes. The first pass sorts the selected forms into those a
        /// task uses, which are listed by name and kept, and those that can be deleted. After one
        /// confirmation, the second pass deletes the deletable ones on the server and removes them
        /// locally.
        /// </summary>
        private void sbtn_form_del_Click(object sender, EventArgs e)
        {
            var iSelectCount = grid_form.SelectedRows.Count;
            if (iSelectCount == 0)
                return;
            int iDelCount = 0;
            int iUsedCount = 0;
            List<WebFormDataEntity> lstWebForm = new List<WebFormDataEntity>();
            StringBuilder sb = new StringBuilder();
            foreach (DataGridViewRow dr in grid_form.SelectedRows)
            {
                var tmpForm = App.GetFormById((dr.DataBoundItem as DataRowView).Row[StrRes.csf_id].ToString());
                if (tmpForm == null)
                    continue;
                // Forms whose me is not 1 are left out of both counts, so they are neither
                // reported nor deleted.
                if (tmpForm.me != 1)
                    continue;
                // A form counts as used when any task reads from it (c_bd_id) or writes to it
                // (x_bd_id).
                var webFormTask = App.WebTaskList.data.FirstOrDefault(r => r.c_bd_id == tmpForm._id || r.x_bd_id == tmpForm._id);
                if (webFormTask != null)
                {
                    sb.Append(tmpForm.FormName + "\n");
                    iUsedCount++;
                    continue;
                }
                lstWebForm.Add(tmpForm);
                iDelCount++;
            }
            // When nothing can be deleted, the only message is the list of used forms, and only if
            // there is at least one; no confirmation is asked.
            if (iDelCount == 0)
            {
                if (iUsedCount > 0)
                    MessageBox.Show($"以下{iUsedCount}个表单已被接口使用，无法删除:\n{sb}");
                return;
            }
            string strTmp =  $"确定要删除选中的{iDelCount}个自定义表单吗？";
            // When some forms are blocked, the prompt gives the number selected, lists the blocked
            // forms, and asks only about the rest. For example, 5 selected with 2 used gives the
            // text for 2 blocked and 3 to delete.
            if (iUsedCount > 0)
                strTmp = $"选中{iSelectCount}个表单。其中，{iUsedCount}个表单已被接口使用，无法删除:\n{sb}\n\n确定要删除另外的{iDelCount}个自定义表单吗？";
            var result = MessageBox.Show(this, strTmp, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
                return;
            // This goes backwards because removing a row from FormTable also removes it from the
            // bound grid's SelectedRows.
            for (int i = iSelectCount - 1; i >= 0; i--)
            {
                var dr = (grid_form.SelectedRows[i].DataBoundItem as DataRowView).Row;
                var tmpForm = App.GetFormById(dr[StrRes.csf_id].ToString());
                // The form is found again by id and checked against the first pass's list, so only
                // forms that passed the checks are deleted.
                bool bDel = tmpForm != null && lstWebForm.Any(r => r._id == tmpForm._id);
                if (bDel)
                {
                    var webResult = AxWeb.DelUserFormById(tmpForm._id);
                    // A failed server delete is only logged; the form stays in the list and in the
                    // table.
                    if (webResult.IsSuccessful)
                    {
                        App.WebFormList.data.Remove(tmpForm);
                        FormTable.Rows.Remove(dr);
                    }
                    else
                        AppInst.Info(new LogEntity { Msg = "删除表单:" + tmpForm._id + webResult.ReturnText });
                }

            }
            // The current data-source row is deselected and reselected so the data-source grid's
            // selection-changed handling runs again.
            grid_ds.CurrentRow.Selected = false;
            grid_ds.CurrentRow.Selected = true;
        }
        /// <summary>
        /// Unbinds the form grid while the selected system's forms are reloaded from the server,
        /// then binds it to FormTable again.
        /// </summary>
        private void sbtn_form_refresh_Click(object sender, EventArgs e)
        {
            SetGridDataSource(grid_form, null, grid_form_SelectionChanged);
            if (grid_ds.CurrentRow == null) return;
            WebSystemDataEntity webSystemEntity = GetSelectedSystem();
            // If no system is found for the current data-source row, the table is emptied and the
            // grid stays unbound.
            if (webSystemEntity == null)
            {
                FormTable.Clear();
                return;
            }
            LoadSystemForm(webSystemEntity._id, true);
            SetGridDataSource(grid_form, FormTable, grid_form_SelectionChanged);
        }
        private void sbtn_log_clear_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show("确定要清除所有日志吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
                return;
            // This empties only the in-memory log table; nothing is removed from any database
            // here.
            MemDbLog.MemLogTable.Clear();
        }
        private void sbtn_log_refresh_Click(object sender, EventArgs e)
        {
            BindGridLogDataSource(true);
        }
        /// <summary>
        /// Copies twelve data-source fields into a grid row, including connection host, port, user
        /// and password. Column names come from StrRes.
        /// </summary>
        private void CopyDataSourceToDataRow(WebDsDataEntity webDsEntity, DataRow drTarget)
        {
            drTarget[StrRes.csf_ds_id] = webDsEntity.ds_id;
            drTarget[StrRes.csf_ds_name] = webDsEntity.ds_name;
            drTarget[StrRes.csf_sys_id] = webDsEntity.sys_id;
            drTarget[StrRes.csf_sys_type_no] = webDsEntity.sys_type_no;
            drTarget[StrRes.csf_sys_type_name] = webDsEntity.sys_type_name;
            drTarget[StrRes.csf_sys_full_name] = webDsEntity.sys_full_name;
            drTarget[StrRes.csf_sys_host] = webDsEntity.sys_host;
            drTarget[StrRes.csf_sys_port] = webDsEntity.sys_port;
            drTarget[StrRes.csf_sys_user_no] = webDsEntity.sys_user_no;
            drTarget[StrRes.csf_sys_user_pswd] = webDsEntity.sys_user_pswd;
            drTarget[StrRes.csf_ds_class] = webDsEntity.ds_class;
            drTarget[StrRes.csf_sys_db_name] = webDsEntity.sys_db_name;
        }
        /// <summary>
        /// Each item in the run menu is enabled exactly when its matching toolbar button is, so the
        /// menu is built each time it opens.
        /// </summary>
        private void popMenuRun_Opened(object sender, EventArgs e)
        {
            miRunOne.Enabled = sbtn_intf_run_one.Enabled;
            miRunAll.Enabled = sbtn_intf_run_all.Enabled;
            miStopOne.Enabled = sbtn_intf_stop_one.Enabled;
            miStopAll.Enabled = sbtn_intf_stop_all.Enabled;
        }
        /// <summary>
        /// Every task button starts out disabled and is enabled only when the checks below pass.
        /// Edit and buy need exactly one selected row. Delete needs at least one selected task
        /// whose IsValidZtCode is false. Run and stop depend only on the current row.
        /// </summary>
        private void grid_task_SelectionChanged(object sender, EventArgs e)
        {
            sbtn_intf_edit.Enabled = false;
            sbtn_intf_del.Enabled = false;
            sbtn_intf_buy.Enabled = false;

            sbtn_intf_run_one.Enabled = false;
            sbtn_intf_stop_one.Enabled = false;

            miCopyTaskId.Enabled = false;
            if (grid_task.DataSource == null)
                return;
            if (grid_task.CurrentRow == null)
                return;
            miCopyTaskId.Enabled = true;

            var selRows = grid_task.SelectedRows;
            int iCount = selRows.Count;
            bool bOneSelect = iCount == 1;
            bool bValid = false;
            if (iCount <= 0)
                return;
            string strId = string.Empty;
            foreach (DataGridViewRow dr in selRows)
            {
                // Rows without a matching task in App.WebTaskList are skipped and do not change
                // whether delete is enabled.
                var drTmp = (dr.DataBoundItem as DataRowView).Row;
                if (drTmp == null)
                    continue;
                strId = Convert.ToString(drTmp[StrRes.csf_id]);
                var userIntf = App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
                if (userIntf == null) {
                    continue;
                }
                if (!userIntf.IsValidZtCode)
                    bValid = true;
            }
            sbtn_intf_edit.Enabled = bOneSelect;
            sbtn_intf_buy.Enabled = bOneSelect;
            sbtn_intf_del.Enabled = bValid;

            if (grid_task.CurrentRow == null)
                return;
            var drCurrent = (grid_task.CurrentRow.DataBoundItem as DataRowView).Row;
            if (drCurrent == null)
                return;
            strId = Convert.ToString(drCurrent[StrRes.csf_id]);
            // If the current task is not in the shared list, it is fetched from the server and
            // added to it, so later lookups find it locally.
            var webUserIntf = App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
            if (webUserIntf == null)
            {
                webUserIntf = AxWeb.GetUserInterfaceById(strId);
                if(webUserIntf == null)
                    return;
                App.WebTaskList.data.Add(webUserIntf);
            }
            // A task whose IsValidZtCode is false cannot be run or stopped, so both buttons stay
            // disabled.
            if (!webUserIntf.IsValidZtCode)
                return;
            // Run is offered only for an enabled task that can run and is idle (NoRun). Stop is
            // offered for the same kind of task when it is in Run state. The two buttons are never
            // both enabled.
            sbtn_intf_run_one.Enabled = webUserIntf.IsEnabled && webUserIntf.CanRun && webUserIntf.RunTaskType == RunTaskTypeEnum.NoRun;
            sbtn_intf_stop_one.Enabled = webUserIntf.IsEnabled && webUserIntf.CanRun && webUserIntf.RunTaskType == RunTaskTypeEnum.Run;
        }
        /// <summary>
        /// Handles a task's run or stop event. It first brings the four run/stop buttons in line
        /// with the sender's state and with whether any task is running. For a task that can run,
        /// it then looks up everything the run needs and starts the countdown. If any lookup fails,
        /// it returns without starting.
        /// </summary>
        public void WebUserInterfaceRunTask(object sender, WebUserInterfaceEventArgs e)
        {
            // Only a WebTaskDataEntity sender is handled; anything else is ignored.
            if (!(sender is WebTaskDataEntity))
                return;
            WebTaskDataEntity userIntf = sender as WebTaskDataEntity;
            bool bRun= userIntf.RunTaskType == RunTaskTypeEnum.Run;
            sbtn_intf_run_one.Enabled = !bRun;
            sbtn_intf_stop_one.Enabled = bRun;
            var bAnyRunning = App.WebTaskList.data.Any(r1 => r1.RunTaskType == RunTaskTypeEnum.Run);
            sbtn_intf_run_all.Enabled = !bAnyRunning;
            sbtn_intf_stop_all.Enabled = bAnyRunning;
            if (!userIntf.CanRun)
                return;

            userIntf.Reset();

            WebDsDataEntity logDsEntity = null;
            // A log data source is needed only when the task saves results. If that data source is
            // missing, the task does not start.
            if (userIntf.is_save_result == StrRes.s_is_enabled)
            {
                logDsEntity = App.WebDataSourceList.data.FirstOrDefault(r1 => r1.ds_id == userIntf.log_ds_id);
                if (logDsEntity == null)
                    return;
            }

            var fromSys = AxWeb.GetSystemXzDataEntityById(userIntf.c_xt_id);
            if (fromSys == null)
                return;
            var fromForm = AxWeb.GetFormDataEntityById(userIntf.c_bd_id);
            if (fromForm == null)
                return;
            var toSys = AxWeb.GetSystemXzDataEntityById(userIntf.x_xt_id);
            if (toSys == null)
                return;
            var toForm = AxWeb.GetFormDataEntityById(userIntf.x_bd_id);
            if (toForm == null)
                return;

            string fromFieldNames = string.Empty;
            string toFieldNames = string.Empty;
            if (userIntf.field_map != null)
            {
                // Only mappings marked enabled are used. Names are joined with "','" and no outer
                // quotes are added, so fields a and b become a','b.
                var enabledMaps = userIntf.field_map.Where(r1 => r1.is_enabled == StrRes.s_is_enabled).ToList();
                var fromNames = enabledMaps.Select(r1 => r1.from_field_name).ToArray();
                var toNames = enabledMaps.Select(r1 => r1.to_field_name).ToArray();
                fromFieldNames = string.Join("','", fromNames);
                toFieldNames = string.Join("','", toNames);
            }

            var curDs = App.WebDataSourceList.data.FirstOrDefault(r1 => r1.ds_id == userIntf.c_ds_id);
            if (curDs == null)
                return;
            // The data-source objects in the shared list are changed in place, so any other task
            // that shares this data source sees these field lists and this user id.
            curDs.from_field_names = fromFieldNames;
            curDs.to_field_names = toFieldNames;
            var desDs = App.WebDataSourceList.data.FirstOrDefault(r1 => r1.ds_id == userIntf.x_ds_id);
            if (desDs == null)
                return;
            desDs.from_field_names = fromFieldNames;
            desDs.to_field_names = toFieldNames;
            curDs.user_id = App.Instance.UserId;
            desDs.user_id = App.Instance.UserId;

            // The configuration is saved before the countdown begins, so the external program
            // started by the loop can find it.
            SaveTaskConfig(userIntf, curDs, fromForm, desDs, toForm, logDsEntity);

            DoCountDown(userIntf, curDs, fromSys, fromForm, desDs, toSys, toForm, logDsEntity);
        }

        /// <summary>
        /// Runs the task loop on a background task for as long as the task stays in Run state. Each
        /// pass waits one second and lowers SecondLeft by one. At zero, the loop either moves the
        /// countdown past a day the task skips, or runs the transfer and shows its results. Any
        /// exception ends the loop and is written to the log.
        /// </summary>
        public async void DoCountDown(WebTaskDataEntity userIntf, WebDsDataEntity cdsEntity, WebSystemDataEntity fromSys, WebFormDataEntity fromForm, WebDsDataEntity ddsEntity, WebSystemDataEntity toSys, WebFormDataEntity toForm, WebDsDataEntity logDsEntity)
        {
            await Task.Factory.StartNew(async () =>
            {
                try
                {
                    while (userIntf.RunTaskType == RunTaskTypeEnum.Run)
                    {
                        // The check at >= 1 stops the count from going below zero. A task that
                        // starts with SecondLeft at 0 runs on its first pass.
                        if (userIntf.SecondLeft >= 1)
                            SetTaskSecondLeft(userIntf, userIntf.SecondLeft - 1);
                        if (userIntf.SecondLeft == 0)
                        {
                            // DayOfWeek counts Sunday as 0, so it is mapped to 7. This gives
                            // Monday = 1 through Sunday = 7, the numbering hlxq uses.
                            int iDayOfWeek = DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Now.DayOfWeek;
                            // hlxq holds weekday numbers (Monday = 1 … Sunday = 7) on which
                            // the task must not run; on those days the countdown is pushed to
                            // midnight instead of running.
                            if (userIntf.hlxq.Contains(iDayOfWeek))
                            {
                                int iSecondOfDay = GetSecondOfToday();
                                // Exactly at midnight the seconds of the day would be 0, so 1 is
                                // used and the wait becomes DaySeconds minus 1.
                                if (iSecondOfDay == 0)
                                    iSecondOfDay = 1;
                                SetTaskSecondLeft(userIntf, DaySeconds - iSecondOfDay);
                            }
                            else
                            {
                                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                                sw.Start();
                                userIntf.RunTimes++;
                                // The transfer and the reading of its results run one after the
                                // other, and the time spent on both is taken off the next
                                // interval.
                                bool exeResult = await RunTransDataProcessAsync(userIntf);

                                await ShowTaskResultAsync(userIntf, fromSys, fromForm, toSys, toForm);

                                sw.Stop();
                                TimeSpan timeElapsed = sw.Elapsed;
                                int usedSecond = (int)timeElapsed.TotalSeconds;
                                // Whole seconds of the run are subtracted from the interval. With
                                // TotalSecond 60, a run of 12.7 s gives 12 and leaves 48. A run of
                                // 90 s is longer than the interval, so the full 60 is set.
                                if (usedSecond > userIntf.TotalSecond)
                                    SetTaskSecondLeft(userIntf, userIntf.TotalSecond);
                                else
                                    SetTaskSecondLeft(userIntf, userIntf.TotalSecond - usedSecond);
                            }
                        }
                        // This one-second delay is the tick of the countdown and also sets how
                        // often the loop checks for a stop.
                        await Task.Delay(TimeSpan.FromSeconds(1));
                    }
                }
                catch (AggregateException ex)
                {
                    // Every inner exception is marked as handled, so none is thrown again. The
                    // logged text comes from the outer AggregateException.
                    ex.Handle(eachEx =>
                    {
                        AppInst.Info(new LogEntity
                        {
                            LogLevel = "error",
                            Msg = "运行线程出错。从 " + userIntf.FromFullname + " 到 " + userIntf.ToFullname + "\n" +
                                ex.Message + "\n" + ex.Source + "\n" + ex.StackTrace
                        });
                        return true;
                    });
                }
                catch (Exception ex)
                {
                    AppInst.Info(new LogEntity
                    {
                        LogLevel = "error",
                        Msg = "运行接口出错。从 " + userIntf.FromFullname + " 到 " + userIntf.ToFullname + "\n" +
                            ex.Message + "\n" + ex.Source + "\n" + ex.StackTrace
                    });
                }
            });
        }
        
        /// <summary>
        /// Sets the remaining seconds under both TaskTable locks, taken in the same order (Columns,
        /// then Rows) as the other writers to task state in this file.
        /// </summary>
        private void SetTaskSecondLeft(WebTaskDataEntity userIntf, long iSecondLeft)
        {
            lock (TaskTable.Columns.SyncRoot)
            {
                lock (TaskTable.Rows.SyncRoot)
                {
                    userIntf.SecondLeft = iSecondLeft;
                }
            }
        }
        /// <summary>
        /// Seconds since local midnight. For example, 14:05:30 gives 14*3600 + 5*60 + 30 = 50730.
        /// </summary>
        private int GetSecondOfToday()
        {
            DateTime dt = DateTime.Now;
            int iHour = dt.Hour;
            int iMinute = dt.Minute;
            int iSecond = dt.Second;
            int iSecondOfDay = iHour * 3600 + iMinute * 60 + iSecond;
            return iSecondOfDay;
        }
        /// <summary>
        /// Runs the external program named InstName + ".exe" on a worker task, passing the user id
        /// and task id as one argument string separated by a space. The result is true whatever the
        /// program does.
        /// </summary>
        private async Task<bool> RunTransDataProcessAsync(WebTaskDataEntity userIntf)
        {
            return await Task<bool>.Factory.StartNew(() =>
            {
                string userTask = App.Instance.UserId + " " + userIntf._id;
                RunWinCmdExeSimple(userIntf, InstName + ".exe", userTask);
                return true;
            });
        }
        /// <summary>
        /// Reads every stored result for the task, newest first, and logs each one against the
        /// task's source and target system and form. Each logged result overwrites the task's
        /// success or failure text.
        /// </summary>
        private void ReadTaskLog(WebTaskDataEntity userIntf, WebSystemDataEntity fromSys, WebFormDataEntity fromForm, WebSystemDataEntity toSys, WebFormDataEntity toForm)
        {
            // The task id has any quote doubled before it goes into the SQL literal; a null id
            // becomes an empty string.
            string intfId = (userIntf._id ?? string.Empty).Replace("'", "''");
            string strSql = "select * from t_run_result where intf_id='" + intfId + "' order by crt_time desc";
            DataTable dtTmp = dbCfg.GetTableData(strSql);
            int iCount = dtTmp.Rows.Count;
            // The rows come newest first, so the loop walks them from the last to log every result
            // from oldest to newest, each in an entry of its own, and the newest sets the shown result.
            for (int i = iCount - 1; i >= 0; i--)
            {
                LogEntity appRunResult = new LogEntity
                {
                    IntfId = userIntf._id,
                    FromSysId = fromSys._id,
                    FromSysName = fromSys.sys_full_name,
                    FromFormId = fromForm._id,
                    FromFormName = fromForm.FormName,
                    ToSysId = toSys._id,
                    ToSysName = toSys.sys_full_name,
                    ToFormId = toForm._id,
                    ToFormName = toForm.FormName,
                    IsMemDbLog = true
                };
                DataRow drTmp = dtTmp.Rows[i];
                // The copy into the log entity is done under the rows lock.
                lock (TaskTable.Rows.SyncRoot)
                {
                    CopyRunResultFromDbToLogEntity(drTmp, appRunResult);
                }
                AppInst.Info(appRunResult);

                lock (TaskTable.Columns.SyncRoot)
                {
                    lock (TaskTable.Rows.SyncRoot)
                    {
                        userIntf.RunResultDesc = appRunResult.CodeNo == StrRes.s_ok ? "成功" : "失败";
                    }
                }
            }
            // All stored results for this task are removed after they were logged above.
            dbCfg.ExecuteNonQuery("delete from t_run_result where intf_id='" + intfId + "'");
        }
        /// <summary>
        /// Reads the task's results not yet marked as used and handles them oldest first. Each
        /// result is marked used in the database and logged. Task-type results also set the task's
        /// success or failure text. A one-second pause follows the last one.
        /// </summary>
        private async Task ShowTaskResultAsync(WebTaskDataEntity userIntf, WebSystemDataEntity fromSys, WebFormDataEntity fromForm, WebSystemDataEntity toSys, WebFormDataEntity toForm)
        {
            await Task.Factory.StartNew(async () =>
            {
                string intfId = (userIntf._id ?? string.Empty).Replace("'", "''");
                // Rows already marked with s_ok in the used column are left out, so results shown
                // on an earlier pass are not shown again.
                string strSql = "select * from t_run_result where intf_id='" + intfId + "' and " + StrRes.csf_is_used + "<>" + StrRes.s_ok + " order by crt_time desc";
                DataTable dtTmp = dbCfg.GetTableData(strSql);
                ConcurrentQueue<string> logIdQue = new ConcurrentQueue<string>();
                while (dtTmp.Rows.Count > 0)
                {
                    LogEntity appRunResult = new LogEntity
                    {
                        IntfId = userIntf._id,
                        FromSysId = fromSys._id,
                        FromSysName = fromSys.sys_full_name,
                        FromFormId = fromForm._id,
                        FromFormName = fromForm.FormName,
                        ToSysId = toSys._id,
                        ToSysName = toSys.sys_full_name,
                        ToFormId = toForm._id,
                        ToFormName = toForm.FormName,
                        IsMemDbLog = true
                    };

                    int tableRowsCount = dtTmp.Rows.Count;
                    // The rows come newest first, so taking the last row each time handles the
                    // results from oldest to newest.
                    DataRow drTmp = dtTmp.Rows[tableRowsCount - 1];
                    logIdQue.Enqueue(drTmp[StrRes.csf_result_id].ToString());
                    CopyRunResultFromDbToLogEntity(drTmp, appRunResult);
                    drTmp[StrRes.csf_is_used] = StrRes.s_ok;
                    // The used flag is saved before the row is removed from the DataTable. A
                    // removed row is detached, so Update would no longer write it.
                    dbCfg.Update(dtTmp);
                    dtTmp.Rows.Remove(drTmp);

                    AppInst.Info(appRunResult);

                    // Only results of LogType Task change the task's shown result; other entries
                    // are only logged.
                    if (appRunResult.LogType == LogTypeEnum.Task)
                    {
                        lock (TaskTable.Columns.SyncRoot)
                        {
                            lock (TaskTable.Rows.SyncRoot)
                            {
                                userIntf.RunResultDesc = appRunResult.CodeNo == StrRes.s_ok ? "成功" : "失败";
                            }
                        }
                    }
                }
                await Task.Delay(TimeSpan.FromSeconds(1));
            });
        }
        #endregion

    }
}
