using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace cyraRo.BO.Pub
{
    /// <summary>
    /// 用于存储获取的数据及相关信息
    /// </summary>
    public class TranReadEntity : ICloneable
    {
        /// <summary>
        /// New instances start unsynced, with no delete before save and an empty ExtraData list, so
        /// callers can add to ExtraData without a null check.
        /// </summary>
        public TranReadEntity()
        {
            IsSynced = false;
            DeleteBeforeSave = false;
            ExtraData = new List<string>();
        }

        public TranReadEntity(string code, string msg, object objData)
        {
            IsSynced = false;
            DeleteBeforeSave = false;
            ExtraData = new List<string>();
            this.Code = code;
            this.Message = msg;
            Count = 0;
            // Only code "0" carries data; any other code leaves ResultTable and JsonData null and
            // Count at 0.
            if (code != Res.StrRes.s_ok) return;
            // objData must be a DataTable when code is "0", otherwise the cast throws
            // InvalidCastException.
            this.ResultTable = ((DataTable) objData);
            Count = ResultTable.Rows.Count;
            // JsonData is a snapshot taken here; later edits to ResultTable do not update it.
            JsonData = JsonConvert.SerializeObject(ResultTable);
        }

        public object Clone()
        {
            // Shallow copy first, then ResultTable and ExtraData are replaced by copies (the table
            // with its rows) so the clone does not share them with the original.
            TranReadEntity clone = (TranReadEntity) this.MemberwiseClone();
            DataTable dtResult = null;
            if (ResultTable != null)
                dtResult = ResultTable.Copy();

            clone.ResultTable = dtResult;
            // A fresh list keeps additions on the clone from showing up in the original.
            clone.ExtraData=new List<string>();
            foreach (string str in ExtraData)
            {
                clone.ExtraData.Add(str);
            }
            return clone;
        }

        /// <summary>
        /// 0是正常 其他异常
        /// </summary>
        public string Code;

        /// <summary>
        /// 错误说明 正常时为ok
        /// </summary>
        public string Message;

        /// <summary>
        /// 获取的总记录数
        /// </summary>
        public int Count;

        /// <summary>
        /// 获取的JSON数据
        /// </summary>
        public string JsonData;


        /// <summary>
        /// 获取的表格数据
        /// </summary>
        public DataTable ResultTable;

        public bool IsSynced;
        public bool DeleteBeforeSave;
        public List<string> ExtraData;
        /// <summary>
        /// 获取数据时可能产生的异常
        /// </summary>
        public Exception Exception;

    }
}
