namespace cyraRo.BO.Web
{
    /// <summary>
    /// 厂商
    /// </summary>
    public class WebCorpDataEntity
    {
        /// <summary>
        /// The property names are the JSON keys a serializer writes and reads by default.
        /// </summary>
        public string _id { get; set; }
        public string csmc { get; set; }
    }
}
