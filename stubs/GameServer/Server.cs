// Stand-in for the game's servers (see README): the login and gate ports on one process, the
// client's framing (a 4-byte little-endian length before each packet; the header that
// Hotfix.Session writes and reads) and the hotfix's opcode table. Each request is answered from
// the in-memory state by the handler registered for its type; a request with no handler yet gets
// its response message with nothing in it, so the client's loading never waits forever.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;
using Hotfix;

namespace GameServer
{
    public partial class Server
    {
        private readonly string ip;
        private readonly object sync = new object();
        private readonly Dictionary<Type, Func<Connection, object, object>> handlers = new Dictionary<Type, Func<Connection, object, object>>();
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        public int LoginPort { get; private set; }
        public int GatePort { get; private set; }

        public Server(string ip)
        {
            this.ip = ip;
            ProtocolDispatcher.Instance.Load(typeof(ProtocolDispatcher).Assembly.GetTypes().ToList());
            RegisterAccount();
            RegisterMail();
            RegisterItems();
            RegisterHeroes();
            RegisterStory();
            RegisterActivities();
            RegisterGuild();
            RegisterGuildTasks();
            RegisterBattle();
            RegisterReports();
            RegisterShop();
            RegisterChat();
            RegisterRank();
        }

        /// <summary>Listens on both ports (0 takes a free one).</summary>
        public void Start(int loginPort, int gatePort)
        {
            LoginPort = Listen(loginPort);
            GatePort = Listen(gatePort);
        }

        public void Stop()
        {
            listeners.ForEach(l => l.Stop());
        }

        private int Listen(int port)
        {
            var listener = new TcpListener(IPAddress.Parse(ip), port);
            listener.Start();
            listeners.Add(listener);
            Accept(listener);
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private async void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                // A connection reads with blocking calls, so it gets a thread of its own rather than
                // one of the pool's.
                new Thread(() => Serve(new Connection(client))) { IsBackground = true }.Start();
            }
        }

        private void On<T>(Func<Connection, T, object> handler)
        {
            handlers[typeof(T)] = (connection, message) => handler(connection, (T)message);
        }

        private void Serve(Connection connection)
        {
            try
            {
                byte[] packet;
                while ((packet = connection.Read()) != null)
                {
                    Handle(connection, packet);
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                lock (sync)
                {
                    online.Remove(connection);
                }
                connection.Close();
            }
        }

        private void Handle(Connection connection, byte[] packet)
        {
            int at = 2 + BitConverter.ToInt16(packet, 0) * 8 + 1 + 1 + 4;
            int opcode = BitConverter.ToInt32(packet, at);
            uint rpcId = BitConverter.ToUInt32(packet, at + 5);
            at += 9;
            ProtocolInfo info = ProtocolDispatcher.Instance.GetProtocolInfo(opcode);
            var request = (IMessage)Activator.CreateInstance(info.MessageType);
            request.MergeFrom(packet, at, packet.Length - at);
            object response;
            lock (sync)
            {
                response = handlers.TryGetValue(info.MessageType, out var handler) ? handler(connection, request) : EmptyResponse(info.MessageType);
            }
            if (response != null && rpcId > 0)
            {
                connection.Send(response, rpcId);
            }
        }

        private static object EmptyResponse(Type request)
        {
            string name = request.Name.Substring(request.Name.IndexOf('_') + 1).Replace("Request", "Response");
            Type type = request.Assembly.GetTypes().FirstOrDefault(t => t.Namespace == "Data" && t.Name.EndsWith("_" + name));
            Console.WriteLine($"[server] {request.Name}: no state kept for it, empty answer");
            return type == null ? null : Activator.CreateInstance(type);
        }

        public class Connection
        {
            private readonly TcpClient client;
            private readonly NetworkStream stream;
            public Account account;

            public Connection(TcpClient client)
            {
                this.client = client;
                stream = client.GetStream();
            }

            public byte[] Read()
            {
                var head = ReadExactly(4);
                return head == null ? null : ReadExactly(BitConverter.ToInt32(head, 0));
            }

            private byte[] ReadExactly(int count)
            {
                var buffer = new byte[count];
                for (int read = 0, n; read < count; read += n)
                {
                    if ((n = stream.Read(buffer, read, count - read)) == 0)
                    {
                        return null;
                    }
                }
                return buffer;
            }

            /// <summary>A response (rpcId of its request) or a push (rpcId 0), with no batch ids.</summary>
            public void Send(object message, uint rpcId)
            {
                var body = new MemoryStream();
                body.Write(BitConverter.GetBytes((short)0));
                body.Write(new byte[6]);
                body.Write(BitConverter.GetBytes(ProtocolDispatcher.Instance.GetProtocolInfo(message.GetType()).Opcode));
                body.WriteByte(0);
                body.Write(BitConverter.GetBytes(rpcId));
                ((IMessage)message).WriteTo(body);
                lock (stream)
                {
                    stream.Write(BitConverter.GetBytes((int)body.Length));
                    stream.Write(body.GetBuffer(), 0, (int)body.Length);
                }
            }

            public void Close()
            {
                client.Close();
            }
        }
    }
}
