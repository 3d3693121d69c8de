/*
 * Enums for battle entity kinds, footholds, character action states, loop modes, results, logic
 * tick rates and frame operation kinds.
 */
namespace Hotfix.Battle
{
	public enum EntityType : byte
	{
		None = 0,
		Sufferer = 1,
		Character = 2,
		Trap = 3,
		Building = 4,

	}

	public enum FootholdType
	{
		None = 0,
		/// <summary>
		/// 地面
		/// </summary>
		Ground = 1,
		Underground = 2,
		/// <summary>
		/// 飞行
		/// </summary>
		Fly = 3,
	}

	/// <summary>
	/// Death and Rescue continue the implicit numbering after Tackle, as 6 and 7.
	/// </summary>
	public enum CharacterActionState : byte
	{
		/// <summary>
		/// 普通状态下，需要移动执勤的事情
		/// </summary>
		Idle = 0,
		/// <summary>
		/// 移动状态
		/// </summary>
		Move,
		/// <summary>
		/// 眩晕状态
		/// </summary>
		Stun,
		/// <summary>
		/// 冻结状态
		/// </summary>
		Frozen,
		/// <summary>
		/// 禁锢状态
		/// </summary>
		Bound,
		/// <summary>
		/// 冲锋状态
		/// </summary>
		Tackle,
		Death,
		Rescue
	}

	public enum ELoopType : byte
	{
		None = 0,
		Loop,
		OneTime,
	}

	public enum EBattleResult
	{
		Lose = 0,
		Victory = 1,
	}

	/// <summary>
	/// Each value equals its tick rate per second, so Twenty means a 50 ms step.
	/// </summary>
	public enum LogicFrequency
	{
		/// <summary>
		/// 30fps
		/// </summary>
		Thirty = 30,
		/// <summary>
		/// 20fps
		/// </summary>
		Twenty = 20,
		/// <summary>
		/// 15fps
		/// </summary>
		Fifteen = 15,
		/// <summary>
		/// 12fps
		/// </summary>
		Twelve = 12,
		/// <summary>
		/// 10fps
		/// </summary>
		Ten = 10,
		/// <summary>
		/// 6fps
		/// </summary>
		Six = 6,
		/// <summary>
		/// 4fps
		/// </summary>
		Four = 4,

	}

	/// <summary>
	/// The values are implicit from zero in declared order, ClearFrame 0 through Move 3, so
	/// reordering changes the stored numbers.
	/// </summary>
	public enum FrameOpType
	{
		ClearFrame,
		StopMove,
		UseSkill,
		Move,
	}
}
