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
        static byte[] ReadFrame(NetworkStream s)
        {
            var head = new byte[4];
            for (int n = 0; n < 4;) n += s.Read(head, n, 4 - n);
            var body = new byte[BitConverter.ToInt32(head, 0)];
            for (int n = 0; n < body.Length;) n += s.Read(body, n, body.Length - n);
            return body;
        }

        [Fact]
        public void CallRoundTripsThroughSessionFramingAndTheOpcodeTable()
        {
            Engine.Init();
            ProtocolDispatcher.Instance.Load(typeof(Session).Assembly.GetTypes().ToList());
            Base.ClientNetwork.Instance.OnPacket = ClientNetwork.HandleMessage;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;

            // The peer reads the request, then answers with the response under the same rpc id.
            var peer = Task.Run(() =>
            {
                using var client = listener.AcceptTcpClient();
                var s = client.GetStream();
                var packet = ReadFrame(s);
                int opcode = BitConverter.ToInt32(packet, 16);
                uint rpcId = BitConverter.ToUInt32(packet, 21);
                var request = new C2L_LoginRequest();
                request.MergeFrom(packet, 25, packet.Length - 25);

                var response = new L2C_LoginResponse { Id = 7, ErrorCode = 0 };
                response.Areas.Add(new AreaInfo { Id = 1, Name = request.Account });
                response.Areas.Add(new AreaInfo { Id = 2, Name = "two" });
                var ms = new MemoryStream();
                ms.Write(BitConverter.GetBytes((short)0));
                ms.Write(new byte[6]);
                ms.Write(BitConverter.GetBytes(ProtocolDispatcher.Instance.GetProtocolInfo(typeof(L2C_LoginResponse)).Opcode));
                ms.WriteByte(0);
                ms.Write(BitConverter.GetBytes(rpcId));
                response.WriteTo(ms);
                var body = ms.ToArray();
                s.Write(BitConverter.GetBytes(body.Length));
                s.Write(body);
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
            ClientNetwork.Instance.Send(new C2L_LoginRequest(), SessionType.Login);
            Assert.Equal(ProtocolDispatcher.Instance.GetProtocolInfo(typeof(C2L_LoginRequest)).Opcode, peer.Result);
            ClientNetwork.Instance.Disconnect(SessionType.Login);
            listener.Stop();
        }
    }
}
