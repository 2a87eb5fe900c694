using System.Collections.Generic;
using cyraRo.BO.Pub;
using Newtonsoft.Json;

namespace cyraRo.BO.Web
{
    /// <summary>
    /// 表单：一个系统里读取（读取SQL）或写入（写入表、存储过程）的一张表，或一个插件（dllming "Dll/Type"）
    /// </summary>
    public class WebFormDataEntity
    {
        public string _id { get; set; }
        public string xt_id { get; set; }
        public string bdmc { get; set; }
        public string fenlei { get; set; }
        public string beizhu { get; set; }
        public string duqusql { get; set; }
        public string xietable { get; set; }
        public string xieccgc { get; set; }
        public string xieruziduan { get; set; }
        public string pk_field { get; set; }
        public string update_field { get; set; }
        public string bszd { get; set; }
        public string dllming { get; set; }
        public string wb_bd_id { get; set; }
        public int me { get; set; }
        public List<FieldEntity> zds { get; set; }

        /// <summary>Set for a run: the read window, the task's condition and the cloud target flag.</summary>
        public string last_upd_time { get; set; }
        public string pk_ids { get; set; }
        public string where { get; set; }
        public bool is_alletra { get; set; }

        [JsonIgnore]
        public string ReturnJson { get; set; }

        [JsonIgnore]
        public string FormId => _id;

        [JsonIgnore]
        public string FormName => bdmc;

        [JsonIgnore]
        public string FullFormName => string.IsNullOrEmpty(fenlei) ? bdmc : fenlei + "-" + bdmc;

        /// <summary>A form without a plug-in is read and written with SQL.</summary>
        [JsonIgnore]
        public bool IsSqlForm => string.IsNullOrEmpty(dllming);

        /// <summary>The same list as zds.</summary>
        [JsonIgnore]
        public List<FieldEntity> FieldList
        {
            get => zds ?? (zds = new List<FieldEntity>());
            set => zds = value;
        }
    }
}
