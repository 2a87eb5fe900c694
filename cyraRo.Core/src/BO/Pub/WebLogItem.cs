/*
 * Carries one log record as public fields: user, time, host, MAC and IP addresses, message, token,
 * row count, data size and codes.
 */
namespace cyraRo.BO.Pub
{
    public class WebLogItem
    {
        public string log_user_name;
        public string log_time;
        public string log_host;
        public string log_mac;
        public string log_ipv4;
        public string log_ipv6;
        public string log_msg;
        public string access_token;
        public int rows_count;
        public long data_size;
        public string run_code;
        public string jk_id;
    }
}
