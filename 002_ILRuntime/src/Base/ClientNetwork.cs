/*
 * The main project's network layer under Hotfix.ClientNetwork: one TCP connection per int session
 * type. Each packet goes out behind a 4-byte little-endian length; Send copies the bytes at once,
 * since the caller reuses its stream. Packets and disconnects come back on the thread that
 * connected, through its synchronization context (the frame loop), to OnPacket and OnDisconnect,
 * which the hotfix entry joins to Hotfix.ClientNetwork.HandleMessage and SessionDisconnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Model;
using UnityEngine;

namespace Model
{
    public enum PacketFlags
    {
        None = 0,
        /// <summary>
        /// TChannel ignores these flags: every packet goes over the one TCP stream.
        /// </summary>
        Reliable = 1,
        Unreliable = 2,
    }

    public abstract class AChannel
    {
        public abstract void Send(MemoryStream stream);

        public abstract void Send(List<byte[]> buffers, int index, PacketFlags flags);
    }
}

namespace Base
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PoolAttribute : Attribute
    {
    }

    public static class IdGenerater
    {
        private static long value;

        /// <summary>Ids rise with each call and are unique within the process.</summary>
        public static long GenerateId()
        {
            // The increment is atomic, so callers on different threads get distinct ids; the first
            // id is 1.
            return Interlocked.Increment(ref value);
        }
    }

    public class Packet
    {
        /// <summary>One whole packet, from GetBuffer()[0] to Length.</summary>
        public MemoryStream Stream;

        public Packet(byte[] bytes)
        {
            // Wraps the received array without copying it; publiclyVisible true lets GetBuffer
            // return it.
            Stream = new MemoryStream(bytes, 0, bytes.Length, false, true);
        }
    }

    public class Session
    {
        public AChannel channel;

        /// <summary>
        /// Set once the session ends, through Disconnect or the end of its receive loop; after that
        /// no packet or disconnect is reported for it.
        /// </summary>
        public bool IsDisposer;
    }

    public class TChannel : AChannel
    {
        /// <summary>
        /// Only incoming lengths are checked against this; outgoing packets are not.
        /// </summary>
        public const int MaxPacketSize = 4 * 1024 * 1024;

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        /// <summary>
        /// Serializes writes, so the length and body of packets sent from different threads do not
        /// interleave on the stream.
        /// </summary>
        private readonly object sendLock = new object();

        public TChannel(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
        }

        public bool Connected => client.Connected;

        public override void Send(MemoryStream ms)
        {
            // Sends GetBuffer from 0 to Length regardless of Position, so the stream must expose
            // its buffer.
            Write(ms.GetBuffer(), 0, (int)ms.Length);
        }

        public override void Send(List<byte[]> buffers, int index, PacketFlags flags)
        {
            var all = new MemoryStream();
            // Everything from index to the end of the list is joined into one packet.
            for (int i = index; i < buffers.Count; i++)
            {
                all.Write(buffers[i], 0, buffers[i].Length);
            }
            Write(all.GetBuffer(), 0, (int)all.Length);
        }

        private void Write(byte[] bytes, int offset, int count)
        {
            var frame = new byte[4 + count];
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), count);
            // TryWriteBytes uses machine byte order, so the bytes are reversed on big-endian
            // hosts; 300 is sent as 2C 01 00 00.
            if (!BitConverter.IsLittleEndian) Array.Reverse(frame, 0, 4);
            Buffer.BlockCopy(bytes, offset, frame, 4, count);
            lock (sendLock)
            {
                try
                {
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                    // A failed send is only logged; the receive loop notices the broken connection
                    // and reports it.
                    Debug.LogWarning("send failed: " + e.Message);
                }
            }
        }

        /// <summary>Reads packets until the connection ends; returns normally at its end.</summary>
        public async Task ReceiveLoop(Action<byte[]> onPacket)
        {
            var head = new byte[4];
            while (true)
            {
                if (!await ReadExactly(head, 4)) return;
                // Decodes the little-endian header; a top byte of 0x80 or more sets the sign bit
                // and yields a negative length, which is rejected below.
                int length = head[0] | head[1] << 8 | head[2] << 16 | head[3] << 24;
                if (length < 0 || length > MaxPacketSize)
                {
                    Debug.LogError("packet size out of range: " + length);
                    return;
                }
                var body = new byte[length];
                // A length of 0 reads nothing and delivers an empty array.
                if (!await ReadExactly(body, length)) return;
                onPacket(body);
            }
        }

        private async Task<bool> ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            try
            {
                while (read < count)
                {
                    // Reads continue on pool threads; delivery to the caller's context goes
                    // through Post.
                    int n = await stream.ReadAsync(buffer, read, count - read).ConfigureAwait(false);
                    // Zero bytes read means the other side closed the connection.
                    if (n == 0) return false;
                    read += n;
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
                return false;
            }
        }

        public void Close()
        {
            client.Close();
        }
    }

    public class ClientNetwork
    {
        private static ClientNetwork instance;

        public static ClientNetwork Instance => instance ?? (instance = new ClientNetwork());

        /// <summary>Called on the connecting thread's context for each packet received.</summary>
        public Action<Session, Packet> OnPacket;

        /// <summary>Called once when the other side ends a connection or it fails.</summary>
        public Action<Session> OnDisconnect;

        private readonly Dictionary<int, Session> sessions = new Dictionary<int, Session>();

        public async Task<bool> Connect(int type, string ip, int port)
        {
            // Any session of the same type is dropped first, without OnDisconnect.
            Disconnect(type);
            // Captured before the first await, so callbacks later return to the thread that called
            // Connect.
            var context = SynchronizationContext.Current;
            var client = new TcpClient();
            try
            {
                await client.ConnectAsync(ip, port);
            }
            catch (SocketException e)
            {
                Debug.LogError($"connect {ip}:{port} failed: {e.Message}");
                client.Dispose();
                return false;
            }

            var channel = new TChannel(client);
            var session = new Session { channel = channel };
            sessions[type] = session;
            // The receive loop runs unawaited, so Connect returns once the connection is made.
            _ = Receive(type, session, channel, context);
            return true;
        }

        private async Task Receive(int type, Session session, TChannel channel, SynchronizationContext context)
        {
            await Task.Yield();
            await channel.ReceiveLoop(bytes => Post(context, () =>
            {
                // Packets still queued when the session was disposed are dropped.
                if (!session.IsDisposer) OnPacket?.Invoke(session, new Packet(bytes));
            })).ConfigureAwait(false);
            Post(context, () =>
            {
                // Runs at most once per session, and not at all after Disconnect.
                if (session.IsDisposer) return;
                session.IsDisposer = true;
                // The dictionary entry is removed only if it is still this session, since a new
                // Connect of the same type may have replaced it.
                if (sessions.TryGetValue(type, out var s) && s == session) sessions.Remove(type);
                channel.Close();
                OnDisconnect?.Invoke(session);
            });
        }

        private static void Post(SynchronizationContext context, Action action)
        {
            // Without a context, such as a thread-pool caller, the action runs directly on the
            // reading thread.
            if (context != null) context.Post(_ => action(), null);
            else action();
        }

        public Session Find(int type)
        {
            sessions.TryGetValue(type, out var session);
            return session;
        }

        public bool IsConnect(int type)
        {
            return sessions.TryGetValue(type, out var session) && !session.IsDisposer && ((TChannel)session.channel).Connected;
        }

        /// <summary>Closes the connection of that type; OnDisconnect is not called for it.</summary>
        public void Disconnect(int type)
        {
            if (!sessions.TryGetValue(type, out var session)) return;
            sessions.Remove(type);
            // Marked before closing, so the receive end that the close causes does not call
            // OnDisconnect.
            session.IsDisposer = true;
            ((TChannel)session.channel).Close();
        }

        public void Dispose()
        {
            // Keys are copied because Disconnect removes entries while iterating.
            foreach (var type in new List<int>(sessions.Keys))
            {
                Disconnect(type);
            }
        }
    }
}
