using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using cyraRo.BO.Local;
using cyraRo.BO.Web;
using cyraRo.common;
using cyraRo.Helper;
using cyraRo.Intf;
using cyraRo.Intf.Web;
using cyraRo.Log;
using cyraRo.Res;
using cyraRo.UI;

namespace cyraRo
{
    public partial class FormMain : FormBase
    {
        #region 窗体事件

        /// <summary>
        /// The update task is discarded, so its exceptions are not observed here.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            MqttTopicListenAsync();
            MqttQueueListenAsync();
            _ = checkUpdateAsync();
        }

        /// <summary>
        /// Closing the window only hides it in the tray; the tray menu's exit ends the program.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close, while no exit was asked for, becomes a hide. Other close reasons,
            // such as a system shutdown, close the form.
            if (!isExitApp && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            // Stops the listener before the form goes, so no request is served after exit.
            if (httpListener != null && httpListener.IsListening)
                httpListener.Stop();
            // Hidden here so the icon does not stay in the notification area after the process
            // ends.
            trayIcon.Visible = false;
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing also sends the window to the tray.
            if (WindowState == FormWindowState.Minimized)
                Hide();
        }

        private void trayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            KeepMainProgShow();
        }

        private void miShowMainForm_Click(object sender, EventArgs e)
        {
            KeepMainProgShow();
        }

        private void miExitApp_Click(object sender, EventArgs e)
        {
            // Set before Close so FormClosing lets the form close instead of hiding it.
            isExitApp = true;
            Close();
        }

        /// <summary>
        /// Show alone leaves a minimized window minimized, so its state is restored before
        /// Activate.
        /// </summary>
        private void KeepMainProgShow()
        {
            Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        private void MiCopyTaskId_Click(object sender, EventArgs e)
        {
            if (grid_task.CurrentRow == null)
                return;
            // The grid must be bound to a DataTable view. Any other bound item makes the cast
            // null.
            DataRow dr = (grid_task.CurrentRow.DataBoundItem as DataRowView).Row;
            Clipboard.SetText(dr[StrRes.csf_id].ToString());
        }

        private void Statu_homepage_Click(object sender, EventArgs e)
        {
            // The status text is taken as a host and path without a scheme.
            Process.Start("http://" + statu_homepage.Text);
        }

        private void Statu_ver_Click(object sender, EventArgs e)
        {
            AutoCheckUpdate();
        }

        private void sbtn_test_Click(object sender, EventArgs e)
        {
            new TestClass().TestPribeZa();
        }

        private void grid_intf_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Stops the grid's default error dialog for cell values it cannot show or parse.
            e.ThrowException = false;
        }

        private void tabPageMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passing false loads each tab's data on its first selection only.
            if (tab_main.SelectedTab == page_sys)
                _ = LoadDataSourceListAsync(false);
            else if (tab_main.SelectedTab == page_log)
                BindGridLogDataSource(false);
        }

        private void wbHelp_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void webAbout_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Deletes the history of what every interface has sent, so those rows are sent again.
        /// </summary>
        private void btn_clear_his_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, lbl_clear_his_desc.Text + "\n确定要清除吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Everything under the run path is deleted. A missing folder is skipped, so Delete
            // does not throw.
            if (Directory.Exists(StrRes.s_run_path))
                Directory.Delete(StrRes.s_run_path, true);
            AppInst.Info(new LogEntity { Msg = "清除历史数据", IsMemDbLog = true });
        }

        /// <summary>
        /// Forgets the saved user and ends the program, so the next start asks to sign in.
        /// </summary>
        private void btn_logout_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, lbl_logout_desc.Text + "\n确定要注销吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Rows read from the database are only marked deleted, so deleting inside the loop
            // leaves the collection intact. Update writes the deletes.
            DataTable dt = dbCfg.GetTableData("select * from t_user");
            foreach (DataRow dr in dt.Rows)
                dr.Delete();
            dbCfg.Update(dt);
            // isExitApp is set before Close so FormClosing does not turn this close into a hide.
            isExitApp = true;
            Close();
        }

        #endregion

        #region 接口列表

        /// <summary>
        /// Reads my interfaces from the cloud (unless already read and no refresh is asked) into
        /// the task grid. Interfaces already known keep their object, and with it their run state.
        /// </summary>
        private bool LoadMyTaskList(bool bRefresh)
        {
            if (bRefresh || !BoolFlags.IsTaskLoaded)
            {
                WebTaskListEntity taskList = AxWeb.GetApiInterfaceMyList();
                if (!taskList.IsSuccessful)
                {
                    AppInst.Info(new LogEntity { CodeNo = StrRes.s_error, Msg = "加载接口失败。" + taskList.Message, IsMemDbLog = true });
                    return false;
                }
                // An id already known keeps its existing object, with the fresh fields copied in.
                // References held elsewhere stay valid. New ids keep the fresh object, and ids no
                // longer returned leave the list.
                for (int i = 0; i < taskList.data.Count; i++)
                {
                    WebTaskDataEntity oldTask = App.WebTaskList.data.FirstOrDefault(r => r._id == taskList.data[i]._id);
                    if (oldTask == null) continue;
                    oldTask.CopyFrom(taskList.data[i]);
                    taskList.data[i] = oldTask;
                }
                App.WebTaskList = taskList;
                BoolFlags.IsTaskLoaded = true;
            }
            // Locks columns first, then rows. Other code that takes both locks must use the same
            // order, or the two can deadlock.
            lock (TaskTable.Columns.SyncRoot)
            {
                lock (TaskTable.Rows.SyncRoot)
                {
                    TaskTable.Rows.Clear();
                    foreach (WebTaskDataEntity task in App.WebTaskList.data)
                    {
                        DataRow dr = TaskTable.NewRow();
                        CopyTaskToDataRow(task, dr);
                        TaskTable.Rows.Add(dr);
                        // Each task holds its new row. Rows from before the Clear are no longer in
                        // the table.
                        task.TaskDataRow = dr;
                    }
                }
            }
            SetGridDataSource(grid_task, TaskTable, grid_task_SelectionChanged);
            // Binding ran with the handler detached, so it is raised once here for the current
            // row.
            grid_task_SelectionChanged(grid_task, EventArgs.Empty);
            return true;
        }

        private void CopyTaskToDataRow(WebTaskDataEntity task, DataRow dr)
        {
            // Index 0 is empty so that numbers 1 to 7 index the names directly. Values outside 1
            // to 7 stay in hlxq but are left out of IgnoreWeekDay. For example, hlxq [1,7,9] gives
            // "1,7,9" and "一,日".
            string[] weekDays = { "", "一", "二", "三", "四", "五", "六", "日" };
            // Any sjfl other than "h" or "m" is shown in seconds.
            string unit = task.sjfl == "h" ? "小时" : task.sjfl == "m" ? "分钟" : "秒";
            dr[StrRes.csf_id] = task._id;
            dr["c_ds_id"] = task.c_ds_id;
            // The name is null when the data source is not in the loaded list.
            dr["c_ds_name"] = App.WebDataSourceList.data.FirstOrDefault(r => r.ds_id == task.c_ds_id)?.ds_name;
            dr["c_xt_id"] = task.c_xt_id;
            dr["cxtmc"] = task.cxtmc;
            dr["c_bd_id"] = task.c_bd_id;
            dr["cbdmc"] = task.cbdmc;
            dr["x_ds_id"] = task.x_ds_id;
            dr["x_ds_name"] = App.WebDataSourceList.data.FirstOrDefault(r => r.ds_id == task.x_ds_id)?.ds_name;
            dr["x_xt_id"] = task.x_xt_id;
            dr["xxtmc"] = task.xxtmc;
            dr["x_bd_id"] = task.x_bd_id;
            dr["xbdmc"] = task.xbdmc;
            dr["yxjg"] = task.yxjg;
            dr["dqsj"] = task.dqsj;
            dr["zt"] = task.zt;
            dr["ztcode"] = task.ztcode;
            dr["tj"] = task.tj;
            dr["hlxq"] = string.Join(",", task.hlxq);
            dr["IgnoreWeekDay"] = string.Join(",", task.hlxq.Where(r => r > 0 && r < weekDays.Length).Select(r => weekDays[r]));
            dr["FromFullname"] = task.FromFullname;
            dr["ToFullname"] = task.ToFullname;
            dr["RunIntervalDesc"] = task.yxjg + unit;
            dr["RunningDesc"] = EnumHelper.GetDataActionDesc(task.RunTaskType);
            dr["RunResultDesc"] = task.RunResultDesc;
            // For example, a SecondLeft of 3725 shows as "01:02:05".
            dr["SecondLeftDesc"] = TimeSpan.FromSeconds(task.SecondLeft).ToString();
            dr["RunTimes"] = task.RunTimes;
        }

        /// <summary>
        /// Makes sure the data sources of an interface are known, reading them from the cloud when
        /// one is missing; an interface without both cannot run.
        /// </summary>
        private bool LoadMyTaskExtra(WebTaskDataEntity task)
        {
            // Both sources must be known. The cloud list is refreshed once before giving up.
            bool bFound = App.WebDataSourceList.data.Any(r => r.ds_id == task.c_ds_id) && App.WebDataSourceList.data.Any(r => r.ds_id == task.x_ds_id);
            if (!bFound)
            {
                LoadDataSourceList(true);
                bFound = App.WebDataSourceList.data.Any(r => r.ds_id == task.c_ds_id) && App.WebDataSourceList.data.Any(r => r.ds_id == task.x_ds_id);
            }
            if (!bFound)
                AppInst.Info(new LogEntity { CodeNo = StrRes.s_error, Msg = task.FromToDesc + " 数据源不存在", IsMemDbLog = true });
            return bFound;
        }

        #endregion

        #region 运行

        /// <summary>
        /// Leaves the settings of a run in t_task, where the worker reads them by task id.
        /// </summary>
        private void SaveTaskConfig(WebTaskDataEntity task, WebDsDataEntity cdsEntity, WebFormDataEntity cformEntity, WebDsDataEntity xdsEntity, WebFormDataEntity xformEntity, WebDsDataEntity logDsEntity)
        {
            // Locking dbCfg serializes the read, change and Update of the config tables across
            // threads.
            lock (dbCfg)
            {
                DataTable dt = dbCfg.GetTableData("select * from " + StrRes.cst_task);
                // One row per task id: an existing row is overwritten, otherwise a row is added.
                DataRow dr = dt.Rows.Cast<DataRow>().FirstOrDefault(r => r[StrRes.csf_task_id].ToString() == task._id);
                if (dr == null)
                {
                    dr = dt.NewRow();
                    dr[StrRes.csf_task_id] = task._id;
                    dt.Rows.Add(dr);
                }
                dr[StrRes.csf_task_json] = EscapeJson(task);
                dr[StrRes.csf_cds_json] = EscapeJson(cdsEntity);
                dr[StrRes.csf_cform_json] = EscapeJson(cformEntity);
                dr[StrRes.csf_xds_json] = EscapeJson(xdsEntity);
                dr[StrRes.csf_xform_json] = EscapeJson(xformEntity);
                // With no log data source, an empty string is stored rather than a serialized
                // null.
                dr[StrRes.csf_logds_json] = logDsEntity == null ? string.Empty : EscapeJson(logDsEntity);
                dr[StrRes.csf_upd_time] = DateTime.Now.ToString(StrRes.s_time_format);
                dbCfg.Update(dt);
            }
        }

        /// <summary>
        /// The JSON is stored with its quotes escaped; the worker restores them before parsing.
        /// </summary>
        private static string EscapeJson(object entity)
        {
            // For example, {"a":1} is stored as {\"a\":1}. Only quotes are escaped; backslashes
            // already present stay as they are.
            return entity.SerializeObject().Replace("\"", "\\\"");
        }

        /// <summary>
        /// Removes the saved settings of one interface, or of all when the id is empty.
        /// </summary>
        private void DeleteTaskConfig(string taskId)
        {
            lock (dbCfg)
            {
                DataTable dt = dbCfg.GetTableData("select * from " + StrRes.cst_task);
                // A null or empty id matches every row.
                foreach (DataRow dr in dt.Rows)
                    if (string.IsNullOrEmpty(taskId) || dr[StrRes.csf_task_id].ToString() == taskId)
                        dr.Delete();
                dbCfg.Update(dt);
            }
        }

        /// <summary>
        /// Runs the worker for one interface and waits for it; while it runs, the heartbeat
        /// manager may end it when it stops answering.
        /// </summary>
        private void RunWinCmdExeSimple(WebTaskDataEntity userIntf, string exeName, string args)
        {
            // With UseShellExecute false, exeName is started directly as an executable rather than
            // through the shell.
            ProcessStartInfo psi = new ProcessStartInfo(exeName, args) { UseShellExecute = false };
            using (Process process = Process.Start(psi))
            {
                // A missing or unparsable max_mem leaves 0. An unparsable task_time_out falls back
                // to the HeartBeatEntity default.
                long.TryParse(userIntf.max_mem, out long maxMemory);
                int timeOut = int.TryParse(userIntf.task_time_out, out int iTimeOut) ? iTimeOut : new HeartBeatEntity().TimeOut;
                HeartBeatEntity heartBeatEntity = hbManager.Add(userIntf._id, process, maxMemory, timeOut);
                // Blocks the calling thread until the worker exits, so call this off the UI
                // thread.
                process.WaitForExit();
                // Add may return null, and then there is nothing to remove.
                if (heartBeatEntity != null)
                    hbManager.Remove(heartBeatEntity);
            }
        }

        private void CopyRunResultFromDbToLogEntity(DataRow dr, LogEntity logEntity)
        {
            logEntity.LogId = dr[StrRes.csf_result_id].ToString();
            logEntity.CodeNo = dr[StrRes.csf_code].ToString();
            logEntity.Msg = dr[StrRes.csf_msg].ToString();
            // Convert throws on DBNull, so the numeric result columns must be filled.
            logEntity.LogType = (LogTypeEnum)Convert.ToInt32(dr[StrRes.csf_log_type]);
            logEntity.RowsCount = Convert.ToInt32(dr[StrRes.csf_rows_count]);
            logEntity.DataSize = Convert.ToInt64(dr[StrRes.csf_data_size]);
            logEntity.NetFlow = Convert.ToInt64(dr[StrRes.csf_net_flow]);
            logEntity.IsWebLog = Convert.ToInt32(dr[StrRes.csf_is_weblog]) != 0;
        }

        #endregion

        #region 数据源及表单

        /// <summary>
        /// Reads my data sources from the cloud (unless already read), each with the password kept
        /// in the local database.
        /// </summary>
        private bool LoadDataSourceList(bool bRefresh)
        {
            if (!bRefresh && BoolFlags.IsWebDataSourceLoaded)
                return true;
            WebDsListEntity dsList = AxWeb.GetWebDataSourceList();
            if (!dsList.IsSuccessful)
            {
                AppInst.Info(new LogEntity { CodeNo = StrRes.s_error, Msg = "加载数据源失败。" + dsList.Message, IsMemDbLog = true });
                return false;
            }
            DataTable dtPswd = dbCfg.GetTableData("select * from " + StrRes.cst_ds);
            // The list is rebuilt from the table each time, so a password no longer stored is
            // forgotten.
            App.DataSourcePswdList.Clear();
            foreach (DataRow dr in dtPswd.Rows)
                App.DataSourcePswdList.Add(new DataSourcePswdEntity { ds_id = dr[StrRes.csf_ds_id].ToString(), sys_user_pswd = dr[StrRes.csf_sys_user_pswd].ToString() });
            // Passwords are matched by ds_id. A source with no local row gets null.
            foreach (WebDsDataEntity ds in dsList.data)
                ds.sys_user_pswd = App.DataSourcePswdList.FirstOrDefault(r => r.ds_id == ds.ds_id)?.sys_user_pswd;
            App.WebDataSourceList = dsList;
            BoolFlags.IsWebDataSourceLoaded = true;
            BoolFlags.IsDataSourcePswdLoaded = true;
            return true;
        }

        private async Task<bool> LoadDataSourceListAsync(bool bRefresh)
        {
            // The cloud read runs on the thread pool. After the await, the table is filled back on
            // the UI thread.
            if (!await Task.Run(() => LoadDataSourceList(bRefresh)))
                return false;
            DataSourceTable.Rows.Clear();
            foreach (WebDsDataEntity ds in App.WebDataSourceList.data)
            {
                DataRow dr = DataSourceTable.NewRow();
                CopyDataSourceToDataRow(ds, dr);
                DataSourceTable.Rows.Add(dr);
            }
            // Marks the fresh rows Unchanged.
            DataSourceTable.AcceptChanges();
            SetGridDataSource(grid_ds, DataSourceTable, grid_ds_SelectionChanged);
            grid_ds_SelectionChanged(grid_ds, EventArgs.Empty);
            return true;
        }

        private bool LoadWebDataSourceClassList(bool bRefresh)
        {
            if (!bRefresh && BoolFlags.IsDataSourceClassLoaded)
                return true;
            App.WebDsClassList = AxWeb.GetWebNameListEntityByUrl(StrRes.cs_api_shujuyuan_leixing);
            // The flag is set only when a list came back, so a failed read is tried again next
            // time.
            BoolFlags.IsDataSourceClassLoaded = App.WebDsClassList != null;
            return BoolFlags.IsDataSourceClassLoaded;
        }

        /// <summary>
        /// The forms of the chosen data source's system are shown beside it.
        /// </summary>
        private void grid_ds_SelectionChanged(object sender, EventArgs e)
        {
            // Unbound first, so the form grid stays empty when nothing is selected.
            SetGridDataSource(grid_form, null, grid_form_SelectionChanged);
            sbtn_sys_edit.Enabled = grid_ds.CurrentRow != null;
            sbtn_sys_del.Enabled = grid_ds.CurrentRow != null;
            sbtn_form_add.Enabled = grid_ds.CurrentRow != null;
            if (grid_ds.CurrentRow == null)
                return;
            string sysId = (grid_ds.CurrentRow.DataBoundItem as DataRowView).Row[StrRes.csf_sys_id].ToString();
            LoadSystemForm(sysId, false);
            SetGridDataSource(grid_form, FormTable, grid_form_SelectionChanged);
            grid_form_SelectionChanged(grid_form, EventArgs.Empty);
        }

        private void grid_form_SelectionChanged(object sender, EventArgs e)
        {
            WebFormDataEntity form = GetSelectedForm();
            // Only forms with me == 1, shown as 自定义, can be edited or deleted.
            sbtn_form_edit.Enabled = form != null && form.me == 1;
            sbtn_form_del.Enabled = form != null && form.me == 1;
        }

        private WebSystemDataEntity GetSelectedSystem()
        {
            if (grid_ds.CurrentRow == null)
                return null;
            string sysId = (grid_ds.CurrentRow.DataBoundItem as DataRowView).Row[StrRes.csf_sys_id].ToString();
            return AxWeb.GetSystemXzDataEntityById(sysId);
        }

        private WebFormDataEntity GetSelectedForm()
        {
            if (grid_form.CurrentRow == null || grid_form.DataSource == null || !(grid_form.CurrentRow.DataBoundItem is DataRowView row))
                return null;
            return App.GetFormById(row.Row[StrRes.csf_id].ToString());
        }

        /// <summary>
        /// Reads a system's forms from the cloud (unless already read) into the form table, which
        /// then shows only that system's forms.
        /// </summary>
        private void LoadSystemForm(string sysId, bool bRefresh)
        {
            // Forms are read once per system. On failure the flag stays unset and the previous row
            // filter stays in place.
            if (bRefresh || !App.sysFormFlags[sysId])
            {
                WebFormListEntity formList = new WebFormListEntity();
                WebReturnResult webResult = AxWeb.GetFormListBySystemId(sysId, ref formList);
                if (!webResult.IsSuccessful)
                {
                    AppInst.Info(new LogEntity { CodeNo = webResult.code, Msg = "加载表单失败。" + webResult.ReturnText, IsMemDbLog = true });
                    return;
                }
                CopySysFormToDataTable(formList);
                App.sysFormFlags[sysId] = true;
            }
            SetTableSysFormRowFilter(sysId);
        }

        private void CopySysFormToDataTable(WebFormListEntity formList)
        {
            foreach (WebFormDataEntity form in formList.data)
            {
                // Replacing by id in both App.WebFormList and FormTable means a reload adds no
                // duplicates. Rows.Find needs a primary key on FormTable.
                WebFormDataEntity oldForm = App.GetFormById(form._id);
                if (oldForm != null)
                    App.WebFormList.data.Remove(oldForm);
                App.WebFormList.data.Add(form);
                DataRow dr = FormTable.Rows.Find(form._id);
                if (dr == null)
                {
                    dr = FormTable.NewRow();
                    // seqno is the row count at insert, so numbering follows load order across all
                    // systems.
                    dr["seqno"] = FormTable.Rows.Count + 1;
                    CopyFormToDataRow(form, dr);
                    FormTable.Rows.Add(dr);
                }
                else
                    CopyFormToDataRow(form, dr);
            }
        }

        private void SetTableSysFormRowFilter(string sysId)
        {
            // Quotes are doubled to keep the filter valid. For example, a'b becomes xt_id='a''b'.
            FormTable.DefaultView.RowFilter = "xt_id='" + sysId.Replace("'", "''") + "'";
        }

        private void CopyFormToDataRow(WebFormDataEntity form, DataRow dr)
        {
            dr[StrRes.csf_id] = form._id;
            dr["xt_id"] = form.xt_id;
            dr["formtype"] = form.IsSqlForm ? "SQL" : "插件";
            dr["fenlei"] = form.fenlei;
            dr["type"] = form.me == 1 ? "自定义" : "系统";
            dr["bdmc"] = form.bdmc;
            dr["bz"] = form.beizhu;
        }

        /// <summary>
        /// Binds a grid to a table with its selection handler detached, so binding does not run
        /// the handler on a half-bound grid.
        /// </summary>
        private void SetGridDataSource(DataGridView grid, DataTable table, EventHandler selectionChanged)
        {
            // Removing before adding leaves exactly one subscription, however often this is
            // called.
            grid.SelectionChanged -= selectionChanged;
            grid.DataSource = table;
            grid.SelectionChanged += selectionChanged;
        }

        #endregion

        #region 日志

        /// <summary>
        /// The run log grid shows the program's log, with the selected entry's text beside it.
        /// </summary>
        private void BindGridLogDataSource(bool bRefresh)
        {
            if (grid_log.DataSource != null && !bRefresh)
                return;
            col_crt_time.DataPropertyName = "log_time";
            col_has_error.DataPropertyName = "code_no";
            // Setting null first makes the grid rebind even when the same table is set again.
            grid_log.DataSource = null;
            grid_log.DataSource = MemDbLog.MemLogTable;
            // Cleared first because a second binding to Text would throw.
            txt_log_txt.DataBindings.Clear();
            txt_log_txt.DataBindings.Add("Text", MemDbLog.MemLogTable, StrRes.csf_msg);
        }

        /// <summary>
        /// Keeps the log moving: the text log and the run log grid, and the entries meant for the
        /// cloud log.
        /// </summary>
        private async void ShowLogAsync()
        {
            // The cloud log is drained on a pool thread every 5 s, apart from the UI loop. This
            // task is discarded.
            _ = Task.Run(async () =>
            {
                while (true)
                {
                    while (AppInst.HasWebLog)
                    {
                        LogEntity logEntity = AppInst.GetWebLog();
                        if (logEntity != null)
                            WebLog.Info(logEntity);
                    }
                    await Task.Delay(TimeSpan.FromSeconds(5));
                }
            });
            // UpDateLog never returns and touches controls, so this method must start on the UI
            // thread.
            await UpDateLog(this, EventArgs.Empty);
        }

        #endregion
    }
}
