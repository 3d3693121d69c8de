/*
 * Runs the functions that view events name (Helper.DoAction): every static method marked
 * [Function(name)] that takes the event's string[] parameters. ShowFrame opens the frame whose
 * FrameType is named by the first parameter, with the numbers after it as the frame's arguments,
 * so a button can open a panel that no code opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Hotfix
{
    public class FuncDispatcher
    {
        public static FuncDispatcher Instance { get; } = new FuncDispatcher();

        private readonly Dictionary<string, Action<string[]>> functions = new Dictionary<string, Action<string[]>>();

        public void Load(List<Type> types)
        {
            foreach (Type type in types)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                {
                    var attribute = method.GetCustomAttribute<FunctionAttribute>();
                    if (attribute != null)
                    {
                        functions[attribute.name] = (Action<string[]>)method.CreateDelegate(typeof(Action<string[]>));
                    }
                }
            }
        }

        public void Run(string name, string[] param)
        {
            if (functions.TryGetValue(name, out Action<string[]> function))
            {
                function(param);
            }
            else
            {
                Debug.LogWarning($"no function {name}");
            }
        }

        [Function("ShowFrame")]
        private static void ShowFrame(string[] param)
        {
            UIManager.Instance.Show((FrameType)Enum.Parse(typeof(FrameType), param[0]), param.Length > 1 ? param.Skip(1).Select(p => (object)int.Parse(p)).ToArray() : null);
        }

        /// <summary>The city's guild button: the player's guild, else the list to find one in.</summary>
        [Function("ShowGuild")]
        private static void ShowGuild(string[] param)
        {
            UIManager.Instance.Show(Game.localPlayer.baseInfo.GuildId > 0 ? FrameType.GuildPanel : FrameType.GuildListPanel);
        }
    }
}
