// Replacement for the Apache.NMS ActiveMQ client, written for this project: the STOMP 1.2 side.
// One TCP connection per IConnection; a reader thread takes the broker's frames (skipping heart-beat
// newlines) and hands each MESSAGE frame to the consumer whose subscription id it carries.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Apache.NMS
{
    internal sealed class Destination : IDestination
    {
        public readonly string Name; // STOMP destination, e.g. "/queue/jkds/u1"
        public Destination(string name) { Name = name; }
        public override string ToString() { return Name; }
    }

    internal sealed class TextMessage : ITextMessage
    {
        public TextMessage(string text) { Text = text; }
        public string Text { get; private set; }
    }

    internal sealed class StompFrame
    {
        public string Command;
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();
        public byte[] Body;
        public string Header(string name) { string v; return Headers.TryGetValue(name, out v) ? v : null; }
    }

    internal sealed class StompConnection : IConnection, ISession
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private readonly TcpClient client;
        private readonly Stream stream; // buffered, for reading only
        private readonly Stream writeStream;
        private readonly object writeLock = new object();
        private readonly ConcurrentDictionary<string, StompConsumer> consumers = new ConcurrentDictionary<string, StompConsumer>();
        private readonly ManualResetEventSlim disconnectReceipt = new ManualResetEventSlim(false);
        private int nextId;
        private volatile bool closed;
        internal volatile string Failure; // why the connection ended, when the broker ended it

        public StompConnection(string host, int port, string user, string password)
        {
            client = new TcpClient(host, port);
            writeStream = client.GetStream();
            stream = new BufferedStream(writeStream);
            // CONNECT/CONNECTED headers are not escaped (STOMP 1.2).
            var headers = new List<string> { "accept-version:1.2", "host:" + host, "heart-beat:0,0" };
            if (!string.IsNullOrEmpty(user)) headers.Add("login:" + user);
            if (password != null) headers.Add("passcode:" + password);
            Send("CONNECT", headers);
            StompFrame reply = ReadFrame();
            if (reply == null || reply.Command != "CONNECTED")
            {
                client.Close();
                throw new IOException("STOMP connect to " + host + ":" + port + " failed: " +
                    (reply == null ? "connection closed" : reply.Command + " " + reply.Header("message") + " " + Utf8.GetString(reply.Body)));
            }
            var reader = new Thread(ReadLoop) { IsBackground = true, Name = "STOMP reader" };
            reader.Start();
        }

        /// <summary>
        /// Start does nothing in this stub. Apache.NMS delivers nothing to consumers until Start is
        /// called, but here messages flow as soon as CreateConsumer sends its SUBSCRIBE.
        /// </summary>
        public void Start() { } // delivery starts with each SUBSCRIBE

        /// <summary>
        /// Returns the connection itself instead of a new session, as Apache.NMS would, and ignores
        /// acknowledgementMode, since every subscription is sent with ack:auto.
        /// </summary>
        public ISession CreateSession(AcknowledgementMode acknowledgementMode) { return this; }

        public IDestination GetTopic(string name) { return new Destination("/topic/" + name); }

        public IDestination GetQueue(string name) { return new Destination("/queue/" + name); }

        public IMessageConsumer CreateConsumer(IDestination destination)
        {
            string id = Interlocked.Increment(ref nextId).ToString();
            var consumer = new StompConsumer(this);
            consumers[id] = consumer;
            if (closed || Failure != null) consumer.Messages.CompleteAdding();
            Send("SUBSCRIBE", new List<string> { "id:" + id, "destination:" + Escape(((Destination)destination).Name), "ack:auto" });
            return consumer;
        }

        public void Close()
        {
            if (closed) return;
            closed = true;
            try
            {
                Send("DISCONNECT", new List<string> { "receipt:disconnect" });
                disconnectReceipt.Wait(2000);
            }
            catch (Exception) { }
            client.Close();
            foreach (var c in consumers.Values) c.Messages.CompleteAdding();
        }

        internal bool Closed { get { return closed; } }

        private void Send(string command, List<string> headers)
        {
            var sb = new StringBuilder(command).Append('\n');
            foreach (string h in headers) sb.Append(h).Append('\n');
            sb.Append('\n').Append('\0');
            byte[] bytes = Utf8.GetBytes(sb.ToString());
            lock (writeLock)
            {
                writeStream.Write(bytes, 0, bytes.Length);
            }
        }

        private void ReadLoop()
        {
            try
            {
                StompFrame frame;
                while ((frame = ReadFrame()) != null)
                {
                    if (frame.Command == "MESSAGE")
                    {
                        StompConsumer consumer;
                        if (consumers.TryGetValue(frame.Header("subscription") ?? "", out consumer) && !consumer.Messages.IsAddingCompleted)
                            consumer.Messages.Add(new TextMessage(Utf8.GetString(frame.Body)));
                    }
                    else if (frame.Command == "RECEIPT")
                    {
                        if (frame.Header("receipt-id") == "disconnect") disconnectReceipt.Set();
                    }
                    else if (frame.Command == "ERROR")
                    {
                        Failure = "broker sent ERROR: " + Unescape(frame.Header("message")) + " " + Utf8.GetString(frame.Body).Trim();
                        break;
                    }
                }
                if (Failure == null) Failure = "connection closed by the broker";
            }
            catch (Exception ex)
            {
                if (Failure == null) Failure = ex.Message;
            }
            disconnectReceipt.Set();
            try { client.Close(); } catch (Exception) { }
            foreach (var c in consumers.Values) c.Messages.CompleteAdding();
        }

        // Reads one frame; null at end of stream. Heart-beat EOLs between frames are skipped.
        private StompFrame ReadFrame()
        {
            string line;
            do
            {
                line = ReadLine();
                if (line == null) return null;
            } while (line.Length == 0);
            var frame = new StompFrame { Command = line };
            while ((line = ReadLine()) != null && line.Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon <= 0) continue;
                string name = line.Substring(0, colon);
                if (!frame.Headers.ContainsKey(name)) frame.Headers[name] = line.Substring(colon + 1); // first one wins
            }
            if (line == null) return null;
            int length;
            if (int.TryParse(frame.Header("content-length"), out length) && length >= 0)
            {
                frame.Body = new byte[length];
                for (int read = 0; read < length;)
                {
                    int n = stream.Read(frame.Body, read, length - read);
                    if (n <= 0) return null;
                    read += n;
                }
                int nul = stream.ReadByte();
                if (nul != 0) throw new IOException("STOMP frame not ended by NUL");
            }
            else
            {
                var body = new MemoryStream();
                int b;
                while ((b = stream.ReadByte()) != 0)
                {
                    if (b < 0) return null;
                    body.WriteByte((byte)b);
                }
                frame.Body = body.ToArray();
            }
            return frame;
        }

        // One line as UTF-8, without its "\n" or "\r\n"; null at end of stream.
        private string ReadLine()
        {
            var bytes = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) != '\n')
            {
                if (b < 0) return null;
                bytes.WriteByte((byte)b);
            }
            byte[] a = bytes.ToArray();
            int len = a.Length > 0 && a[a.Length - 1] == '\r' ? a.Length - 1 : a.Length;
            return Utf8.GetString(a, 0, len);
        }

        private static string Escape(string v)
        {
            return v.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace(":", "\\c");
        }

        private static string Unescape(string v)
        {
            if (v == null) return "";
            var sb = new StringBuilder();
            for (int i = 0; i < v.Length; i++)
            {
                char c = v[i];
                if (c == '\\' && i + 1 < v.Length)
                {
                    char e = v[++i];
                    sb.Append(e == 'r' ? '\r' : e == 'n' ? '\n' : e == 'c' ? ':' : e);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }

    internal sealed class StompConsumer : IMessageConsumer
    {
        private readonly StompConnection connection;
        internal readonly BlockingCollection<IMessage> Messages = new BlockingCollection<IMessage>();

        public StompConsumer(StompConnection connection) { this.connection = connection; }

        public IMessage Receive()
        {
            IMessage message;
            if (Messages.TryTake(out message, Timeout.Infinite)) return message;
            if (connection.Closed) return null;
            throw new IOException("ActiveMQ (STOMP) connection lost: " + connection.Failure);
        }
    }
}
