/*
 * Keeps received chat messages in memory twice: once in one list across all channels, and once in
 * a list per channel, so a view can read counts and items by channel and index. AddChatInfo first
 * calls BackChatInfo to trim the four named channels down to cacheCount. It then gives each
 * incoming message the next id from GetId, appends it to its channel list and to the combined
 * list, and raises a ShowChatInfo event. Both lists hold the same objects, and trimming removes
 * each one from both before returning it to ObjectPoolManager. CrossChat reads use the combined
 * list.
 */
using System;
using System.Collections.Generic;
using Data;
using Google.Protobuf.Collections;

namespace Hotfix
{
    public class ChatManager
    {
        /// <summary>
        /// Created lazily on the first Instance read; there is no locking around the null check.
        /// </summary>
        static ChatManager instance;
        /// <summary>
        /// One list per channel, in arrival order; a channel's key is added when its first message
        /// arrives.
        /// </summary>
        Dictionary<ChatChannel, List<ChatInfo>> dic = new Dictionary<ChatChannel, List<ChatInfo>>();
        /// <summary>
        /// Every stored message in arrival order across all channels; CrossChat reads and GetById
        /// use this list.
        /// </summary>
        List<ChatInfo> chats = new List<ChatInfo>();

        /// <summary>
        /// Per-channel limit applied by BackChatInfo; a list can exceed it between batches because
        /// trimming happens before appending.
        /// </summary>
        int cacheCount = 100;

        /// <summary>
        /// Static counter, so ids keep rising for the whole process; the first id handed out is 0.
        /// </summary>
        private static long id;
        public static ChatManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ChatManager();
                }
                return instance;
            }
        }

        public long GetId()
        {
            // Post-increment returns the current value and then advances it, giving 0, 1, 2, …
            return id++;
        }


        /// <summary>
        /// 获取频道的聊天条数
        /// </summary>
        /// <param name="chatChannel"></param>
        /// <returns></returns>
        public int Count(ChatChannel chatChannel)
        {
            // CrossChat has no entry in dic, so its count is the size of the combined list.
            if (chatChannel == ChatChannel.CrossChat)
            {
                return chats.Count;
            }
            List<ChatInfo> infos = null;
            if (dic.TryGetValue(chatChannel, out infos))
            {
                return infos.Count;
            }
            return 0;
        }

        public ChatInfo Get(ChatChannel chatChannel,int index)
        {
            // Returns null rather than throwing when index is at or past the end of the list.
            if (chatChannel == ChatChannel.CrossChat)
            {
                if (index >= chats.Count) {
                    return null;
                }
                return chats[index];
            }
            List<ChatInfo> infos = null;
            if (dic.TryGetValue(chatChannel, out infos))
            {
                if (index >= infos.Count)
                {
                    return null;
                }
                return infos[index];
            }
            return null;
        }

        /// <summary>
        /// 服务器推送的聊天
        /// </summary>
        /// <param name="chatInfos"></param>
        public void AddChatInfo(RepeatedField<ChatInfo> chatInfos)
        {
            // An empty batch returns before trimming or raising any event.
            if (chatInfos.Count == 0)
            {
                return;
            }
            // Trimming runs before the new items are added. For example, 100 stored world messages
            // plus a batch of 5 leaves 105 until the next batch arrives.
            BackChatInfo();

            List<ChatInfo> infos = null;
            foreach (var item in chatInfos)
            {
                if (!dic.TryGetValue(item.Channel, out infos))
                {
                    infos = new List<ChatInfo>();
                    dic.Add(item.Channel, infos);
                }
                // Overwrites whatever id the pushed message carried with the local sequence.
                item.id = GetId();
                infos.Add(item);
                this.chats.Add(item);
            }
            // The event carries the whole incoming batch, with 0, 0 as its other arguments.
            EventDispatcher.Instance.Run(new EventPackage(EventIdType.ShowChatInfo, 0, 0, chatInfos));
        }
        public void BackChatInfo()
        {
            // Only these four channels are trimmed; messages on any other channel are never
            // removed.
            BackChatInfo(ChatChannel.CityChat);
            BackChatInfo(ChatChannel.WorldChat);
            BackChatInfo(ChatChannel.SystemChat);
            BackChatInfo(ChatChannel.GuildChat);
        }
        public void BackChatInfo(ChatChannel channel)
        {
            List<ChatInfo> infos = null;
            if (dic.TryGetValue(channel, out infos))
            {
                if (infos.Count > cacheCount)
                {
                    // Removes from the front, which is the oldest entry. With 103 entries and
                    // cacheCount 100, three messages are dropped.
                    while (infos.Count > cacheCount)
                    {
                        // infos[0] is removed from the combined list and pooled before RemoveAt,
                        // because it is still read through infos[0] until that call.
                        chats.Remove(infos[0]);//剔除总消息
                        ObjectPoolManager.Back(infos[0]);
                        infos.RemoveAt(0);
                    }
                    // Raised once per trimmed channel, with 1 and the channel number as its
                    // arguments.
                    EventDispatcher.Instance.Run(new EventPackage(EventIdType.ShowChatInfo, 1, (int)channel));
                }
            }
        }

        /// <summary>
        /// Linear scan of the combined list. It returns null for ids that were trimmed away or
        /// never assigned.
        /// </summary>
        public ChatInfo GetById(long id)
        {
            for (int i = 0; i < chats.Count; i++)
            {
                if (chats[i].id == id)
                {
                    return chats[i];
                }
            }
            return null;
        }
    }
}
