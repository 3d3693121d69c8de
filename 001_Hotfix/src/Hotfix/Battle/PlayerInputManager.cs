/*
 * Static, battle-wide state for the player's side: the hero list, the player character, talents,
 * loot and the rescue and kill counters. Init reloads these from the saved level record unless
 * isGuaJi is set, BattleRecord writes them back, and Clear drops the character references. The
 * input methods turn stick and button presses into frame operations on BattleManager. Because
 * every field is static, values carry over between battles until they are reset.
 */
using System.Collections.Generic;
using UnityEngine;
using Data;
using Hotfix.Config;

namespace Hotfix.Battle
{
	public class PlayerInputManager
	{
		/// <summary>
		/// The record and talent code treats playerCharacter separately from this list.
		/// </summary>
		public static List<Character> characters = new List<Character>();
		public static List<int> talents = new List<int>();
		public static int MoveSkillId = 130011;
		public static int ZhadanSkillId = 74001;
		public static int angleSkillId = 130013;
		public static int maxStar = 0;
		public static int sy_talent_select = 0;
		public static int playerCharacterId = 140001;

		public static Character playerCharacter;
		public static Character focusTarget = null;
		/// <summary>
		/// A flat list of pairs, with the id at even indices and the count right after it. For
		/// example, Gold, 50, 7, 2 means 50 gold and 2 of item 7.
		/// </summary>
		public static List<int> getItems = new List<int>();
		public static int talentSelect;
		public static int helpNum;
		public static int killNum;

		public static void Init()
		{
			maxStar = 0;
			helpNum = 0;
			killNum = 0;
			getItems.Clear();
			talents.Clear();
			// Resuming from a saved record sets maxStar to the highest hero star in it and
			// restores the talents, loot and counters.
			if (Game.localPlayer.heroData.LevelRecord != null && !BattleManager.Instance.isGuaJi)
			{
				foreach (var hero in Game.localPlayer.heroData.LevelRecord.Heros)
				{
					if (hero.Star > maxStar)
						maxStar = hero.Star;
				}
				talentSelect = Game.localPlayer.heroData.LevelRecord.TalentSelect;
				talents.AddRange(Game.localPlayer.heroData.LevelRecord.Talents);
				getItems.AddRange(Game.localPlayer.heroData.LevelRecord.Items);
				helpNum = Game.localPlayer.heroData.LevelRecord.HelpNum;
				killNum = Game.localPlayer.heroData.LevelRecord.KillNum;
			}
			else
			{
				talentSelect = 0;
			}
			sy_talent_select = 0;
		}

		public static void Clear()
		{
			characters.Clear();
			playerCharacter = null;
			focusTarget = null;
		}

		public static void LayerInit()
		{
		}

		public static long GetTotalGold()
		{
			var gold = 0L;
			// Walks the pairs and sums every Gold entry, because appends made without isOverlap
			// can leave several of them.
			for (int i = 1; i < getItems.Count; i += 2)
			{
				if (getItems[i - 1] == (int)AttributeType.Gold)
					gold += getItems[i];
			}
			return gold;
		}

		public static void AddItem(IList<int> items, bool isOverlap)
		{
			bool isChange = false;
			// items uses the same id, count pair layout, and a trailing id with no count is
			// skipped. At most one LevelGoldChange event is raised, after all the pairs are added.
			for (int i = 1; i < items.Count; i += 2)
			{
				AddUpAward(items[i - 1], items[i], isOverlap);
				if (items[i - 1] == (int)AttributeType.Gold)
					isChange = true;
			}
			if (isChange)
				EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.LevelGoldChange, 0L, 0L), true);
		}

		public static void AddUpAward(int id, int count, bool isOverlap)
		{
			// With isOverlap, the count is added to the first pair that has the same id.
			// Otherwise, or when no such pair exists, a new pair is appended.
			if (isOverlap)
			{
				for (int i = 0; i < getItems.Count; i += 2)
				{
					if (getItems[i] == id)
					{
						getItems[i + 1] += count;
						return;
					}
				}
			}
			getItems.Add(id);
			getItems.Add(count);
		}

		public static void AddHelpNum()
		{
			helpNum++;
		}

		public static void AddKillNum()
		{
			killNum++;
		}

		public static void PassLayer()
		{
			// The index only advances when nothing is removed, so runs of consecutive once-only
			// talents are all dropped.
			for (int i = 0; i < talents.Count;)
			{
				if (ConfigManager.Instance.Get<TalentConfig>(talents[i]).isOnce)
				{
					talents.RemoveAt(i);
				}
				else i++;
			}
		}

		public static void BattleRecord(int step, bool isPass)
		{
			// On a pass, a new record replaces the saved one, listing each hero and then the
			// player character, which must be non-null. Otherwise only TalentSelect, Step and
			// Talents of the existing record change, so that record must already exist.
			if (isPass)
			{
				var record = new BattleLevelRecord();
				foreach (var role in characters)
				{
					record.Heros.Add(role.CreateRecordInfo());
				}
				record.Heros.Add(playerCharacter.CreateRecordInfo());
				record.Angle = BattleManager.Instance.angle;
				record.LevelId = BattleManager.Instance.levelCf.Id;
				record.LayerId = BattleManager.Instance.levelCf.Id2;
				record.Talents.AddRange(talents);
				record.Items.AddRange(getItems);
				record.HelpNum = helpNum;
				record.KillNum = killNum;
				record.TalentSelect = talentSelect;
				record.Step = step;
				Game.localPlayer.heroData.LevelRecord = record;
			}
			else
			{
				Game.localPlayer.heroData.LevelRecord.TalentSelect = talentSelect;
				Game.localPlayer.heroData.LevelRecord.Step = step;
				Game.localPlayer.heroData.LevelRecord.Talents.Clear();
				Game.localPlayer.heroData.LevelRecord.Talents.AddRange(talents);
			}
		}

		/// <summary>
		/// Also returns true when the list is empty.
		/// </summary>
		public static bool IsAllDeath()
		{
			foreach (var role in characters)
			{
				if (!role.IsDeath)
					return false;
			}
			return true;
		}

		public static int SurviveCount()
		{
			int count = 0;
			foreach (var role in characters)
			{
				if (!role.IsDeath)
					count++;
			}
			return count;
		}

		/// <summary>
		/// Returns zero when no hero is alive.
		/// </summary>
		public static float MaxRadius()
		{
			float maxRadius = 0;
			foreach (var role in characters)
			{
				if (!role.IsDeath && role.curRadius > maxRadius)
					maxRadius = role.curRadius;
			}
			return maxRadius;
		}

		public static bool IsHaveCharacter(int id)
		{
			foreach (var role in characters)
			{
				if (role.lvCf.Id == id)
					return true;
			}
			return false;
		}

		public static void AddTalent()
		{
			foreach (var role in characters)
			{
				AddTalentToCharacter(role);
			}
			AddTalentToCharacter(playerCharacter);
		}

		public static void AddTalentToCharacter(Character character)
		{
			if (character == null)
				return;
			TalentConfig tf = null;
			foreach (var t in talents)
			{
				tf = ConfigManager.Instance.Get<TalentConfig>(t);
				// A talent with a targetId goes only to the character with that cid. Otherwise the
				// camp bits decide: Friend gives it to everyone except the player character, Self
				// gives it only to the player character, and both bits together give it to all.
				if (tf.targetId > 0)
				{
					if (character.cid == tf.targetId)
						character.AddTalent(tf);
				}
				else
				{
					if ((tf.SelectCamp & (int)SelectCampType.Friend) > 0 && character != playerCharacter)
					{
						character.AddTalent(tf);
					}
					if ((tf.SelectCamp & (int)SelectCampType.Self) > 0 && character == playerCharacter)
					{
						character.AddTalent(tf);
					}
				}
			}
		}

		public static void StartMove()
		{
			if (!BattleManager.Instance.isStart)
			{
				return;
			}
		}

		public static void Move(Vector2 dir)
		{
			if (!BattleManager.Instance.isStart)
			{
				return;
			}
			// The normalised direction is sent as integers scaled by Helper.dis100. A zero
			// direction sends nothing.
			dir = dir.normalized;
			if (MathHelper.IsZero(dir.x) && MathHelper.IsZero(dir.y))
			{
				return;
			}
			BattleManager.Instance.AddFrameOp(FrameOpType.Move, (long)(dir.x * Helper.dis100), (long)(dir.y * Helper.dis100));
		}


		public static void EndMove()
		{
			// Removes any pending Move operation before queueing StopMove, so the stop is the only
			// movement op sent.
			BattleManager.Instance.RemoveFrameOp(FrameOpType.Move);
			BattleManager.Instance.AddFrameOp(FrameOpType.StopMove, 0, 0);
		}

		public static void UseSkill(int skillGroupId)
		{
			BattleManager.Instance.AddFrameOp(FrameOpType.UseSkill, skillGroupId);
		}

		public static void UpStar(Character character)
		{
			// Each star above the best so far earns one more talent choice. For example, with
			// maxStar 3 and a hero reaching 5, talentSelect gains 2 and maxStar becomes 5.
			if (character.star > maxStar)
			{
				talentSelect += character.star - maxStar;
				maxStar = character.star;
			}
		}
	}
}
