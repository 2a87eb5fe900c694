/*
 * HeartBeatManager watches child processes, one per task id, and kills them when they time out or
 * use too much memory. Add registers a process, and TryKillOne checks one entry against its last
 * heartbeat time, read from t_heart_beat by process id. If there is no heartbeat, the entry's
 * creation time is used. TryAlwaysKillAllAsync repeats that check every second for all entries,
 * and ForceKillAllAsync kills them without checks until the list is empty. Every kill, and every
 * process found already exited, removes its entry from the list.
 */
using cyraRo.Res;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace cyraRo.common
{
    public class HeartBeatEntity
    {
        public string TaskId;
        public Process TaskProcess;
        public DateTime CreateTime;
        /// <summary>
        /// Measured in megabytes, against the working set divided down to MB.
        /// </summary>
        public long MaxMemory = 200;
        /// <summary>
        /// Measured in seconds since the last heartbeat or since CreateTime.
        /// </summary>
        public int TimeOut = 60;
    }

    public class HeartBeatManager : IDisposable
    {
        private readonly DB.SQLiteHelper dbConfig;

        public HeartBeatManager()
        {
            dbConfig = AppShare.Instance.DbCfg;
        }

        /// <summary>
        /// Holds one entry per task id; Add refuses a second entry for the same id.
        /// </summary>
        private List<HeartBeatEntity> HeartBeatList = new List<HeartBeatEntity>();

        /// <summary>
        /// Returns null and leaves the existing entry in place when the task id is already
        /// registered. A maxMemory of 0 becomes 200 MB, while timeOut is taken as given.
        /// </summary>
        public HeartBeatEntity Add(string taskId, Process taskProcess, long maxMemory, int timeOut)
        {
            //判断是否已经存在对象了            
            if (HeartBeatList.Any(r => r.TaskId == taskId)) return null;

            var heartBeatEntity = new HeartBeatEntity()
            {
                TaskId = taskId,
                TaskProcess = taskProcess,
                CreateTime = DateTime.Now,
                MaxMemory = maxMemory == 0 ? 200 : maxMemory,
                TimeOut = timeOut
            };

            HeartBeatList.Add(heartBeatEntity);
            return heartBeatEntity;
        }

        public void Remove(HeartBeatEntity heartBeatEntity)
        {
            HeartBeatList.Remove(heartBeatEntity);
        }

        public async void TryAlwaysKillAllAsync()
        {
            // The loop never ends; it checks every entry once per second.
            await Task.Factory.StartNew(async () =>
            {
                while (true)
                {
                    // The loop goes backwards because TryKillOne may remove the current entry, and
                    // removing from the end does not shift the indices still to be visited.
                    for (int ii = HeartBeatList.Count - 1; ii >= 0; ii--)
                    {
                        var heartBeatEntity = HeartBeatList[ii];
                        TryKillOne(heartBeatEntity.TaskId);
                    }

                    await Task.Delay(TimeSpan.FromSeconds(1));
                }
            });
        }

        public async void ForceKillAllAsync()
        {
            await Task.Factory.StartNew(async () =>
            {
                // Each forced TryKillOne removes the entry it handles, whether exited or killed,
                // so the list shrinks until the loop ends.
                while (HeartBeatList.Any())
                {
                    var heartBeatEntity = HeartBeatList.FirstOrDefault();
                    if(heartBeatEntity != null) TryKillOne(heartBeatEntity.TaskId, true);
                }

                await Task.Delay(TimeSpan.FromSeconds(1));
            });
        }

        public void TryKillOne(string taskId, bool bForce = false)
        {
            var heartBeatEntity = HeartBeatList.FirstOrDefault(r => r.TaskId == taskId);
            if (heartBeatEntity == null) return;

            var taskProcess = heartBeatEntity.TaskProcess;
            // A process that has ended on its own can be neither measured nor killed; it is only
            // dropped from the list.
            if (taskProcess.HasExited)
            {
                Remove(heartBeatEntity);
                return;
            }
            if (bForce)
            {
                taskProcess.Kill();
                Remove(heartBeatEntity);
                return;
            }

            var updTime = GetUpdateTime(heartBeatEntity.TaskProcess.Id);
            var startTime = heartBeatEntity.CreateTime;
            var nowTime = DateTime.Now;

            // The stored text is parsed with Convert.ToDateTime, so it must be in a format that
            // parser accepts.
            if (!string.IsNullOrEmpty(updTime))
                startTime = Convert.ToDateTime(updTime);

            TimeSpan span = nowTime.Subtract(startTime);

            // Integer division truncates the result. 524288000 bytes gives 500 MB, which is over a
            // 200 MB limit, while 200.9 MB becomes 200, which is not over it.
            var memoryMb = (taskProcess.WorkingSet64 / 1024) / 1024;

            //超时
            // A process is killed when its heartbeat is older than TimeOut seconds or its working
            // set is above MaxMemory.
            if (!(span.TotalSeconds > heartBeatEntity.TimeOut) && !(memoryMb > heartBeatEntity.MaxMemory)) return;
            taskProcess.Kill();
            Remove(heartBeatEntity);
        }

        /// <summary>
        /// 获取修改时间
        /// </summary>
        /// <param name="processId"></param>
        /// <returns></returns>
        private string GetUpdateTime(int processId)
        {
            // The query uses the same connection as the shared config helper. It returns the first
            // row's upd_time, or an empty string when no row matches.
            var cmdText = $"select * from t_heart_beat where process_id='{processId}'";
            string updTime = string.Empty;
            using (SQLiteCommand commandSelect = new SQLiteCommand(cmdText, dbConfig.sqliteConnection))
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(commandSelect))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds, StrRes.cst_heart_beat);
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count == 0) return string.Empty;
                    DataRow dr = dt.Rows[0];
                    updTime = dr[StrRes.csf_upd_time].ToString();
                    return updTime;
                }
        }

        /// <summary>
        /// Disposes the helper taken from AppShare.Instance.DbCfg in the constructor, which is the
        /// same object AppShare returns to other callers.
        /// </summary>
        public void Dispose()
        {
            dbConfig?.Dispose();
        }
    }
}
