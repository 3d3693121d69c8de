/*
 * The opcode table: one ProtocolInfo for every message class in Data whose name ends in Request,
 * Response or Message (the category follows the suffix). A [Protocol] handler keeps its opcode and
 * is attached to the message named like it without "Handler"; the other messages get opcodes
 * from 100 up in the ordinal order of their names, so client and server build the same table
 * from the same assembly. Loaded from the hotfix entry with the hotfix's types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data;
using UnityEngine;

namespace Hotfix
{
    public class ProtocolInfo
    {
        public int Opcode;

        public Type MessageType;

        public ProtocolCategory ProtocolCategory;

        public bool IsEncrypt;

        public IProtocolHandle HandleInterface;

        public object Take()
        {
            return MessagePool.Instance.Fetch(MessageType);
        }

        /// <summary>
        /// A response stays with the caller that awaited it, so it is not handed back.
        /// </summary>
        public void Back(object message)
        {
            if (ProtocolCategory == ProtocolCategory.Response) return;
            MessagePool.Instance.Recycle(message);
        }
    }

    public class ProtocolDispatcher
    {
        public const int FirstOpcode = 100;

        public static ProtocolDispatcher Instance { get; } = new ProtocolDispatcher();

        private readonly Dictionary<int, ProtocolInfo> byOpcode = new Dictionary<int, ProtocolInfo>();

        private readonly Dictionary<Type, ProtocolInfo> byType = new Dictionary<Type, ProtocolInfo>();

        public static T Take<T>() where T : class
        {
            return (T)Instance.GetProtocolInfo(typeof(T)).Take();
        }

        public static void Back(object message)
        {
            Instance.GetProtocolInfo(message.GetType())?.Back(message);
        }

        public void Load(List<Type> types)
        {
            byOpcode.Clear();
            byType.Clear();
            var handlers = new Dictionary<string, (int opcode, Type handler)>();
            foreach (var type in types)
            {
                var attrs = type.GetCustomAttributes(typeof(ProtocolAttribute), false);
                if (attrs.Length == 0 || !typeof(IProtocolHandle).IsAssignableFrom(type)) continue;
                handlers[type.Name.Substring(0, type.Name.Length - "Handler".Length)] = (((ProtocolAttribute)attrs[0]).Opcode, type);
            }

            var messages = types.Where(t => t.Namespace == "Data" && typeof(Google.Protobuf.IMessage).IsAssignableFrom(t) && Category(t.Name) != null)
                .OrderBy(t => t.Name, StringComparer.Ordinal).ToList();
            foreach (var type in messages)
            {
                if (handlers.TryGetValue(type.Name, out var h))
                {
                    Add(type, h.opcode, (IProtocolHandle)Activator.CreateInstance(h.handler));
                }
            }
            int next = FirstOpcode;
            foreach (var type in messages)
            {
                if (byType.ContainsKey(type)) continue;
                while (byOpcode.ContainsKey(next)) next++;
                Add(type, next, null);
            }
        }

        private void Add(Type type, int opcode, IProtocolHandle handler)
        {
            var info = new ProtocolInfo { Opcode = opcode, MessageType = type, ProtocolCategory = Category(type.Name).Value, HandleInterface = handler };
            byOpcode.Add(opcode, info);
            byType.Add(type, info);
        }

        private static ProtocolCategory? Category(string name)
        {
            if (name.EndsWith("Request")) return ProtocolCategory.Request;
            if (name.EndsWith("Response")) return ProtocolCategory.Response;
            if (name.EndsWith("Message")) return ProtocolCategory.Message;
            return null;
        }

        public ProtocolInfo GetProtocolInfo(int opcode)
        {
            byOpcode.TryGetValue(opcode, out var info);
            return info;
        }

        public ProtocolInfo GetProtocolInfo(Type type)
        {
            byType.TryGetValue(type, out var info);
            return info;
        }
    }
}
