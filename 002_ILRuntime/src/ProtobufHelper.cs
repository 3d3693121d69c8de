/*
 * Bridges untyped objects and Google.Protobuf messages, serializing them to bytes or a stream and
 * parsing bytes or a MemoryStream into either a new instance of a given type or an existing
 * instance. After each parse, a message that also implements ISupportInitialize gets EndInit
 * called before it is returned. Every method casts its object to IMessage, so passing anything
 * else throws InvalidCastException.
 */
using System;
using System.ComponentModel;
using System.IO;
using Google.Protobuf;
using UnityEngine;

/// <summary>
/// Protobuf 帮助类.
/// </summary>
public static class ProtobufHelper
{
    /// <summary>
    /// 实体对象转换成字节.
    /// </summary>
    /// <param name="message">实体对象.</param>
    /// <returns>转换后的字节.</returns>
    public static byte[] ToBytes(object message)
    {
        return ((IMessage)message).ToByteArray();
    }

    /// <summary>
    /// 实体对象转换成流.
    /// </summary>
    /// <param name="message">实体对象.</param>
    /// <param name="stream">流对象.</param>
    public static void ToStream(object message, MemoryStream stream)
    {
        ((IMessage)message).WriteTo(stream);
    }

    /// <summary>
    /// 字节转换成实体对象.
    /// </summary>
    /// <param name="type">实体类型.</param>
    /// <param name="bytes">字节.</param>
    /// <returns>实体对象.</returns>
    public static object FromBytes(Type type, byte[] bytes, int index, int count)
    {
        // Activator.CreateInstance requires a public parameterless constructor on type.
        object instance = Activator.CreateInstance(type);
        var message = (IMessage)instance;
        message.MergeFrom(bytes, index, count);
        // EndInit lets a message type finish any setup after its fields are parsed. Types without
        // ISupportInitialize are returned as they are.
        var supportInitialize = instance as ISupportInitialize;
        if (supportInitialize == null)
            return instance;
        supportInitialize.EndInit();
        return instance;
    }


    /// <summary>
    /// Merges into an existing instance, so fields absent from the bytes keep their old values and
    /// repeated fields are appended to, following protobuf merge rules.
    /// </summary>
    public static object FromBytes(object instance, byte[] bytes, int index, int count)
    {
        var message = (IMessage)instance;
        message.MergeFrom(bytes, index, count);
        var supportInitialize = instance as ISupportInitialize;
        if (supportInitialize == null)
            return instance;
        supportInitialize.EndInit();
        return instance;
    }

    /// <summary>
    /// 流转换成实体.
    /// </summary>
    /// <param name="type">实体类型.</param>
    /// <param name="stream">流对象.</param>
    /// <returns>实体对象.</returns>
    public static object FromStream(Type type, MemoryStream stream)
    {
        object instance = Activator.CreateInstance(type);
        var message = (IMessage)instance;
        // Parses from the current position to the end of the stream's data. For example, with a
        // Length of 10 and a Position of 4, it reads 6 bytes starting at index 4. The position is
        // not advanced, and GetBuffer requires a stream whose buffer is publicly visible.
        message.MergeFrom(stream.GetBuffer(), (int)stream.Position, (int)(stream.Length - stream.Position));
        var supportInitialize = instance as ISupportInitialize;
        if (supportInitialize == null)
            return instance;
        supportInitialize.EndInit();
        return instance;
    }

    /// <summary>
    /// 流转换成实体.
    /// </summary>
    /// <param name="message">实体对象.</param>
    /// <param name="stream">流对象.</param>
    /// <returns>实体对象.</returns>
    public static object FromStream(object message, MemoryStream stream)
    {
        var type = (IMessage)message;
        // This is the same slice as the typed overload, but merged into the given message rather
        // than into a new one.
        type.MergeFrom(stream.GetBuffer(), (int)stream.Position, (int)(stream.Length - stream.Position));
        var supportInitialize = message as ISupportInitialize;
        if (supportInitialize == null)
            return message;
        supportInitialize.EndInit();
        return message;
    }

    /// <summary>
    /// 流转换成实体.
    /// </summary>
    /// <param name="message">实体对象.</param>
    /// <param name="bytes">字节.</param>
    /// <returns>实体对象.</returns>
    public static object FromStream(object message, byte[] bytes, int position, int length)
    {
        var type = (IMessage)message;
        // The position and length mark a slice of bytes, exactly as index and count do in
        // FromBytes.
        type.MergeFrom(bytes, position, length);
        var supportInitialize = message as ISupportInitialize;
        if (supportInitialize == null)
            return message;
        supportInitialize.EndInit();
        return message;
    }
}
