/*
 * Defines the node types and the builder for the "remotemonster" behavior tree, which runs against
 * a CharacterAgent. Each Condition subclass calls one boolean agent method and succeeds only when
 * the result equals a fixed constant. Each Action subclass returns the status of one agent method
 * as its own status. build_behavior_tree creates these types and wires them under Sequence and
 * IfElse nodes and a weighted random selector. It folds every child's HasEvents flag into its
 * parent once that child's subtree is complete.
 */
using System;

namespace behaviac
{
	/// <summary>
	/// This is the gate for the root Sequence: it succeeds only when IsDoingAtk returns false. If
	/// IsDoingAtk returns true, the node yields BT_FAILURE and the root Sequence fails without
	/// evaluating its IfElse.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node1 : Condition {
		public Condition_bt_remotemonster_node1() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			// The cast throws InvalidCastException if the tree runs on an agent that is not a
			// CharacterAgent, and every node in this file relies on that type.
			bool opl_return = ((CharacterAgent)pAgent).IsDoingAtk();
			const bool opr_constvalue = false;
			// Any mismatch with the constant fails the node at once. The node has no running
			// state, so it finishes within a single update.
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// This is the condition of IfElse id 2. If FindEnemyTarget returns true, the tree enters the
	/// combat branch under IfElse id 4. If it returns false, the tree enters the patrol-range
	/// branch under IfElse id 5.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node3 : Condition {
		public Condition_bt_remotemonster_node3() {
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

	/// <summary>
	/// This is the condition of IfElse id 4. Success leads into the attack Sequence id 11, and
	/// failure leads to MoveToRemotePos.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node9 : Condition {
		public Condition_bt_remotemonster_node9() {
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			bool opl_return = ((CharacterAgent)pAgent).IsCanRemote();
			const bool opr_constvalue = true;
			if (!(opl_return == opr_constvalue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// This is the first step of Sequence id 11. When IsCanAtk returns false the Sequence fails,
	/// and SelectFitSkill is never called.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node12 : Condition {
		public Condition_bt_remotemonster_node12() {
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
	/// This is the condition of IfElse id 13. SelectFitSkill is called here for its boolean result,
	/// and true selects the range check with id 16.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node14 : Condition {
		public Condition_bt_remotemonster_node14() {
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

	/// <summary>
	/// This is the condition of IfElse id 15. Success runs UseSkill and failure runs MoveToTarget.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node16 : Condition {
		public Condition_bt_remotemonster_node16() {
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
	class Action_bt_remotemonster_node17 : Action {
		/// <summary>
		/// With BT_INVALID as the result option and update_impl overridden, the node's status is
		/// whatever UseSkill returns.
		/// </summary>
		public Action_bt_remotemonster_node17() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).UseSkill();
		}
	}

	/// <summary>
	/// This is the else branch of IfElse id 15, taken when IsInAtkRange returns false.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_remotemonster_node18 : Action {
		public Action_bt_remotemonster_node18() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).MoveToTarget();
		}
	}

	/// <summary>
	/// This is the first step of Sequence id 19, which is the else branch of IfElse id 13.
	/// MoveToTarget runs only when IsFollowTarget returns true.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node8 : Condition {
		public Condition_bt_remotemonster_node8() {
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
	/// This makes the same call as node18 but is a separate type, placed under Sequence id 19
	/// instead of IfElse id 15.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_remotemonster_node10 : Action {
		public Action_bt_remotemonster_node10() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).MoveToTarget();
		}
	}

	/// <summary>
	/// This is the else branch of IfElse id 4, reached when IsCanRemote returns false.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_remotemonster_node21 : Action {
		public Action_bt_remotemonster_node21() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).MoveToRemotePos();
		}
	}

	/// <summary>
	/// This is the condition of IfElse id 5, which is evaluated only when FindEnemyTarget has
	/// returned false.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node6 : Condition {
		public Condition_bt_remotemonster_node6() {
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
	/// This succeeds only when IsPatrol returns false, so the random choice between RandomMove and
	/// DoIdle runs only while the agent reports no patrol.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Condition_bt_remotemonster_node22 : Condition {
		public Condition_bt_remotemonster_node22() {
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

	/// <summary>
	/// The constructor already calls Initialize, so m_method is set as soon as the node is created.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class SelectorProbability_bt_remotemonster_node23 : SelectorProbability {
		public SelectorProbability_bt_remotemonster_node23() {
			this.Initialize("Self.behaviac::CharacterAgent::GetRandom()");
		}
		/// <summary>
		/// This parses the agent method string into m_method, which the selector uses as its random
		/// source when it picks a weighted child.
		/// </summary>
		public void Initialize(string method) {
			this.m_method = behaviac.AgentMeta.ParseMethod(method);
		}
	}

	/// <summary>
	/// This weight of 50 pairs with node26's weight of 50 for a total of 100. Each of RandomMove
	/// and DoIdle is therefore chosen with probability 50/100 = 0.5.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class DecoratorWeight_bt_remotemonster_node24 : DecoratorWeight {
		public DecoratorWeight_bt_remotemonster_node24() {
			// Setting m_bDecorateWhenChildEnds to false keeps the decorator from acting when its
			// child ends, so its role here is to supply GetWeight.
			this.m_bDecorateWhenChildEnds = false;
		}
		/// <summary>
		/// The weight is a constant and does not depend on the agent.
		/// </summary>
		protected override int GetWeight(Agent pAgent) {
			return 50;
		}
	}

	/// <summary>
	/// This is the child of the first weighted branch, id 24.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_remotemonster_node25 : Action {
		public Action_bt_remotemonster_node25() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).RandomMove();
		}
	}

	[behaviac.GeneratedTypeMetaInfo()]
	class DecoratorWeight_bt_remotemonster_node26 : DecoratorWeight {
		public DecoratorWeight_bt_remotemonster_node26() {
			this.m_bDecorateWhenChildEnds = false;
		}
		protected override int GetWeight(Agent pAgent) {
			return 50;
		}
	}

	/// <summary>
	/// This is the child of the second weighted branch, id 26. Its SetId is 7 even though it is the
	/// last action added under the selector.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_remotemonster_node7 : Action {
		public Action_bt_remotemonster_node7() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).DoIdle();
		}
	}

	/// <summary>
	/// This is the else branch of IfElse id 5, and it runs when IsInPatrolRange returns false.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfo()]
	class Action_bt_remotemonster_node27 : Action {
		public Action_bt_remotemonster_node27() {
			m_resultOption = EBTStatus.BT_INVALID;
		}
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
			return ((CharacterAgent)pAgent).MoveToInitPos();
		}
	}

	public static class bt_remotemonster
	{

		/// <summary>
		/// The method has no failure path: it returns true once the last flag is set.
		/// </summary>
		public static bool build_behavior_tree(BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("remotemonster");
			bt.IsFSM = (false);
			// This is the root Sequence. The IsDoingAtk gate must succeed before IfElse id 2 is
			// evaluated.
			Sequence node0 = new Sequence();
			node0.SetClassNameString("Sequence");
			node0.SetId(0);
			bt.AddChild(node0);
			{
				Condition_bt_remotemonster_node1 node1 = new Condition_bt_remotemonster_node1();
				node1.SetClassNameString("Condition");
				node1.SetId(1);
				node0.AddChild(node1);
				node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
			}
			IfElse node2 = new IfElse();
			node2.SetClassNameString("IfElse");
			node2.SetId(2);
			node0.AddChild(node2);
			{
				Condition_bt_remotemonster_node3 node3 = new Condition_bt_remotemonster_node3();
				node3.SetClassNameString("Condition");
				node3.SetId(3);
				node2.AddChild(node3);
				node2.SetHasEvents(node2.HasEvents() | node3.HasEvents());
			}
			// This is the then-branch of IfElse id 2. It is added second, right after the
			// condition, which fixes its role.
			IfElse node4 = new IfElse();
			node4.SetClassNameString("IfElse");
			node4.SetId(4);
			node2.AddChild(node4);
			{
				Condition_bt_remotemonster_node9 node5 = new Condition_bt_remotemonster_node9();
				node5.SetClassNameString("Condition");
				node5.SetId(9);
				node4.AddChild(node5);
				node4.SetHasEvents(node4.HasEvents() | node5.HasEvents());
			}
			Sequence node6 = new Sequence();
			node6.SetClassNameString("Sequence");
			node6.SetId(11);
			node4.AddChild(node6);
			{
				Condition_bt_remotemonster_node12 node7 = new Condition_bt_remotemonster_node12();
				node7.SetClassNameString("Condition");
				node7.SetId(12);
				node6.AddChild(node7);
				node6.SetHasEvents(node6.HasEvents() | node7.HasEvents());
			}
			// This is the second step of Sequence id 11. Once IsCanAtk has succeeded, the result
			// of this IfElse becomes the Sequence's result.
			IfElse node8 = new IfElse();
			node8.SetClassNameString("IfElse");
			node8.SetId(13);
			node6.AddChild(node8);
			{
				Condition_bt_remotemonster_node14 node9 = new Condition_bt_remotemonster_node14();
				node9.SetClassNameString("Condition");
				node9.SetId(14);
				node8.AddChild(node9);
				node8.SetHasEvents(node8.HasEvents() | node9.HasEvents());
			}
			IfElse node10 = new IfElse();
			node10.SetClassNameString("IfElse");
			node10.SetId(15);
			node8.AddChild(node10);
			{
				Condition_bt_remotemonster_node16 node11 = new Condition_bt_remotemonster_node16();
				node11.SetClassNameString("Condition");
				node11.SetId(16);
				node10.AddChild(node11);
				node10.SetHasEvents(node10.HasEvents() | node11.HasEvents());
			}
			{
				Action_bt_remotemonster_node17 node12 = new Action_bt_remotemonster_node17();
				node12.SetClassNameString("Action");
				node12.SetId(17);
				node10.AddChild(node12);
				node10.SetHasEvents(node10.HasEvents() | node12.HasEvents());
			}
			{
				Action_bt_remotemonster_node18 node13 = new Action_bt_remotemonster_node18();
				node13.SetClassNameString("Action");
				node13.SetId(18);
				node10.AddChild(node13);
				node10.SetHasEvents(node10.HasEvents() | node13.HasEvents());
			}
			// node10's flag is folded in only after both of its actions are attached. Moving this
			// line above them would leave their events out.
			node8.SetHasEvents(node8.HasEvents() | node10.HasEvents());
			Sequence node14 = new Sequence();
			node14.SetClassNameString("Sequence");
			node14.SetId(19);
			node8.AddChild(node14);
			{
				Condition_bt_remotemonster_node8 node15 = new Condition_bt_remotemonster_node8();
				node15.SetClassNameString("Condition");
				node15.SetId(8);
				node14.AddChild(node15);
				node14.SetHasEvents(node14.HasEvents() | node15.HasEvents());
			}
			{
				Action_bt_remotemonster_node10 node16 = new Action_bt_remotemonster_node10();
				node16.SetClassNameString("Action");
				node16.SetId(10);
				node14.AddChild(node16);
				node14.SetHasEvents(node14.HasEvents() | node16.HasEvents());
			}
			node8.SetHasEvents(node8.HasEvents() | node14.HasEvents());
			node6.SetHasEvents(node6.HasEvents() | node8.HasEvents());
			// node6 is complete at this point and is folded into node4 before node4's else branch
			// is attached.
			node4.SetHasEvents(node4.HasEvents() | node6.HasEvents());
			{
				Action_bt_remotemonster_node21 node17 = new Action_bt_remotemonster_node21();
				node17.SetClassNameString("Action");
				node17.SetId(21);
				node4.AddChild(node17);
				node4.SetHasEvents(node4.HasEvents() | node17.HasEvents());
			}
			node2.SetHasEvents(node2.HasEvents() | node4.HasEvents());
			// This is the else branch of IfElse id 2, so the patrol-range checks run only when
			// FindEnemyTarget returns false.
			IfElse node18 = new IfElse();
			node18.SetClassNameString("IfElse");
			node18.SetId(5);
			node2.AddChild(node18);
			{
				Condition_bt_remotemonster_node6 node19 = new Condition_bt_remotemonster_node6();
				node19.SetClassNameString("Condition");
				node19.SetId(6);
				node18.AddChild(node19);
				node18.SetHasEvents(node18.HasEvents() | node19.HasEvents());
			}
			Sequence node20 = new Sequence();
			node20.SetClassNameString("Sequence");
			node20.SetId(20);
			node18.AddChild(node20);
			{
				Condition_bt_remotemonster_node22 node21 = new Condition_bt_remotemonster_node22();
				node21.SetClassNameString("Condition");
				node21.SetId(22);
				node20.AddChild(node21);
				node20.SetHasEvents(node20.HasEvents() | node21.HasEvents());
			}
			// The first child, id 24, leads to RandomMove and the second, id 26, leads to DoIdle,
			// and each is weighted 50.
			SelectorProbability_bt_remotemonster_node23 node22 = new SelectorProbability_bt_remotemonster_node23();
			node22.SetClassNameString("SelectorProbability");
			node22.SetId(23);
			node22.Initialize("Self.behaviac::CharacterAgent::GetRandom()");
			node20.AddChild(node22);
			{
				DecoratorWeight_bt_remotemonster_node24 node23 = new DecoratorWeight_bt_remotemonster_node24();
				node23.SetClassNameString("DecoratorWeight");
				node23.SetId(24);
				node22.AddChild(node23);
				{
					Action_bt_remotemonster_node25 node24 = new Action_bt_remotemonster_node25();
					node24.SetClassNameString("Action");
					node24.SetId(25);
					node23.AddChild(node24);
					node23.SetHasEvents(node23.HasEvents() | node24.HasEvents());
				}
				node22.SetHasEvents(node22.HasEvents() | node23.HasEvents());
			}
			{
				DecoratorWeight_bt_remotemonster_node26 node25 = new DecoratorWeight_bt_remotemonster_node26();
				node25.SetClassNameString("DecoratorWeight");
				node25.SetId(26);
				node22.AddChild(node25);
				{
					Action_bt_remotemonster_node7 node26 = new Action_bt_remotemonster_node7();
					node26.SetClassNameString("Action");
					node26.SetId(7);
					node25.AddChild(node26);
					node25.SetHasEvents(node25.HasEvents() | node26.HasEvents());
				}
				node22.SetHasEvents(node22.HasEvents() | node25.HasEvents());
			}
			node20.SetHasEvents(node20.HasEvents() | node22.HasEvents());
			node18.SetHasEvents(node18.HasEvents() | node20.HasEvents());
			{
				// This is the else branch of IfElse id 5.
				Action_bt_remotemonster_node27 node27 = new Action_bt_remotemonster_node27();
				node27.SetClassNameString("Action");
				node27.SetId(27);
				node18.AddChild(node27);
				node18.SetHasEvents(node18.HasEvents() | node27.HasEvents());
			}
			node2.SetHasEvents(node2.HasEvents() | node18.HasEvents());
			node0.SetHasEvents(node0.HasEvents() | node2.HasEvents());
			// This is the final step: node0 by now carries the events flag of every node below it.
			bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());
			return true;
		}
	}
}
