/*
 * Declares the condition, action and weighted-selection node types for a "roammonster" tree that
 * runs on a CharacterAgent. Each Condition calls one boolean agent method and returns BT_SUCCESS
 * only when the result equals its constant, and BT_FAILURE otherwise. Each Action casts the agent
 * and returns the status of one agent method unchanged. The SelectorProbability type binds its
 * random source in its constructor, and the two DecoratorWeight types each report a fixed weight
 * of 50. None of these types declares fields of its own.
 */
using System;

namespace behaviac {
	/// <summary>
	/// This is an inverted check: it succeeds only when IsDoingAtk returns false, so a true result
	/// gives BT_FAILURE.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_roammonster_node10 : Condition {
		public Condition_bt_roammonster_node10() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			// The cast throws InvalidCastException for an agent that is not a CharacterAgent.
			bool opl_return = ((CharacterAgent)pAgent).IsDoingAtk();
			const bool opr_constvalue = false;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_roammonster_node1 : Condition {
		public Condition_bt_roammonster_node1() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			bool opl_return = ((CharacterAgent)pAgent).FindEnemyTarget();
			const bool opr_constvalue = true;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_roammonster_node3 : Condition {
		public Condition_bt_roammonster_node3() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			bool opl_return = ((CharacterAgent)pAgent).IsCanAtk();
			const bool opr_constvalue = true;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// SelectFitSkill is called for its boolean result, and false fails this node.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_roammonster_node14 : Condition {
		public Condition_bt_roammonster_node14() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			bool opl_return = ((CharacterAgent)pAgent).SelectFitSkill();
			const bool opr_constvalue = true;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_roammonster_node9 : Condition {
		public Condition_bt_roammonster_node9() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			bool opl_return = ((CharacterAgent)pAgent).IsInAtkRange();
			const bool opr_constvalue = true;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_roammonster_node4 : Action {
		public Action_bt_roammonster_node4() {
			// BT_INVALID leaves the result to update_impl, which passes UseSkill's status on
			// unchanged.
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).UseSkill();
		}
	}

	/// <summary>
	/// This has the same shape as node4 but calls RoamMove.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_roammonster_node12 : Action {
		public Action_bt_roammonster_node12() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).RoamMove();
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_roammonster_node6 : Action {
		public Action_bt_roammonster_node6() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).MoveToTarget();
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_roammonster_node8 : Condition {
		public Condition_bt_roammonster_node8() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			bool opl_return = ((CharacterAgent)pAgent).IsFollowTarget();
			const bool opr_constvalue = true;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Its body is identical to node6's, and only the type differs.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_roammonster_node26 : Action {
		public Action_bt_roammonster_node26() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).MoveToTarget();
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_roammonster_node17 : Condition {
		public Condition_bt_roammonster_node17() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			bool opl_return = ((CharacterAgent)pAgent).IsInPatrolRange();
			const bool opr_constvalue = true;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// This is inverted like node10: success means IsPatrol returned false.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_roammonster_node19 : Condition {
		public Condition_bt_roammonster_node19() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			bool opl_return = ((CharacterAgent)pAgent).IsPatrol();
			const bool opr_constvalue = false;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class SelectorProbability_bt_roammonster_node20 : SelectorProbability {
		public SelectorProbability_bt_roammonster_node20() {
			this.Initialize("Self.behaviac::CharacterAgent::GetRandom()");
		}
		public void Initialize(string method) {
			this.m_method = behaviac.AgentMeta.ParseMethod(method);
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class DecoratorWeight_bt_roammonster_node21 : DecoratorWeight {
		public DecoratorWeight_bt_roammonster_node21() {
			this.m_bDecorateWhenChildEnds = false;
		}
		/// <summary>
		/// The weight is a constant 50, and with node23's 50 the total is 100. Each branch
		/// therefore has probability 0.5. Raising this weight to 100 would give its branch 100/150,
		/// about 0.67.
		/// </summary>
		protected override int GetWeight(Agent pAgent) {
			return 50;
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_roammonster_node22 : Action {
		public Action_bt_roammonster_node22() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).RandomMove();
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class DecoratorWeight_bt_roammonster_node23 : DecoratorWeight {
		/// <summary>
		/// This second weight is also 50. The split between the two branches depends on how the two
		/// weights compare.
		/// </summary>
		public DecoratorWeight_bt_roammonster_node23() {
			this.m_bDecorateWhenChildEnds = false;
		}
		protected override int GetWeight(Agent pAgent) {
			return 50;
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_roammonster_node24 : Action {
		public Action_bt_roammonster_node24() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).DoIdle();
		}
	}

	/// <summary>
	/// The status returned by MoveToInitPos becomes this node's result.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_roammonster_node25 : Action {
		public Action_bt_roammonster_node25() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).MoveToInitPos();
		}
	}
}
