/*
 * Handles the main window's load steps and the commands on its task and data-source grids. Each
 * task exists twice: as an entity in Intf.App.WebTaskList.data and as a DataRow in TaskTable bound
 * to grid_task. Handlers that change one side also change the other, matching them through the _id
 * value kept in the csf_id column. A task runs when its RunTaskType is set while
 * WebUserInterfaceRunTask is subscribed to OnRunTaskTypeChange. Stopping removes that
 * subscription, kills the work through hbManager and persists status with SaveTaskStatu.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using cyraRo.BO.Web;
using cyraRo.common;
using cyraRo.Intf.Web;
using cyraRo.Res;
using cyraRo.Helper;
using cyraRo.Log;

namespace cyraRo
{
    public partial class FormMain
    {
        /// <summary>
        /// Assigns shared Art.Img images to the toolstrip buttons, the run/stop menu items and the
        /// status-bar labels, reusing one image for equivalent actions (ImgRefresh on all four
        /// refresh buttons, ImgDel on all three delete buttons).
        /// </summary>
        private void SetToolButtonImage()
        {
            this.sbtn_intf_new.Image = Art.Img.ImgAdd;
            this.sbtn_intf_edit.Image = Art.Img.ImgEdit;
            this.sbtn_intf_del.Image = Art.Img.ImgDel;
            this.sbtn_intf_copy_as.Image = Art.Img.ImgCopyAs;
            this.sbtn_intf_run_one.Image = Art.Img.ImgRunOne;
            this.sbtn_intf_stop_one.Image = Art.Img.ImgStopOne;
            this.sbtn_intf_run_all.Image = Art.Img.ImgRunAll;
            this.sbtn_intf_stop_all.Image = Art.Img.ImgStopAll;
            this.sbtn_intf_refresh.Image = Art.Img.ImgRefresh;
            this.sbtn_intf_buy.Image = Art.Img.ImgBuy;

            this.miRunAll.Image = Art.Img.ImgRunAll;
            this.miStopOne.Image = Art.Img.ImgStopOne;
            this.miStopAll.Image = Art.Img.ImgStopAll;
            this.miRunOne.Image = Art.Img.ImgRunOne;

            this.sbtn_sys_new.Image = Art.Img.ImgAdd;
            this.sbtn_sys_edit.Image = Art.Img.ImgEdit;
            this.sbtn_sys_del.Image = Art.Img.ImgDel;
            this.sbtn_sys_refresh.Image = Art.Img.ImgRefresh;

            this.sbtn_form_add.Image = Art.Img.ImgAddUserForm;
            this.sbtn_form_edit.Image = Art.Img.ImgEditUserForm;
            this.sbtn_form_del.Image = Art.Img.ImgDel;
            this.sbtn_form_refresh.Image = Art.Img.ImgRefresh;

            this.sbtn_log_refresh.Image = Art.Img.ImgRefresh;
            this.sbtn_log_clear.Image = Art.Img.ImgClear;
 
            this.statu_homepage.Image = Art.Img.ImgWeb;
            this.statu_ver.Image = Art.Img.ImgVersion;
            this.statu_user.Image = Art.Img.ImgUser;
        }

        /// <summary>
        /// With auto-generation off, binding a DataTable shows only the designer-defined columns
        /// instead of adding one per table column; BuildGrid then maps those columns to table
        /// fields.
        /// </summary>
        protected override void LoadDataBefore()
        {
            // 设置为手工创建列
            grid_task.AutoGenerateColumns = false;
            grid_ds.AutoGenerateColumns = false;
            grid_form.AutoGenerateColumns = false;
            grid_log.AutoGenerateColumns = false;
            BuildGrid();
        }

        /// <summary>
        /// Adds any missing columns to the run-result table through dbCfg.PatchField, then
        /// backfills the six id columns of existing run-result rows from the matching task in the
        /// loaded task list.
        /// </summary>
        private void PatchConfigDb()
        {
            // xs.db
            // 早期版本缺少的字段，这里补丁
            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_begin_time, "timestamp");
            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_end_time, "timestamp");

            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_c_ds_id, "text");
            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_x_ds_id, "text");
            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_c_bd_id, "text");
            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_x_bd_id, "text");

            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_x_bd_id, "text");

            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_c_xt_id, "text");
            dbCfg.PatchField(StrRes.cst_run_result, StrRes.csf_x_xt_id, "text");

            string strSql;
            // Relies on Intf.App.WebTaskList.data already being filled, which is why LoadData
            // calls this only after LoadMyTaskList succeeded.
            foreach (WebTaskDataEntity userIntf in Intf.App.WebTaskList.data)
            {
                // Single quotes are doubled to make SQL string literals, e.g. a'b becomes a''b; a
                // null _id interpolates as empty text, giving key ''.
                string key = userIntf._id?.Replace("'", "''");
                
                // Each update touches only rows of this task whose column is null or equals the
                // literal in the condition, so values already written are kept; a null task field
                // is written as ''.
                strSql = $"update {StrRes.cst_run_result} set {StrRes.csf_c_ds_id}='{userIntf.c_ds_id?.Replace("'", "''")}' where {StrRes.csf_intf_id}='{key}' and ({StrRes.csf_c_ds_id}='''' or {StrRes.csf_c_ds_id} is null)";
                dbCfg.ExecuteNonQuery(strSql);

                strSql = $"update {StrRes.cst_run_result} set {StrRes.csf_c_bd_id}='{userIntf.c_bd_id?.Replace("'", "''")}' where {StrRes.csf_intf_id}='{key}' and ({StrRes.csf_c_bd_id}='''' or {StrRes.csf_c_bd_id} is null)";
                dbCfg.ExecuteNonQuery(strSql);

                strSql = $"update {StrRes.cst_run_result} set {StrRes.csf_x_ds_id}='{userIntf.x_ds_id?.Replace("'", "''")}' where {StrRes.csf_intf_id}='{key}' and ({StrRes.csf_x_ds_id}='''' or {StrRes.csf_x_ds_id} is null)";
                dbCfg.ExecuteNonQuery(strSql);

                strSql = $"update {StrRes.cst_run_result} set {StrRes.csf_x_bd_id}='{userIntf.x_bd_id?.Replace("'", "''")}' where {StrRes.csf_intf_id}='{key}' and ({StrRes.csf_x_bd_id}='''' or {StrRes.csf_x_bd_id} is null)";
                dbCfg.ExecuteNonQuery(strSql);

                strSql = $"update {StrRes.cst_run_result} set {StrRes.csf_c_xt_id}='{userIntf.c_xt_id?.Replace("'", "''")}' where {StrRes.csf_intf_id}='{key}' and ({StrRes.csf_c_xt_id}='''' or {StrRes.csf_c_xt_id} is null)";
                dbCfg.ExecuteNonQuery(strSql);

                strSql = $"update {StrRes.cst_run_result} set {StrRes.csf_x_xt_id}='{userIntf.x_xt_id?.Replace("'", "''")}' where {StrRes.csf_intf_id}='{key}' and ({StrRes.csf_x_xt_id}='''' or {StrRes.csf_x_xt_id} is null)";
                dbCfg.ExecuteNonQuery(strSql);
            }

        }


        protected override void LoadData()
        {
            // False makes the new and edit handlers patch a single row in place instead of
            // reloading the whole list with LoadMyTaskList(true).
            AlwaysRefresh = false;

            InstName = StrRes.s_bexe_name;
            // Because IsWinExe is set to true on this line, the KeepMainProgShow branch below is
            // not taken on this path.
            IsWinExe = true;

            if (!IsWinExe)
                KeepMainProgShow();

            // 读取缓存中的用户接口
            if (!LoadMyTaskList(false))
                return;

            // Runs only after the task list loaded, since the patch reads ids from that list; on a
            // failed load neither the patch nor the log display happens.
            PatchConfigDb();

            ShowLogAsync();
        }

        /// <summary>
        /// Binds each designer column by name: "col_" is removed wherever it occurs and the rest
        /// lower-cased, so col_Intf_Id binds to field intf_id.
        /// </summary>
        private void BuildGrid()
        {
            // 项目自己生成列
            // 项目自己设置列宽

            // 我的任务
            foreach (DataGridViewColumn dc in grid_task.Columns)
            {
                var name = dc.Name.Replace("col_", "");
                dc.DataPropertyName = name.ToLower();
            }

            // 默认选中第一行
            if (grid_task.Rows.Count > 0)
            {
                // Clearing and then re-setting row 0's selection after subscribing makes
                // SelectionChanged fire, so grid_task_SelectionChanged runs for the first row;
                // with an empty grid the handler is not attached here.
                grid_task.Rows[0].Selected = false;
                grid_task.SelectionChanged += new EventHandler(grid_task_SelectionChanged);
                grid_task.Rows[0].Selected = true;
            }


            // 数据源
            foreach (DataGridViewColumn dc in grid_ds.Columns)
            {
                var name = dc.Name.Replace("col_", "");
                dc.DataPropertyName = name.ToLower();
            }

            // 用户窗体
            foreach (DataGridViewColumn dc in grid_form.Columns)
            {
                var name = dc.Name.Replace("col_", "");
                dc.DataPropertyName = name.ToLower();
            }

            // 日志
            foreach (DataGridViewColumn dc in grid_log.Columns)
            {
                var name = dc.Name.Replace("col_", "");
                dc.DataPropertyName = name.ToLower();
            }

            grid_task.BackgroundColor = System.Drawing.Color.White;
            grid_ds.BackgroundColor = System.Drawing.Color.White;
            grid_form.BackgroundColor = System.Drawing.Color.White;
            grid_log.BackgroundColor = System.Drawing.Color.White;
        }


        /// <summary>
        /// Refreshes one task from the server after a purchase. It posts the access token with
        /// blank page and limit to the my-list endpoint, takes the entry whose _id matches, and
        /// copies it into userIntf. A non-ok result code is logged and shown in an error box. An
        /// exception from the post or the JSON parsing is only logged at level "error", with no
        /// message box.
        /// </summary>
        private void SetWebUserInterface(WebTaskDataEntity userIntf)
        {
            try
            {
                NameValueCollection nc = new NameValueCollection()
                {
                    { "page",""},
                    { "limit","" },
                    { StrRes.csf_access_token, Intf.App.Instance.Access_Token}
                };

                string url = StrRes.cs_cyraro_base_url + StrRes.cs_api_interface_mylist;
                string strResult = AxWeb.DoWebPost(url, nc);

                string strResultCode = JsonHelper.GetJsonItemValue(strResult, StrRes.csf_code);
                // The code is compared as text against StrRes.s_ok; any other value, including a
                // missing item, counts as failure.
                if (strResultCode != StrRes.s_ok)
                {
                    string strResultMsg = JsonHelper.GetJsonItemValue(strResult, StrRes.csf_msg);
                    AppInst.Info(new LogEntity
                    {
                        Msg = $"修改接口失败。从 {userIntf.FromFullname } 写入到 { userIntf.ToFullname }。返回代码:{strResultCode} 返回信息:{strResultMsg}"
                    });

                    MessageBox.Show(this, $"修改接口失败。返回代码:{strResultCode} 返回信息:{strResultMsg}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The data item is read as a JSON string and then deserialized into the task
                // collection.
                string strList = JsonHelper.GetJsonItemValue(strResult, StrRes.csf_data);

                ObservableCollection<WebTaskDataEntity> webTaskList = JsonHelper.DeserializeJsonToObject<ObservableCollection<WebTaskDataEntity>>(strList);
                
                var newIntf = webTaskList.FirstOrDefault(r => r._id == userIntf._id);

                userIntf.CopyFrom(newIntf);

                AppInst.Info(new LogEntity()
                {
                    Msg = $"修改接口。从 {userIntf.FromFullname } 写入到 {userIntf.ToFullname }"
                });
            }
            catch (Exception ex)
            {
                AppInst.Info(new LogEntity()
                {
                    LogLevel = "error",
                    Msg = $"修改接口出错。{userIntf.FromFullname } - { userIntf.ToFullname }\n" + ex.Message
                });
            }
        }

        #region 数据接口


        /// <summary>
        /// Reloads the data source list before opening the dialog so its choices are current; if
        /// that reload fails, no dialog opens.
        /// </summary>
        private async void sbtn_intf_new_Click(object sender, EventArgs e)
        {
            // 先刷新数据源
            if (!await LoadDataSourceListAsync(true))
                return;

            // Starts the dialog with preset field values (yxjg "5", sjfl "m") on an otherwise
            // empty task.
            var userTask = new WebTaskDataEntity()
            {
                // 默认值
                yxjg = "5",
                sjfl = "m",
            };

            using (UserTask.FormIntf formTmp = new UserTask.FormIntf(DataActionEnum.Add, userTask))
            {
                if (formTmp.ShowDialog() == DialogResult.OK)
                {
                    //新建完会重新生成序号，其它 行 号会变
                    //重新生成整个表格时，不知道如何滚动保持当前行还在原位置，表格会返回顶端
                    if (AlwaysRefresh)
                    {
                        LoadMyTaskList(true);
                        return;
                    }

                    // The dialog's curTask is the saved task, not the local template. It gets a
                    // new TaskTable row keyed by its _id, which Rows.Find relies on when deleting.
                    // TaskDataRow links the entity back to that row.
                    userTask = formTmp.curTask;
                    DataRow drNew = TaskTable.NewRow();
                    CopyTaskToDataRow(userTask, drNew);
                    drNew[StrRes.csf_id] = userTask._id;
                    TaskTable.Rows.Add(drNew);
                    userTask.TaskDataRow = drNew;
                    // 异步消息回来时会有新接口
                    Intf.App.WebTaskList.data.Add(userTask);
                }
            }
        }



        /// <summary>
        /// Edits the grid's current row, fetching the task from the server rather than the local
        /// list so the dialog shows the latest data.
        /// </summary>
        private async void sbtn_intf_edit_Click(object sender, EventArgs e)
        {
            // 先进行选择安全校验
            if (grid_task.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选中一行进行修改");
                return;
            }
            DataRow drUserIntf = (grid_task.CurrentRow.DataBoundItem as DataRowView).Row;
            if (null == drUserIntf)
                return;

            string strId = Convert.ToString(drUserIntf[StrRes.csf_id]);
            var userIntf = Intf.Web.AxWeb.GetUserInterfaceById(strId);
            if (userIntf == null)
                return;

            // 先刷新数据源
            if (!await LoadDataSourceListAsync(true))
                return;

            // Keeps the network address from before the dialog so a change made while editing can
            // be detected afterwards.
            string strOldNetPort = Intf.App.Instance.NetPort;
            string strOldNetIp = Intf.App.Instance.NetIp;

            using (UserTask.FormIntf formTmp = new UserTask.FormIntf(DataActionEnum.Edit, userIntf))
            {
                if (formTmp.ShowDialog() == DialogResult.OK)
                {
                    if (AlwaysRefresh)
                    {
                        LoadMyTaskList(true);
                        return;
                    }

                    // The refreshed server copy is merged into the existing list entity instead of
                    // replacing it, so the object held while running keeps its identity; the same
                    // DataRow is then rewritten.
                    var newTask = Intf.Web.AxWeb.GetUserInterfaceById(strId);
                    if (newTask == null)
                        return;

                    userIntf = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
                    if (userIntf != null)
                    {
                        userIntf.CopyFrom(newTask);
                        CopyTaskToDataRow(userIntf, drUserIntf);
                    }

                    if (grid_task.CurrentRow != null)
                    {
                        // Toggling the current row's selection raises SelectionChanged again so
                        // views that depend on the selection pick up the edited values.
                        grid_task.CurrentRow.Selected = false;
                        grid_task.CurrentRow.Selected = true;
                    }
                }
                else
                    return;
            }

            string strNewNetPort = Intf.App.Instance.NetPort;
            string strNewNetIp = Intf.App.Instance.NetIp;

            // Reached only after OK without a full reload; the new address is saved only if the
            // web server started on it.
            if (!strOldNetPort.Equals(strNewNetPort) || !strOldNetIp.Equals(strNewNetIp))
                if (StartWebServer(strNewNetIp, strNewNetPort))
                    AppShare.Instance.SaveNetPort(Intf.App.Instance.UserId, strNewNetIp, strNewNetPort);
        }


        /// <summary>
        /// Deletes only selected tasks whose IsValidZtCode is false; other selected tasks are
        /// skipped without notice. With 3 rows selected and 1 of them not valid, the prompt asks
        /// about 1 task and only that one is removed.
        /// </summary>
        private void sbtn_intf_del_Click(object sender, EventArgs e)
        {
            int selectCount = grid_task.SelectedRows.Count;
            if (selectCount == 0)
                return;

            int invalidCount = 0;
            List<WebTaskDataEntity> invalidList = new List<WebTaskDataEntity>();
            // 去除有价格接口
            //row可能会偏移，改为单个逐行删
            foreach (DataGridViewRow selRow in grid_task.SelectedRows)
            {
                DataRow selRowData = (selRow.DataBoundItem as DataRowView).Row;
                if (null == selRowData)
                    continue;

                string strIntfId = selRowData[StrRes.csf_id].ToString();
                var intfItem = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strIntfId);
                if (intfItem != null && !intfItem.IsValidZtCode)
                {
                    ++invalidCount;
                    invalidList.Add(intfItem);
                }
            }

            if (invalidCount == 0)
                return;

            string strMsg = $"确定要删除选中的{invalidCount}个未生效接口吗？";
            DialogResult dlgRes = MessageBox.Show(this, strMsg, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlgRes != DialogResult.Yes)
                return;

            // Walks the selection by index from the end because removing a row from TaskTable also
            // removes it from grid_task.SelectedRows, which would shift later indexes.
            for (int i = selectCount - 1; i >= 0; --i)
            {
                DataGridViewRow delRow = grid_task.SelectedRows[i];
                DataRow delRowData = (delRow.DataBoundItem as DataRowView).Row;
                if (null == delRowData)
                    continue;

                string strIntfId = delRowData[StrRes.csf_id].ToString();
                var delIntf = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strIntfId);
                if (delIntf != null && !delIntf.IsValidZtCode)
                {
                    //  删除服务器上的接口
                    var res = AxWeb.DelInvalidInterfaceById(delIntf._id);
                    AppInst.Info(new LogEntity()
                    {
                        Msg = $"删除接口 {res.msg } 从 {delIntf.FromFullname} 到 {delIntf.ToFullname } "
                    });

                    // 删除成功才该删除本地的，以服务器为准
                    if (res.IsSuccessful)
                    {
                        object[] key = { delIntf._id };
                        // Finds the row by TaskTable's primary key, the _id stored in csf_id; a
                        // missing row ends the whole handler, so later selected rows and the
                        // reselection below are not handled.
                        DataRow delRowInDb = TaskTable.Rows.Find(key);
                        if (delRowInDb == null)
                            return;

                        Intf.App.WebTaskList.data.Remove(delIntf);
                        TaskTable.Rows.Remove(delRowInDb);
                    }
                }
            }

            if (grid_task.CurrentRow == null)
                return;

            // Re-selecting the current row raises SelectionChanged for whichever row is current
            // after the removals.
            grid_task.CurrentRow.Selected = false;
            grid_task.CurrentRow.Selected = true;
        }



        /// <summary>
        /// Uses the local list entity as the template for a copy; the dialog returns the new task
        /// in curTask.
        /// </summary>
        private async void sbtn_intf_copy_as_Click(object sender, EventArgs e)
        {
            // 先进行选择安全校验
            if (grid_task.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选中要复制的行");
                return;
            }
            DataRow drUserIntf = (grid_task.CurrentRow.DataBoundItem as DataRowView).Row;
            if (null == drUserIntf)
                return;

            string strId = Convert.ToString(drUserIntf[StrRes.csf_id]);
            var userIntf = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
            if (userIntf == null)
                return;

            // 先刷新数据源
            if (!await LoadDataSourceListAsync(true))
                return;

            using (UserTask.FormIntf formTmp = new UserTask.FormIntf(DataActionEnum.CopyAs, userIntf))
            {
                if (formTmp.ShowDialog() == DialogResult.OK)
                {
                    userIntf = formTmp.curTask;
                    // If the result's TaskId equals the source row id, no new task was made, so
                    // nothing is added.
                    if (strId == userIntf.TaskId)
                    {
                        MessageBox.Show("接口已存在");
                        return;
                    }

                    // Adds the copy the same way the new-task handler does: a row keyed by _id,
                    // the TaskDataRow link, then the list entry.
                    DataRow drNew = TaskTable.NewRow();
                    CopyTaskToDataRow(userIntf, drNew);
                    drNew[StrRes.csf_id] = userIntf._id;
                    TaskTable.Rows.Add(drNew);
                    userIntf.TaskDataRow = drNew;
                    Intf.App.WebTaskList.data.Add(userIntf);
                }
            }
        }

        private void sbtn_intf_refresh_Click(object sender, EventArgs e)
        {
            if (!LoadMyTaskList(true))
                return;
        }

        /// <summary>
        /// Running from the toolbar requires exactly one selected row; the status is saved after
        /// the request.
        /// </summary>
        private void sbtn_intf_run_one_Click(object sender, EventArgs e)
        {
            if (grid_task.SelectedRows.Count != 1)
            {
                MessageBox.Show("请选中一行再运行");
                return;
            }

            DataRow drUserIntf = (grid_task.CurrentRow.DataBoundItem as DataRowView).Row;
            string strId = Convert.ToString(drUserIntf[StrRes.csf_id]);
            RunOneTask(strId, RunTaskTypeEnum.Run);
            SaveTaskStatu();
        }

        /// <summary>
        /// Runs or changes the state of one task by id. A task missing from the local list, as for
        /// a command about a task not yet online, is fetched from the server and added. A request
        /// matching the current RunTaskType does nothing. An hlxq value of length 7 is logged and
        /// ignored. LoadMyTaskExtra must succeed before any state change.
        /// </summary>
        private void RunOneTask(string strId, RunTaskTypeEnum runTaskType, string sender = "")
        {
            // 运行中的对象由 WebTaskList 持有
            var userIntf = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
            // 中间件收到不在线的新接口发来的指令时
            if (userIntf == null)
            {
                userIntf = Intf.Web.AxWeb.GetUserInterfaceById(strId);
                if (userIntf == null)
                    return;

                Intf.App.WebTaskList.data.Add(userIntf);
            }

            if (runTaskType == userIntf.RunTaskType)
                return;

            // 中间件收到发来的错误星期格式时忽略
            if (userIntf.hlxq.Length == 7)
            {
                // 中间件保存接口时已保证接口星期有效性。此时出错可能是由于手动修改xs.db时不规范设置星期范围了
                AppInst.Info(new LogEntity()
                {
                    Msg = $"从 {userIntf.FromFullname} 到 {userIntf.ToFullname } 忽略星期设置错误"
                });

                return;
            }

            // 如果是接口是新建的，需要补充数据源缺失，然后才可运行
            if (!LoadMyTaskExtra(userIntf))
                return;

            // Unsubscribing first keeps the handler attached at most once, since the subscription
            // below may run again for the same task.
            userIntf.OnRunTaskTypeChange -= WebUserInterfaceRunTask;

            // 运行状态的接口只能在监听到之前是停止状态转为运行状态时才加入列表
            // 系统重新连接远程服务器时，所有之前是运行状态都会被转为开始运行，这类转为一定是已经在运行的，不应添加监听器
            bool isValidRunTaskType = false;
            if (
                // 本地本身是运行状态表明已经在本地监听了,可能之后server返回消息让其状态改变
                userIntf.CanRun && userIntf.IsEnabled)
            {
                // Only a task that CanRun and IsEnabled gets the subscription, made before the
                // assignment so the handler is attached when RunTaskType changes.
                userIntf.OnRunTaskTypeChange += WebUserInterfaceRunTask;
                userIntf.RunTaskType = runTaskType;

                // SecondLeft is reset while holding both TaskTable locks, taken Columns first and
                // then Rows; other code taking both must use the same order to avoid deadlock.
                lock (TaskTable.Columns.SyncRoot)
                {
                    lock (TaskTable.Rows.SyncRoot)
                    {
                        userIntf.SecondLeft = 0;
                    }
                }

                isValidRunTaskType = true;
            }

            // 停止或暂停状态时不可设定为运行状态
            if (!isValidRunTaskType)
                userIntf.RunTaskType = RunTaskTypeEnum.Stop;
            else
            {
                // start_time is set only the first time, while it still holds DateTime.MinValue.
                if (DateTime.Compare(userIntf.start_time, DateTime.MinValue) == 0)
                    userIntf.start_time = DateTime.Now;

                //此处主要是为将定时改为立即的服务器端往客户端发送信息时发送程序直接读取此重新计算的值
                if ("mqtt" == sender.ToLower())
                {
                    lock (TaskTable.Columns.SyncRoot)
                    {
                        lock (TaskTable.Rows.SyncRoot)
                        {
                            userIntf.SecondLeft = 0;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Stops the current row's task: buttons are toggled first, and a task not in the local
        /// list is left untouched.
        /// </summary>
        private void sbtn_intf_stop_one_Click(object sender, EventArgs e)
        {
            if (grid_task.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选中一行再停止");
                return;
            }

            sbtn_intf_run_one.Enabled = true;
            sbtn_intf_stop_one.Enabled = false;

            DataRow drUserIntf = (grid_task.CurrentRow.DataBoundItem as DataRowView).Row;
            string strId = Convert.ToString(drUserIntf[StrRes.csf_id]);
            var userIntf = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
            if (userIntf == null)
                return;

            // The handler is removed before setting Stop so the change does not reach
            // WebUserInterfaceRunTask; the running work is then killed by TaskId.
            userIntf.OnRunTaskTypeChange -= WebUserInterfaceRunTask;
            userIntf.RunTaskType = RunTaskTypeEnum.Stop;

            hbManager.TryKillOne(userIntf.TaskId, true);

            // 上次运行的批次号
            DeleteTaskConfig(userIntf.TaskId);
            SaveTaskStatu();
        }

        /// <summary>
        /// Only warns when nothing is selected; with a selection it does nothing.
        /// </summary>
        private void sbtn_intf_one_result_Click(object sender, EventArgs e)
        {
            if (grid_task.SelectedRows.Count < 1)
                MessageBox.Show("请选中一行再查看运行结果");
        }

        /// <summary>
        /// Sends every TaskTable row through RunOneTask, so disabled, unrunnable or already-running
        /// tasks are skipped by its checks; status is saved once at the end.
        /// </summary>
        private void sbtn_intf_run_all_Click(object sender, EventArgs e)
        {
            foreach (DataRow userTask in TaskTable.Rows)
            {
                string strId = Convert.ToString(userTask[StrRes.csf_id]);
                RunOneTask(strId, RunTaskTypeEnum.Run);
            }
            SaveTaskStatu();
        }

        private void sbtn_intf_stop_all_Click(object sender, EventArgs e)
        {
            sbtn_intf_run_all.Enabled = true;
            sbtn_intf_stop_all.Enabled = false;
            sbtn_intf_run_one.Enabled = true;
            sbtn_intf_stop_one.Enabled = false;

            // Rows without a matching list entity are skipped; each found task is unsubscribed and
            // then set to Stop.
            foreach (DataRow userTask in TaskTable.Rows)
            {
                string strId = Convert.ToString(userTask[StrRes.csf_id]);
                var userIntf = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
                if (userIntf == null)
                    continue;

                userIntf.OnRunTaskTypeChange -= WebUserInterfaceRunTask;
                userIntf.RunTaskType = RunTaskTypeEnum.Stop;
            }

            // 要先设置运行状态，再从字典删除，因为线程结构导致其依赖顺序是这样的，否则R字典总是比 Intf.App.WebTaskList.data 快一步，每次停止只停在上一个的状态
            hbManager.ForceKillAllAsync();

            // 上次运行的批次号
            DeleteTaskConfig("");
            SaveTaskStatu();
        }

        /// <summary>
        /// Buys for the current row's task: after the confirm dialog returns OK, the task is
        /// refreshed from the server and the grid repainted.
        /// </summary>
        private void sbtn_intf_buy_Click(object sender, EventArgs e)
        {
            if (grid_task.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选中一行进行购买");
                return;
            }

            DataRow drUserIntf = (grid_task.CurrentRow.DataBoundItem as DataRowView).Row;
            if (null == drUserIntf)
                return;

            string strId = Convert.ToString(drUserIntf[StrRes.csf_id]);
            var userIntf = Intf.App.WebTaskList.data.FirstOrDefault(r => r._id == strId);
            if (userIntf == null)
                return;

            using (UserTask.FormConfirm formTmp = new UserTask.FormConfirm(userIntf))
            {
                if (formTmp.ShowDialog() == DialogResult.OK)
                {
                    SetWebUserInterface(userIntf);
                    grid_task.Refresh();
                }
            }
           

        }
        #endregion

        #region 数据源
        /// <summary>
        /// Adds a data source. The dialog fills dsNew in place, since its fields are checked after
        /// the dialog closes.
        /// </summary>
        private void sbtn_sys_new_Click(object sender, EventArgs e)
        {
            // 新建数据源用于打开编辑窗口
            WebDsDataEntity dsNew = new WebDsDataEntity();
            // 新建时先保证基础数据源到位
            if (!LoadWebDataSourceClassList(false))
                return;

            using (Sys.FormDataSource formTmp = new Sys.FormDataSource(DataActionEnum.Add, dsNew))
            {
                if (formTmp.ShowDialog() != DialogResult.OK)
                    return;
            }

            // 如果粗细数据源配置重复，则不加入列表
            // 作用1：去重，避免发送指令时无法区分发起方是使用哪个数据源请求的

            // 看看是否配置重复
            if (Intf.App.WebDataSourceList.data.Any(r => r.sys_id == dsNew.sys_id &&
                r.sys_host == dsNew.sys_host &&
                r.sys_port == dsNew.sys_port &&
                r.sys_user_no == dsNew.sys_user_no &&
                r.sys_user_pswd == dsNew.sys_user_pswd &&
                r.sys_db_name == dsNew.sys_db_name))
            {
                MessageBox.Show("已存在配置相同的数据源");
                return;
            }

            // 添加
            DataRow drNew = DataSourceTable.NewRow();
            CopyDataSourceToDataRow(dsNew, drNew);
            DataSourceTable.Rows.Add(drNew);
            Intf.App.WebDataSourceList.data.Add(dsNew);
        }
        #endregion



    }











}
