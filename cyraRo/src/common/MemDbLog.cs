/*
 * MemDbLog keeps log entries in a static in-memory DataTable with newest rows at the top, plus a
 * lazily made empty copy of its columns. Info maps a LogEntity onto one row and inserts it at
 * index 0, and RemoveRows trims rows from the bottom. Both tables are static, so every caller
 * shares the same rows.
 */
using cyraRo.Log;
using cyraRo.Res;
using System;
using System.Data;

namespace cyraRo.common
{
    public class MemDbLog : IDisposable
    {
        /// <summary>
        /// 作为预备表的静态对象
        /// </summary>
        private static DataTable dtTmpMemLog;

        /// <summary>
        /// 返回临时内存表的静态对象
        /// </summary>
        public static DataTable TmpMemLogTable
        {
            // Clone copies only the column layout, so the first read gives an empty table with the
            // same columns as MemLogTable.
            get => dtTmpMemLog ?? (dtTmpMemLog = MemLogTable.Clone());
            set => dtTmpMemLog = value;
        }

        /// <summary>
        /// 作为内存表的静态对象
        /// </summary>
        private static DataTable dtMemLog;

        /// <summary>
        /// 返回内存表的静态对象
        /// </summary>
        public static DataTable MemLogTable
        {
            get
            {
                // The sixteen string columns are created on the first read. Setting the property
                // to null rebuilds them on the next read.
                if (dtMemLog == null)
                {
                    dtMemLog = new DataTable();
                    dtMemLog.Columns.Add("log_time", typeof(string));
                    dtMemLog.Columns.Add("intf_id", typeof(string));
                    dtMemLog.Columns.Add("code_no", typeof(string));
                    dtMemLog.Columns.Add("code_desc", typeof(string));
                    dtMemLog.Columns.Add("from_sys_id", typeof(string));
                    dtMemLog.Columns.Add("from_sys_name", typeof(string));
                    dtMemLog.Columns.Add("from_form_id", typeof(string));
                    dtMemLog.Columns.Add("from_form_name", typeof(string));
                    dtMemLog.Columns.Add("from_sys_form_name", typeof(string));
                    dtMemLog.Columns.Add("to_sys_id", typeof(string));
                    dtMemLog.Columns.Add("to_sys_name", typeof(string));
                    dtMemLog.Columns.Add("to_form_id", typeof(string));
                    dtMemLog.Columns.Add("to_form_name", typeof(string));
                    dtMemLog.Columns.Add("to_sys_form_name", typeof(string));
                    dtMemLog.Columns.Add("msg", typeof(string));
                    dtMemLog.Columns.Add("log_type", typeof(string));
                }
                return dtMemLog;
            }
            set => dtMemLog = value;
        }


        /// <summary>
        /// 写内存表
        /// </summary>
        /// <param name="logEntity"></param>
        public static void Info(LogEntity logEntity)
        {
            // The StrRes names used below must name columns created in MemLogTable, or the row
            // assignment fails.
            var row = MemLogTable.NewRow();

            //用本机时间写入本机日志
            row["log_time"] = DateTime.Now.ToString(StrRes.s_time_format);

            row[StrRes.csf_intf_id] = logEntity.IntfId;
            row["code_no"] = logEntity.CodeNo;
            // The code_desc column is filled from the entry's logger name.
            row["code_desc"] = logEntity.LoggerName;
            row["from_sys_id"] = logEntity.FromSysId;
            row["from_sys_name"] = logEntity.FromSysName;
            row["from_form_id"] = logEntity.FromFormId;
            row["from_form_name"] = logEntity.FromFormName;
            row["from_sys_form_name"] = logEntity.FromSysFormName;

            row["to_sys_id"] = logEntity.ToSysId;
            row["to_sys_name"] = logEntity.ToSysName;
            row["to_form_id"] = logEntity.ToFormId;
            row["to_form_name"] = logEntity.ToFormName;
            row["to_sys_form_name"] = logEntity.ToSysFormName;

            row[StrRes.csf_msg] = logEntity.Msg;

            // Success is stored as "0", and every other log type as "1".
            if (logEntity.LogType == LogTypeEnum.Success) row[StrRes.csf_log_type] = "0";
            else row[StrRes.csf_log_type] = "1";

            //用最前插的方式便于界面显示
            MemLogTable.Rows.InsertAt(row, 0);
        }

        /// <summary>
        /// 删除指定的行数。新加的数据在上端，因此删除最后的行数
        /// </summary>
        /// <param name="iCount"></param>
        public static void RemoveRows(int iCount)
        {
            // Rows are removed from the end, which holds the oldest entries. iCount must not be
            // larger than the row count.
            for (int ii = 0; ii < iCount; ii++)
            {
                int last = MemLogTable.Rows.Count - 1;
                MemLogTable.Rows.RemoveAt(last);
            }
        }

        /// <summary>
        /// Disposes the shared static table, which every MemDbLog user sees.
        /// </summary>
        public void Dispose()
        {
            if (dtMemLog != null) dtMemLog.Dispose();
        }
    }
}
