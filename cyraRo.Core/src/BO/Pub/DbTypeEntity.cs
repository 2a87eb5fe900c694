/*
 * Maps database types between a string code, a display name and a DBTypeEnum value through one
 * static list. Name lookups ignore case and fall back to DBTypeEnum.Unknown, and IsSqlDbServer
 * builds on them. Code lookups are exact and fall back to an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using cyraRo.Res;

namespace cyraRo.BO.Pub
{
    /// <summary>
    /// 数据库类型实体
    /// </summary>
    public class DbTypeItem
    {
        /// <summary>
        /// 数据库类型代码
        /// </summary>
        public string DbTypeNo { get; set; }

        /// <summary>
        /// 数据库类型名称
        /// </summary>
        public string DbTypeName { get; set; }

        /// <summary>
        /// 对应的数据库类型
        /// </summary>
        public DBTypeEnum DbType { get; set; }
    }

    /// <summary>
    /// 数据类型集合
    /// </summary>
    public static class DbTypeMgr
    {
        /// <summary>
        /// Codes are unique and skip 0018 and 0022. The list is public and mutable, and lookups
        /// take the first match.
        /// </summary>
        static public List<DbTypeItem> DbTypeItemList = new List<DbTypeItem>() {
            new DbTypeItem(){ DbTypeNo="0016", DbTypeName = "Microsoft Sql Server",DbType = DBTypeEnum.MS_Sql_Server},
            new DbTypeItem(){DbTypeNo="0017", DbTypeName = "MySQL",DbType = DBTypeEnum.MySQL},
            new DbTypeItem(){DbTypeNo="0019", DbTypeName = "Oracle",DbType = DBTypeEnum.Oracle},
            new DbTypeItem(){DbTypeNo="0020", DbTypeName = "PostgreSQL",DbType = DBTypeEnum.PostgreSQL },
            new DbTypeItem(){DbTypeNo="0021", DbTypeName = "Sqlite",DbType = DBTypeEnum.Sqlite},
            new DbTypeItem(){ DbTypeNo="0023", DbTypeName = "Web Service",DbType = DBTypeEnum.Web_Service},
            new DbTypeItem(){DbTypeNo="0024", DbTypeName = "RESTful API", DbType = DBTypeEnum.RESTful_API}
        };

        /// <summary>
        /// Only SQL Server, Oracle and PostgreSQL count here. MySQL, Sqlite and the two service
        /// types do not.
        /// </summary>
        static public DBTypeEnum[] SqlDbServerType = new DBTypeEnum[] { DBTypeEnum.MS_Sql_Server, DBTypeEnum.Oracle, DBTypeEnum.PostgreSQL };

        static public bool IsSqlDbServer(string dsClass)
        {
            // The argument is treated as a display name. For example, "oracle" gives Oracle and so
            // true, while an unmatched name gives Unknown and so false.
            DBTypeEnum dbType = GetDbType(dsClass);
            return SqlDbServerType.Contains(dbType);
        }

        /// <summary>
        /// 取得数据类型
        /// </summary>
        static public DbTypeItem GetDbTypeItemByName(string dbTypeName)
        {
            // Both sides are lowercased, so "MYSQL" matches "MySQL". No match yields null, and a
            // null name throws.
            DbTypeItem result = DbTypeItemList.FirstOrDefault(r => r.DbTypeName.ToLower() == dbTypeName.ToLower());
            return result;
        }

        static public DBTypeEnum GetDbType (string dbTypeName)
        {
            DbTypeItem dbTypeItem = GetDbTypeItemByName(dbTypeName);
            if (dbTypeItem != null)
                return dbTypeItem.DbType;
            else
                return DBTypeEnum.Unknown;
        }

        static public string GetDbTypeNameByNo(string dbTypeNo)
        {
            // The comparison is exact, so "0019" returns "Oracle" but "19" returns an empty
            // string.
            DbTypeItem result = DbTypeItemList.FirstOrDefault(r => r.DbTypeNo == dbTypeNo);
            if (result == null)
                return string.Empty;
            else
                return result.DbTypeName;
        }
    }
}
