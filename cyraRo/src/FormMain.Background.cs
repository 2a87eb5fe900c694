/*
 * Runs two endless background loops on the form. The first checks for updates at start and then
 * every two hours. The second runs every five seconds. It first drains queued text-log entries
 * into AppLog. Then, only while the log tab is selected, it moves queued memory-log entries into
 * MemDbLog's table and keeps that table near 1000 rows.
 */
using System;
using System.Threading.Tasks;

using cyraRo.UI;
using cyraRo.Log;
using cyraRo.common;

namespace cyraRo
{
    public partial class FormMain : FormBase
    {
        /// <summary>
        /// The first check runs at once, before any delay; 7200 seconds is two hours between later
        /// checks.
        /// </summary>
        async Task checkUpdateAsync()
        {
            var upgradeMgr = new UpgradeMgr();

            for (; ; )
            {
                upgradeMgr.AutoCheckUpdate();

                await Task.Delay(TimeSpan.FromSeconds(7200));
            }
        }

        /// <summary>
        /// Despite its event-handler signature, this never returns. Each pass waits five seconds,
        /// so logging is batched rather than immediate.
        /// </summary>
        async Task UpDateLog(object sender, EventArgs e)
        {
            for (;;)
            {
                // Text logs are drained on every pass whatever tab is shown. Null entries are
                // skipped.
                while (AppInst.HasTxtLog)
                {
                    LogEntity logEntity = AppInst.GetTxtLog();

                    if (logEntity != null)
                    {
                        AppLog.Info(logEntity);
                    }
                }                

                // While another tab is selected, memory-log entries are not read or cleared here,
                // so they stay queued until the log tab is shown.
                if (tab_main.SelectedTab == page_log)
                {
                    int memLogMaxRowsCount = 1000;
                    int memLogCount = AppInst.MemLogCount;
                    int memDtCount = MemDbLog.MemLogTable.Rows.Count;
                    int allRowsCount = memLogCount + memDtCount;

                    // More than 1000 queued entries: the table is emptied and refilled with at
                    // most 1000 of them. For example, 1500 queued gives 1000 rows, and the
                    // remaining 500 are left to ClearMemLog below.
                    if (memLogCount > memLogMaxRowsCount)
                    {

                        MemDbLog.MemLogTable.Clear();

                        int j = 0;
                        // j counts only non-null entries, so null entries do not use up the
                        // 1000-row budget.
                        while (AppInst.HasMemLog && j < memLogMaxRowsCount)
                        {
                            LogEntity logEntity = AppInst.GetMemDbLog();
                            if (logEntity != null)
                            {
                                MemDbLog.Info(logEntity);
                                j++;
                            }
                        }
                    }
                    else if (allRowsCount > memLogMaxRowsCount)
                    {
                        int rowsToRemove = allRowsCount - memLogMaxRowsCount;
                        MemDbLog.RemoveRows(rowsToRemove);

                        while (AppInst.HasMemLog)
                        {
                            LogEntity logEntity = AppInst.GetMemDbLog();
                            if (logEntity != null)
                            {
                                MemDbLog.Info(logEntity);
                            }
                        }
                    }
                    else
                    {
                        while (AppInst.HasMemLog)
                        {
                            LogEntity logEntity = AppInst.GetMemDbLog();
                            if (logEntity != null)
                            {
                                MemDbLog.Info(logEntity);
                            }
                        }
                    }

                    // Runs after every branch, including the capped one that may have stopped
                    // before the queue was empty.
                    AppInst.ClearMemLog();
                }

                await Task.Delay(TimeSpan.FromSeconds(5));
            }

        }        
    }
}
