/*
 * Holds the parameters for a bill query request. Each property is written to JSON under the name
 * in its JsonProperty attribute, which matches the property name. The constructor sets every
 * string to empty so none is sent as null, while TopRowCount, StartRow and Limit stay at their
 * default of 0.
 */
using Newtonsoft.Json;

namespace Kingdee.AlleTra.BO.pub
{
    /// <summary>
    /// 单据查询参数设置类
    /// </summary>
    public class BillQueryEntity
    {
        public BillQueryEntity()
        {
            // Strings start empty rather than null, so a caller that sets only FormId and
            // FieldKeys still sends blank filter and sort values, which the property notes allow.
            this.FilterString = string.Empty;
            this.OrderString = string.Empty;
            this.FormId = string.Empty;
            this.FieldKeys = string.Empty;
        }

        /// <summary>
        /// 单据FormId
        /// </summary>
        [JsonProperty("FormId")]
        public string FormId { get; set; }

        /// <summary>
        /// 要返回的字段Key，查询多个字段时逗号分隔，如："FItemID,Fname,FNumber,FPrice"，
        /// 如果使用样式（schemeId）或样式可用字段（getSchemeFields）,可空或""
        /// </summary>
        [JsonProperty("FieldKeys")]
        public string FieldKeys { get; set; }

        /// <summary>
        /// 过滤条件，可空或""
        /// </summary>
        [JsonProperty("FilterString")]
        public string FilterString { get; set; }

        /// <summary>
        /// 排序条件，EG：FName desc,FPrice asc，可空或""
        /// </summary>
        [JsonProperty("OrderString")]
        public string OrderString { get; set; }

        /// <summary>
        /// 返回的最大条数
        /// </summary>
        [JsonProperty("TopRowCount")]
        public int TopRowCount { get; set; }

        /// <summary>
        /// 起始行，从0开始
        /// </summary>
        [JsonProperty("StartRow")]
        public int StartRow { get; set; }

        /// <summary>
        /// 返回条数
        /// </summary>
        [JsonProperty("Limit")]
        public int Limit { get; set; }
    }
}
