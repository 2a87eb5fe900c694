/*
 * HisEntity holds one record's history state as strings plus a SqlAction, and LocalHisData
 * collects such records with a last update time and a same-time flag. The HisEntity constructor
 * sets is_logged to StrRes.s_error and sql_action to None, formats crt_time from the current time,
 * and formats upd_time from DateTime.MinValue with the same pattern. LocalHisData starts with an
 * empty list, last_upd_time at DateTime.MinValue, which is earlier than any real time, and
 * is_same_time at StrRes.s_error.
 */
using System;
using System.Collections.Generic;
using cyraRo.Res;

namespace cyraRo.BO.Local
{
    public enum SqlAction
    { None, Add, Update, Delete }

    public class HisEntity
    {
        public string pk_id { set; get; }

        public string is_successed { set; get; }

        public string remark { set; get; }

        public string crt_time { set; get; }

        public string upd_time { set; get; }

        public string is_logged { set; get; }

        public SqlAction sql_action { set; get; }

        public string return_id { set; get; }

        public HisEntity()
        {
            this.is_logged = StrRes.s_error;
            this.crt_time = DateTime.Now.ToString(StrRes.s_time_format);
            this.upd_time = DateTime.MinValue.ToString(StrRes.s_time_format);
            this.sql_action = SqlAction.None;
        }
    }

    public class LocalHisData
    {
        public List<HisEntity> listHisData { set; get; }

        public DateTime last_upd_time { set; get; }

        public string is_same_time { set; get; }

        public LocalHisData()
        {
            this.listHisData = new List<HisEntity>();
            this.last_upd_time = DateTime.MinValue;
            this.is_same_time = StrRes.s_error;
        }
    }
}
