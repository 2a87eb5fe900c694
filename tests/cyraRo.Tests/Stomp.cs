/*
 * Sends one STOMP text frame to the broker on the local port 61613: CONNECT, then SEND, then
 * DISCONNECT asking for a receipt, over one TCP connection.
 */
using System.Net.Sockets;
using System.Text;

namespace cyraRo.Tests
{
    /// <summary>Sends one text message to the ActiveMQ broker over STOMP, as the cloud does.</summary>
    public static class Stomp
    {
        public static void Send(string destination, string text)
        {
            using (var client = new TcpClient("127.0.0.1", 61613))
            {
                NetworkStream stream = client.GetStream();
                Write(stream, "CONNECT\naccept-version:1.2\nhost:localhost\n\n");
                // Waits for the broker's answer to CONNECT before sending; the reply is thrown
                // away.
                stream.Read(new byte[1024], 0, 1024);
                Write(stream, "SEND\ndestination:" + destination + "\ncontent-type:text/plain\n\n" + text);
                Write(stream, "DISCONNECT\nreceipt:1\n\n");
                stream.Read(new byte[1024], 0, 1024);
            }
        }

        private static void Write(NetworkStream stream, string frame)
        {
            // STOMP ends each frame with a NUL byte.
            byte[] bytes = Encoding.UTF8.GetBytes(frame + "\0");
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
