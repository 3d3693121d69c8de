// The game server stand-in's chat: a line sent to the world or the city goes, under the sender's
// name and with the time, to every player whose gate connection is verified (the sender too).
using System.Collections.Generic;
using Data;

namespace GameServer
{
    public partial class Server
    {
        private readonly List<Connection> online = new List<Connection>();

        private object Broadcast(Connection c, ChatChannel channel, string talk)
        {
            if (c.account?.Player == null)
            {
                return null;
            }
            var push = new A2C_ChatMessage();
            push.Infos.Add(new ChatInfo { Channel = channel, Name = c.account.Player.Name, Talk = talk, SendTime = Now });
            foreach (var connection in online)
            {
                connection.Send(push, 0);
            }
            return null;
        }

        private void RegisterChat()
        {
            On<C2S_ChatMessage>((c, message) => Broadcast(c, message.Channel, message.Talk));
            On<C2City_ChatMessage>((c, message) => Broadcast(c, message.Channel, message.Talk));
        }
    }
}
