// Replacement for the Apache.NMS ActiveMQ client, written for this project (the package is not
// served here). Only the types and members that FormMain's MqttTopicListenAsync/MqttQueueListenAsync
// use; the work is done over STOMP 1.2 by StompConnection (Stomp.cs).
namespace Apache.NMS
{
    public enum AcknowledgementMode { AutoAcknowledge }

    public interface IDestination { }

    public interface IMessage { }

    public interface ITextMessage : IMessage
    {
        string Text { get; }
    }

    public interface IMessageConsumer
    {
        /// <summary>Blocks until a message arrives. Returns null once the connection was closed by Close();
        /// throws System.IO.IOException when the broker ends the connection or answers with an ERROR frame.</summary>
        IMessage Receive();
    }

    public interface ISession
    {
        IDestination GetTopic(string name);
        IDestination GetQueue(string name);
        IMessageConsumer CreateConsumer(IDestination destination);
    }

    public interface IConnection
    {
        void Start();
        void Close();
        ISession CreateSession(AcknowledgementMode acknowledgementMode);
    }

    /// <summary>Takes a broker URI such as "stomp:tcp://127.0.0.1:61613?transport.useLogging=true";
    /// only host and port are used.</summary>
    public class NMSConnectionFactory
    {
        private readonly string host;
        private readonly int port;

        public NMSConnectionFactory(string brokerUri)
        {
            string s = brokerUri.Trim();
            if (s.StartsWith("stomp:", System.StringComparison.OrdinalIgnoreCase) && !s.StartsWith("stomp://", System.StringComparison.OrdinalIgnoreCase))
                s = s.Substring("stomp:".Length);
            var uri = new System.Uri(s);
            host = uri.Host;
            port = uri.Port > 0 ? uri.Port : 61613;
        }

        /// <summary>Opens the TCP connection and does the STOMP CONNECT handshake.</summary>
        public IConnection CreateConnection(string userName, string password)
        {
            return new StompConnection(host, port, userName, password);
        }
    }
}
