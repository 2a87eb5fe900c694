using System;
using System.Data;
using cyraRo.BO.Pub;
using cyraRo.Intf;
using cyraRo.Res;
using Newtonsoft.Json;

namespace cyraRo.BO.Web
{
    /// <summary>
    /// 接口：从一个数据源的表单读取，写入另一个数据源的表单，按间隔运行。云端字段之外还带着本地的
    /// 运行状态（倒计时、次数、结果），这些状态会写进它在任务表格里的行。
    /// </summary>
    public class WebTaskDataEntity
    {
        /// <summary>
        /// Replace makes the copied arrays (hlxq, field_map) take the place of the current ones
        /// instead of being added to them.
        /// </summary>
        private static readonly JsonSerializerSettings copySettings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

        /// <summary>
        /// The run state lives in private fields behind ignored properties, so CopyFrom neither
        /// writes nor reads it.
        /// </summary>
        private RunTaskTypeEnum runTaskType = RunTaskTypeEnum.NoRun;
        private long secondLeft;
        private int runTimes;
        private string runResultDesc;

        public string _id { get; set; }
        public string c_ds_id { get; set; }
        public string c_xt_id { get; set; }
        public string c_bd_id { get; set; }
        public string x_ds_id { get; set; }
        public string x_xt_id { get; set; }
        public string x_bd_id { get; set; }
        public string cxtmc { get; set; }
        public string cbdmc { get; set; }
        public string xxtmc { get; set; }
        public string xbdmc { get; set; }

        /// <summary>运行间隔，单位见 sjfl（s、m、h）</summary>
        public string yxjg { get; set; }
        public string sjfl { get; set; }
        /// <summary>忽略的星期</summary>
        public int[] hlxq { get; set; } = new int[0];
        public string tj { get; set; }
        public FieldMapEntity[] field_map { get; set; }
        public string task_time_out { get; set; }
        public string max_mem { get; set; }
        public int per_read { get; set; }
        public int per_save { get; set; }
        public string is_save_result { get; set; }
        public string log_ds_id { get; set; }

        /// <summary>到期时间、状态名称、状态代码</summary>
        public string dqsj { get; set; }
        public string zt { get; set; }
        public string ztcode { get; set; }
        public string url { get; set; }

        [JsonIgnore]
        public string TaskId => _id;

        /// <summary>The same value as sjfl, under the name the edit dialog binds.</summary>
        [JsonIgnore]
        public string time_unit { get => sjfl; set => sjfl = value; }

        /// <summary>The same value as dqsj, under the name the edit dialog binds.</summary>
        [JsonIgnore]
        public string out_date { get => dqsj; set => dqsj = value; }

        [JsonIgnore]
        public string FromFullname => cxtmc + "-" + cbdmc;

        [JsonIgnore]
        public string ToFullname => xxtmc + "-" + xbdmc;

        [JsonIgnore]
        public string FromToDesc => "从 " + FromFullname + " 到 " + ToFullname;

        /// <summary>Bought: in force, whether enabled or not.</summary>
        [JsonIgnore]
        public bool IsValidZtCode => ztcode == StrRes.csf_ztcode_normal || ztcode == StrRes.csf_ztcode_notenabled;

        [JsonIgnore]
        public bool IsEnabled => ztcode == StrRes.csf_ztcode_normal;

        /// <summary>Bought and not yet past its expiry time.</summary>
        [JsonIgnore]
        public bool CanRun => IsValidZtCode && DateTime.TryParse(dqsj, out DateTime outDate) && outDate > DateTime.Now;

        /// <summary>The run interval in seconds.</summary>
        [JsonIgnore]
        public long TotalSecond
        {
            get
            {
                // An unparsable yxjg counts as 0, and any unit other than "h" or "m" as seconds:
                // yxjg "2" with "h" gives 7200.
                long.TryParse(yxjg, out long interval);
                switch (sjfl)
                {
                    case "h": return interval * 3600;
                    case "m": return interval * 60;
                    default: return interval;
                }
            }
        }

        [JsonIgnore]
        public DataRow TaskDataRow { get; set; }

        [JsonIgnore]
        public DateTime start_time { get; set; } = DateTime.MinValue;

        public event EventHandler<WebUserInterfaceEventArgs> OnRunTaskTypeChange;

        /// <summary>A change is shown in the task's row and announced to OnRunTaskTypeChange.</summary>
        [JsonIgnore]
        public RunTaskTypeEnum RunTaskType
        {
            get => runTaskType;
            set
            {
                // An unchanged value returns early: no row write and no event.
                if (runTaskType == value) return;
                runTaskType = value;
                // The row is written before the event, so handlers see it already updated.
                SetRowValue("RunningDesc", EnumHelper.GetDataActionDesc(value));
                OnRunTaskTypeChange?.Invoke(this, new WebUserInterfaceEventArgs(value));
            }
        }

        [JsonIgnore]
        public long SecondLeft
        {
            get => secondLeft;
            set
            {
                secondLeft = value;
                // The row shows the h:mm:ss form, e.g. 3725 becomes "01:02:05"; every set writes
                // it, even an unchanged value.
                SetRowValue("SecondLeftDesc", TimeSpan.FromSeconds(value).ToString());
            }
        }

        [JsonIgnore]
        public int RunTimes
        {
            get => runTimes;
            set
            {
                runTimes = value;
                SetRowValue("RunTimes", value);
            }
        }

        [JsonIgnore]
        public string RunResultDesc
        {
            get => runResultDesc;
            set
            {
                runResultDesc = value;
                SetRowValue("RunResultDesc", value);
            }
        }

        private void SetRowValue(string column, object value)
        {
            // Nothing is written when the entity has no row, its row is detached, or the table
            // lacks the column.
            if (TaskDataRow != null && TaskDataRow.RowState != DataRowState.Detached && TaskDataRow.Table.Columns.Contains(column))
                TaskDataRow[column] = value;
        }

        /// <summary>
        /// Takes the cloud fields of another copy of the interface; the run state stays as it is.
        /// </summary>
        public void CopyFrom(WebTaskDataEntity other)
        {
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(other), this, copySettings);
        }

        /// <summary>
        /// Clears the figures of the previous runs before a new round of runs starts.
        /// </summary>
        public void Reset()
        {
            // The setters write to the row as well; RunTaskType is left as it is.
            RunTimes = 0;
            SecondLeft = 0;
            RunResultDesc = string.Empty;
        }
    }
}
