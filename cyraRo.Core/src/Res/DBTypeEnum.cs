/*
 * Unknown is set to 0, so a default-initialized value means no known type; the rest number upward
 * from 1 in declaration order, so inserting a member shifts every later value.
 */
namespace cyraRo.Res
{
    /// <summary>
    /// 数据源类型枚举
    /// </summary>
    public enum DBTypeEnum
    {
        Unknown = 0,
        Access,
        Amazon_Redshift,
        Apache_Cassandra,
        Apache_Derby,
        Apache_Drill,
        Apache_Hive,
        Apache_Ignite,
        Apache_Phoenix,
        Azure_Sql_Database,
        ClickHouse,
        Exasol,
        H2,
        HSQLDB,
        IBM_DB2_LUW,
        MariaDB,
        MS_Sql_Server,
        MySQL,
        ODBC,
        Oracle,
        PostgreSQL,
        RESTful_API,
        Sqlite,
        Sybase_ASE,
        Web_Service,
        eR2KingDee
    }
}
