using Newtonsoft.Json;

namespace cyraRo.BO.Web
{
    /// <summary>
    /// 系统：厂商、系统名称、版本、分类和数据源类型；me 为 1 时是用户自己的系统
    /// </summary>
    public class WebSystemDataEntity
    {
        public string _id { get; set; }
        public string changshang { get; set; }
        public string xtmc { get; set; }
        public string bb { get; set; }
        public string bz { get; set; }
        public string sys_full_name { get; set; }
        /// <summary>
        /// Starts as an empty array, so an unfilled entity has no null here.
        /// </summary>
        public string[] sys_class { get; set; } = new string[0];
        public string ds_class { get; set; }
        public int me { get; set; }
        public string me_desc { get; set; }

        [JsonIgnore]
        public string ReturnJson { get; set; }

        public void CopyFrom(WebSystemDataEntity other)
        {
            // Copies through JSON: Replace makes sys_class take the place of the current array,
            // and ReturnJson, being ignored, is not copied.
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(other), this, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
        }
    }
}
