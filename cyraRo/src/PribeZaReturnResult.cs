/*
 * Holds a result as three string fields: code, msg and data.
 */
namespace cyraRo
{
    public class PribeZaReturnResult
    {
        public string code;
        public string msg;
        public string data;
    }

}
