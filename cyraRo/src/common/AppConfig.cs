/*
 * Holds a network IP and port as strings, with the port starting at a default from the string
 * resources.
 */
namespace cyraRo.common
{
    public class AppConfig
    {
        /// <summary>
        /// 网络端口
        /// </summary>
        public string net_port { get; set; }

        /// <summary>
        /// 网络ip
        /// </summary>
        public string net_ip { get; set; }

        public AppConfig()
        {
            net_port = Res.StrRes.s_net_port;
        }
    }
}
