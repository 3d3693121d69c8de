/*
 * Exercises the client's network path end to end. The first test runs a loopback TcpListener with
 * a peer task that speaks the length-prefixed framing by hand, while the client connects, calls,
 * receives a push and then sees a pending call end when the peer closes. The second test talks to
 * the server held by the shared Client fixture and runs through register and login. Client tasks
 * are waited on with Engine.RunUntil.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Data;
using Google.Protobuf;
using Hotfix;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    [Collection("engine")]
    public class NetworkTests
    {
        private readonly Client client;

        public NetworkTests(Client client)
        {
            this.client = client;
        }

        /// <summary>
        /// Reads one frame: a 4-byte length in BitConverter's byte order, then exactly that many
        /// body bytes; both loops repeat because NetworkStream.Read may return fewer bytes than
        /// asked.
        /// </summary>
        static byte[] ReadFrame(NetworkStream s)
        {
            var head = new byte[4];
            for (int n = 0; n < 4;) n += s.Read(head, n, 4 - n);
            var body = new byte[BitConverter.ToInt32(head, 0)];
            for (int n = 0; n < body.Length;) n += s.Read(body, n, body.Length - n);
            return body;
        }

        /// <summary>
        /// Builds the body of a frame the peer sends: a zero short and six zero bytes (offsets 0 to
        /// 7), the opcode at 8, one zero byte at 12, the rpc id at 13, then the protobuf message
        /// from 17; the caller writes the length prefix.
        /// </summary>
        static byte[] Frame(int opcode, uint rpcId, IMessage message)
        {
            var ms = new MemoryStream();
            ms.Write(BitConverter.GetBytes((short)0));
            ms.Write(new byte[6]);
            ms.Write(BitConverter.GetBytes(opcode));
            ms.WriteByte(0);
            ms.Write(BitConverter.GetBytes(rpcId));
            message.WriteTo(ms);
            return ms.ToArray();
        }

        [Fact]
        public void CallAndPushRoundTripThroughSessionFramingAndTheOpcodeTableUntilTheConnectionDrops()
        {
            Engine.Init();
            // Registers the protocol types of the assembly holding Session, so GetProtocolInfo can
            // map message types to the opcodes the client uses.
            ProtocolDispatcher.Instance.Load(typeof(Session).Assembly.GetTypes().ToList());
            Base.ClientNetwork.Instance.OnPacket = ClientNetwork.HandleMessage;
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;

            // The peer reads the request, then answers with the response under the same rpc id.
            var peer = Task.Run(() =>
            {
                using var client = listener.AcceptTcpClient();
                var s = client.GetStream();
                var packet = ReadFrame(s);
                // Requests sent by the client carry the opcode at byte 16, the rpc id at 21 and
                // the message from 25.
                int opcode = BitConverter.ToInt32(packet, 16);
                uint rpcId = BitConverter.ToUInt32(packet, 21);
                var request = new C2L_LoginRequest();
                request.MergeFrom(packet, 25, packet.Length - 25);

                var response = new L2C_LoginResponse { Id = 7, ErrorCode = 0 };
                response.Areas.Add(new AreaInfo { Id = 1, Name = request.Account });
                response.Areas.Add(new AreaInfo { Id = 2, Name = "two" });
                // Answering under the request's rpc id lets the client match the response to its
                // pending Call.
                var body = Frame(ProtocolDispatcher.Instance.GetProtocolInfo(typeof(L2C_LoginResponse)).Opcode, rpcId, response);
                s.Write(BitConverter.GetBytes(body.Length));
                s.Write(body);
                var push = new A2C_ChatMessage();
                push.Infos.Add(new ChatInfo { Channel = ChatChannel.WorldChat, Name = "bob" });
                // This push goes out with rpc id 0, and the client must hand it to ChatManager
                // rather than to a call.
                body = Frame(ProtocolDispatcher.Instance.GetProtocolInfo(typeof(A2C_ChatMessage)).Opcode, 0, push);
                s.Write(BitConverter.GetBytes(body.Length));
                s.Write(body);
                // Reads the Send and the second Call; leaving the using block then closes the
                // socket with no answer.
                ReadFrame(s);
                ReadFrame(s);
                return opcode;
            });

            var connect = ClientNetwork.Instance.Connect(SessionType.Login, "127.0.0.1", port);
            Assert.True(Engine.RunUntil(() => connect.IsCompleted) && connect.Result);
            var call = ClientNetwork.Instance.Call(new C2L_LoginRequest { Account = "alice", Password = "pw" }, SessionType.Login);
            Assert.True(Engine.RunUntil(() => call.IsCompleted));

            var answer = Assert.IsType<L2C_LoginResponse>(call.Result);
            Assert.Equal(7, answer.Id);
            Assert.Equal(new[] { "alice", "two" }, answer.Areas.Select(a => a.Name));
            Assert.True(Engine.RunUntil(() => ChatManager.Instance.Count(ChatChannel.WorldChat) == 1));
            Assert.Equal("bob", ChatManager.Instance.Get(ChatChannel.WorldChat, 0).Name);

            // The peer reads one more message and this call, then drops the connection unanswered.
            ClientNetwork.Instance.Send(new C2L_LoginRequest(), SessionType.Login);
            var unanswered = ClientNetwork.Instance.Call(new C2L_LoginRequest(), SessionType.Login);
            // peer.Result waits for the peer task to finish, so the connection is closed before
            // the unanswered call is checked.
            Assert.Equal(ProtocolDispatcher.Instance.GetProtocolInfo(typeof(C2L_LoginRequest)).Opcode, peer.Result);
            Assert.True(Engine.RunUntil(() => unanswered.IsCompleted));
            // A call still pending when its connection drops completes with null.
            Assert.Null(unanswered.Result);
            ClientNetwork.Instance.Disconnect(SessionType.Login);
            listener.Stop();
        }

        [Fact]
        public void ServerStandInRegistersThenLogsInWithTheSameAccount()
        {
            Engine.Init();
            var connect = ClientNetwork.Instance.Connect(SessionType.Login, "127.0.0.1", client.Server.LoginPort);
            Assert.True(Engine.RunUntil(() => connect.IsCompleted) && connect.Result);
            object Call(object request)
            {
                var call = ClientNetwork.Instance.Call(request, SessionType.Login);
                Assert.True(Engine.RunUntil(() => call.IsCompleted));
                return call.Result;
            }

            // The steps depend on each other: the first register creates the account, so the
            // second must report it exists, and the wrong-password login must fail before the
            // right one succeeds.
            Assert.Equal(0, ((L2C_RegisterResponse)Call(new C2L_RegisterRequest { Account = "carol123", Password = "secret1" })).ErrorCode);
            Assert.Equal(ErrorCode.ERR_AccountExist, ((L2C_RegisterResponse)Call(new C2L_RegisterRequest { Account = "carol123", Password = "other12" })).ErrorCode);
            Assert.Equal(ErrorCode.ERR_AccountOrPasswordError, ((L2C_LoginResponse)Call(new C2L_LoginRequest { Account = "carol123", Password = "other12" })).ErrorCode);
            var login = (L2C_LoginResponse)Call(new C2L_LoginRequest { Account = "carol123", Password = "secret1" });
            Assert.Equal(0, login.ErrorCode);
            Assert.Contains(login.Areas, a => a.IsOpen);
            ClientNetwork.Instance.Disconnect(SessionType.Login);
        }
    }
}
