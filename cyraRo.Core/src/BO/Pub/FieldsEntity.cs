namespace cyraRo.BO.Pub
{
    /// <summary>
    /// One field of a source or target, with field_seq giving its position.
    /// </summary>
    public class FieldEntity
    {
        /// <summary>
        /// 字段序号 
        /// </summary>
        public int field_seq { get; set; }

        /// <summary>
        /// 字段名称
        /// </summary>
        public string field_name { get; set; }


        /// <summary>
        /// 字段描述
        /// </summary>
        public string field_desc { get; set; }
    }

    /// <summary>
    /// One source-to-target field pairing. is_enabled is held as a string, not a bool.
    /// </summary>
    public class FieldMapEntity
    {
        /// <summary>
        /// 是否启动
        /// </summary>
        public string is_enabled { get; set; }


        /// <summary>
        /// 源字段名称
        /// </summary>
        public string from_field_name { get; set; }

        /// <summary>
        /// 目标字段名称
        /// </summary>
        public string to_field_name { get; set; }
    }
}
