using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using cyraRo.BO.Web;
using cyraRo.Res;

namespace cyraRo.DB
{
    /// <summary>
    /// SQL pieces the database helpers share when they save.
    /// </summary>
    public static class AxDB
    {
        /// <summary>
        /// A query on the form's target table that returns its columns and no rows.
        /// </summary>
        public static string GetSaveSql(WebFormDataEntity formEntity)
        {
            return "select * from " + formEntity.xietable + " where 1=0";
        }

        /// <summary>
        /// The source columns that the target table also has.
        /// </summary>
        public static List<string> GetFieldMap(DataTable source, DataTable target)
        {
            List<string> fields = new List<string>();
            foreach (DataColumn dc in source.Columns)
                if (target.Columns.Contains(dc.ColumnName))
                    fields.Add(dc.ColumnName);
            return fields;
        }

        /// <summary>
        /// Runs the form's stored procedure after a save, on the save's command.
        /// </summary>
        public static void ExecProc(DbCommand cmd, DBTypeEnum dbType, string procName)
        {
            switch (dbType)
            {
                case DBTypeEnum.MS_Sql_Server:
                    cmd.CommandText = "exec " + procName;
                    break;
                case DBTypeEnum.Oracle:
                    cmd.CommandText = "begin " + procName + "; end;";
                    break;
                default:
                    cmd.CommandText = "call " + procName + "()";
                    break;
            }
            cmd.ExecuteNonQuery();
        }
    }
}
