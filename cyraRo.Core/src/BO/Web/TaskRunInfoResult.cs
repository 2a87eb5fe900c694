/*
 * Holds a web response about task run statistics: a code, message, raw JSON text and a data object
 * of counts and sizes. Both totals are computed on each read rather than stored, so they always
 * equal ok plus err.
 */
namespace cyraRo.BO.Web
{
    public class TaskRunInfoResult
    {
        public TaskRunInfoResultData data { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// 返回结果信息
        /// </summary>
        public string ReturnText
        {
            // Built on each read from code and msg, e.g. code 0 and msg ok give the prefix
            // followed by 0-ok.
            get
            {
                return "返回信息:" + code + "-" + msg;
            }
        }
        /// <summary>
        /// 返回的JSON
        /// </summary>
        public string ReturnJson { get; set; }
        public TaskRunInfoResult()
        {

        }
    }
    public class TaskRunInfoResultData
    {
        public string _id { get; set; }
        public string yh_id { get; set; }
        public string jk_id { get; set; }
        public long rows_count_ok { get; set; }
        public long rows_count_err { get; set; }
        public string active_date { get; set; }
        public long active_days { get; set; }
        public long run_count_ok { get; set; }
        public long run_count_err { get; set; }
        /// <summary>
        /// E.g. 7 ok runs and 2 failed runs give 9.
        /// </summary>
        public long run_count_total
        {
            get
            {
                return this.run_count_ok + this.run_count_err;
            }
        }
        public long data_size_ok { get; set; }
        public long data_size_err { get; set; }
        public long data_size_total
        {
            get
            {
                return this.data_size_ok + this.data_size_err;
            }
        }
        public TaskRunInfoResultData()
        {
        }
    }

}
