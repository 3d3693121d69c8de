/*
 * Wraps a Base.Session with this client's message framing. Run parses an incoming packet's header
 * and deserializes the body through the ProtocolInfo for its opcode. It then either completes the
 * pending Call whose rpc id matches a Response or passes the message to the protocol's handler.
 * Call, Send and Reply all use FillContent, which writes header and body into the shared writeMS,
 * followed by SendMessage(), which hands that stream to the channel; the two must run back to back
 * and never from two threads at once. Dispose completes every pending request with null.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.IO;

namespace Hotfix
{
	public class Session
	{
		public Base.Session session;
		
		public SessionType sessionType;
		
		/// <summary>
		/// Maps rpc id to pending request. Call adds each entry, and it is removed by the matching
		/// Response in Run, by cancellation or by Dispose.
		/// </summary>
		private readonly Dictionary<uint, TaskCompletionSource<object>> requestCallback = new Dictionary<uint, TaskCompletionSource<object>>();
		
		/// <summary>
		/// Static, so all sessions share one sequence; because it is pre-incremented, the first id
		/// is 1 and 0 is left for messages that expect no reply.
		/// </summary>
		private static uint RpcId { get; set; }
		private byte[] seqBytes = new byte[4];
		private byte[] opcodeBytes = new byte[4];
		private byte[] selects = new byte[1];
		private byte[] idBytes = new byte[8];
		private byte[] countBytes = new byte[2];
		private byte[] clientBytes = new byte[4];
		
		private MemoryStream writeMS = new MemoryStream();

		public Session(SessionType sessionType, Base.Session session)
		{
			this.sessionType = sessionType;
			this.session = session;
		}

		public void Run(Base.Packet packet)
		{
			byte[] msgBuffer = packet.Stream.GetBuffer();
			var length = (int)packet.Stream.Length;

			int bufferLength = 0;
			
			// Fewer than 2 bytes cannot hold the batch count.
			if (length < 2)
			{
				Debug.LogError(string.Format("session({0}) receive message with invalid length({1})", sessionType, length));
				return;
			}
			
			// Header layout: 2-byte count, count 8-byte ids, state (1), opType (1), client (4),
			// opcode (4), flags (1), rpc id (4), then the protobuf body; a count of 0 gives a
			// 17-byte header.
			var batchCount = BitConverter.ToInt16(msgBuffer, bufferLength);
			bufferLength += 2;
			
			// batch ids + state + opType + client + opcode + flags + rpcId
			if (batchCount < 0 || length - bufferLength < batchCount * 8 + 1 + 1 + 4 + 4 + 1 + 4)
			{
				Debug.LogError(string.Format("session({0}) receive message with invalid header, length({1}) batchCount({2})", sessionType, length, batchCount));
				return;
			}
			
			// The ids are skipped, not read.
			for (int i = 0; i < batchCount; i++)
			{
				bufferLength += 8;
			}
			
			bufferLength++;  // state
			bufferLength++;  // opType
			bufferLength += 4;//client
			
			int messageOpcode = BitConverter.ToInt32(msgBuffer, bufferLength);
			bufferLength += 4;
			
			// Bit 0x02 of the flags byte is the same bit FillContent sets for encrypted protocols.
			var IsEncrypt = (msgBuffer[bufferLength] & 2) > 0;
			bufferLength++;

			var rpcId = BitConverter.ToUInt32(msgBuffer, bufferLength);

			bufferLength += 4;
			ProtocolInfo protocolInfo = ProtocolDispatcher.Instance.GetProtocolInfo(messageOpcode);
			if (protocolInfo == null)
			{
				Debug.LogError(string.Format("session({0}) receive not exist opcode({1}) message ", sessionType, messageOpcode));
				return;
			}
			// rpcId is unsigned, so this rejects requests and responses with id 0; plain Messages
			// may carry 0.
			if (protocolInfo.ProtocolCategory != ProtocolCategory.Message && rpcId <= 0)
			{
				Debug.LogError(string.Format("session({0}) receive rpc message({1}), but rpcid <= 0.", sessionType, messageOpcode));
				return;
			}
			// Message objects come from the protocol's pool through Take and go back through Back,
			// also when deserialization throws; a response handed to a caller is not returned.
			object message = protocolInfo.Take();
			try
			{
				message = ProtobufHelper.FromStream(message, msgBuffer, bufferLength, length - bufferLength);
			}
			catch (Exception exception)
			{
				protocolInfo.Back(message);
				Debug.LogError(exception.Message);
				Debug.LogError(exception.StackTrace);
				return;
			}
			if (protocolInfo.ProtocolCategory == ProtocolCategory.Response)
			{
				TaskCompletionSource<object> tcs;
				// A response with no pending entry, because it was cancelled, disposed or never
				// requested, is dropped.
				if (!this.requestCallback.TryGetValue(rpcId, out tcs))
				{
					return;
				}
				this.requestCallback.Remove(rpcId);
				tcs.SetResult(message);
				return;
			}
			else
			{
				var handlerInterface = protocolInfo.HandleInterface;
				if (handlerInterface == null)
				{
					Debug.LogError($"not find protocol handle func, opcode({protocolInfo.Opcode})");
					return;
				}
				handlerInterface.Handle(this, message);
			}
			protocolInfo.Back(message);
		}

		public Task<object> Call(object request, CancellationToken cancellationToken)
		{
			if (this.session.IsDisposer)
			{
				throw new Exception("session已经被Dispose了");
			}
			
			uint rpcId = ++RpcId;
			SendMessage(rpcId, request);
			var tcs = new TaskCompletionSource<object>();
			
			this.requestCallback[RpcId] = tcs;
			// Cancelling removes the entry and cancels the task, so a response that arrives later is dropped.
			cancellationToken.Register(() => { this.requestCallback.Remove(rpcId); tcs.TrySetCanceled(); });
			return tcs.Task;
		}

		public Task<object> Call(object request)
		{
			if (this.session.IsDisposer)
			{
				throw new Exception("session已经被Dispose了");
			}
			
			uint rpcId = ++RpcId;
			SendMessage(rpcId, request);
			var tcs = new TaskCompletionSource<object>();
			// Without a token, the entry stays until its response arrives or Dispose runs.
			this.requestCallback[RpcId] = tcs;
			return tcs.Task;
		}
		
		public void Send(object message)
		{
			if (this.session.IsDisposer)
			{
				throw new Exception("session已经被Dispose了");
			}
			this.FillContent(0, message);
			SendMessage();
		}

		public void SendMessage(uint rpcId, object msg)
		{
			if (this.session.IsDisposer)
			{
				throw new Exception("session已经被Dispose了");
			}
			this.FillContent(rpcId, msg);
			SendMessage();
		}

		public void Reply<TResponse>(uint rpcId, TResponse message) where TResponse : class
		{
			// 普通消息或者响应消息
			this.FillContent(rpcId, message);
			SendMessage();
		}

		private void FillContent(uint rpcId, object message)
		{
			writeMS.Position = 0;
			writeMS.SetLength(0);
			ProtocolInfo protocolInfo = ProtocolDispatcher.Instance.GetProtocolInfo(message.GetType());
			if (protocolInfo == null)
			{
				Debug.LogError("not exist " + message.GetType().Name + " protocol.");
				return;
			}
			
			ByteHelper.WriteTo(opcodeBytes, 0, protocolInfo.Opcode);
			

			// The outgoing header has count 1 with id 0, state and opType 0, clientBytes, opcode,
			// flags and the rpc id, which is the layout Run reads.
			ByteHelper.WriteTo(seqBytes, 0, rpcId);
			ByteHelper.WriteTo(idBytes, 0, (long)0);
			ByteHelper.WriteTo(countBytes, 0, (Int16)1);

			writeMS.Write(countBytes, 0, countBytes.Length);
			writeMS.Write(idBytes, 0, idBytes.Length);
			
			ByteHelper.WriteTo(selects, 0, (byte)0);
			writeMS.Write(selects, 0, selects.Length);
			
			ByteHelper.WriteTo(selects, 0, (byte)0);
			writeMS.Write(selects, 0, selects.Length);
			
			writeMS.Write(clientBytes, 0, clientBytes.Length);
			writeMS.Write(opcodeBytes, 0, opcodeBytes.Length);
			
			ByteHelper.WriteTo(selects, 0, (byte)0);
			if (protocolInfo.IsEncrypt)
			{
				selects[0] |= 0x02;
			}
			writeMS.Write(selects, 0, selects.Length);
			
			writeMS.Write(seqBytes, 0, seqBytes.Length);
			ProtobufHelper.ToStream(message, writeMS);
		}

		private void SendMessage(List<byte[]> content)
		{
			if (content == null)
			{
				throw new Exception($"session send, content is null.");
			}

			session.channel.Send(content, 0, Model.PacketFlags.Reliable);
		}
		
		private void SendMessage()
		{
			if (writeMS.Length == 0)
			{
				throw new Exception($"session send, content is null.");
			}

			session.channel.Send(writeMS);
		}
		
		public void Dispose()
		{
			if (this.requestCallback.Count > 0)
			{
				// The values are copied first because SetResult may run awaiting continuations
				// inline, and these must not run while the dictionary is being enumerated.
				List<TaskCompletionSource<object>> list = new List<TaskCompletionSource<object>>(this.requestCallback.Values);
				foreach (var response in list)
				{
					response.SetResult(null);
				}
				this.requestCallback.Clear();
			}
		}
	}
}
