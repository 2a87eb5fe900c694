/*
 * Plain holder for a reply's code, message and untyped data.
 */
namespace cyraRo.Intf.Web
{
    public class JJResult
    {
        public string code { get; set; }
        public string msg { get; set; }

        public object data { get; set; }
    }
}
