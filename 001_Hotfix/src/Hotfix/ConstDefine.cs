/*
 * Fixed values of the world: config units to metres (dis001 for lengths in centimetres, min001
 * for positions in millimetres), the map's offset from the origin and its ground, area and grid
 * cell sizes, the layer mask of clickable objects and the chat channels' names.
 */
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace Hotfix
{
    public static class ConstDefine
    {
        public const float dis001 = 0.01f;
        public const float min001 = 0.001f;
        public const float sceneOffsetX = 500f;
        public const float sceneOffsetZ = 500f;
        public const float groundSizeX = 100f;
        public const float groundSizeZ = 100f;
        public const float areaSizeX = 50f;
        public const float areaSizeZ = 50f;
        public const float gridSize = 1f;
        public const int maxGridX = 1000;
        public const int maxGridZ = 1000;
        public const int objMask = ~0;

        public static readonly Dictionary<ChatChannel, string> chatChannelNameDic = new Dictionary<ChatChannel, string>
        {
            { ChatChannel.CityChat, "城市" },
            { ChatChannel.WorldChat, "世界" },
            { ChatChannel.GuildChat, "公会" },
            { ChatChannel.SystemChat, "系统" },
        };
    }

    public enum eConstId
    {
        LeaveGuildTime = 71,
        NameLength = 72,
        GuildNeed = 73,
        GuildCost = 74,
    }

    public enum UIBGSoundId
    {
        _1002 = 1002,
    }
}
