/*
 * Builds behaviac behavior trees for monster characters in code, and defines the small node
 * classes those trees use. Each static build_behavior_tree method creates nodes, labels each with
 * a class name and an id, and attaches it parent-first. Once a subtree is complete, the method ORs
 * that subtree's HasEvents flag upward, ending at the tree itself. Each node class wraps one
 * CharacterAgent call: conditions turn a bool into BT_SUCCESS or BT_FAILURE, actions return the
 * call's status, weight decorators return a fixed 50, and probability selectors parse the
 * GetRandom method text. The agent passed to every node at run time must be a CharacterAgent.
 */
namespace behaviac
{
    public static class bt_roammonster
    {
		/// <summary>
		/// Builds the tree top-down, ending with this shape: Sequence 0 → [Condition 10, IfElse 2];
		/// IfElse 2 → [Condition 1, Sequence 13, IfElse 16]; Sequence 13 → [Condition 3, IfElse 7];
		/// IfElse 7 → [Condition 14, IfElse 5, Sequence 15]; IfElse 5 → [Condition 9, Sequence 11
		/// (Actions 4, 12), Action 6]; Sequence 15 → [Condition 8, Action 26]; IfElse 16 →
		/// [Condition 17, Sequence 18, Action 25]; Sequence 18 → [Condition 19, SelectorProbability
		/// 20 with two weighted actions]. Every path returns true.
		/// </summary>
		public static bool build_behavior_tree(BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			// The tree itself takes id -1, which keeps it apart from the node ids 0 to 26 used
			// below; each of those ids appears exactly once.
			bt.SetId(-1);
			bt.SetName("roammonster");
			bt.IsFSM = (false);
			// A Sequence runs its children in order and stops at the first one that does not
			// succeed, so Condition 10 gates everything under IfElse 2.
			Sequence node0 = new Sequence();
			node0.SetClassNameString("Sequence");
			node0.SetId(0);
			bt.AddChild(node0);
			Condition_bt_roammonster_node10 node10 = new Condition_bt_roammonster_node10();
			node10.SetClassNameString("Condition");
			node10.SetId(10);
			node0.AddChild(node10);
			{
				// A leaf has no children to wait for, so its flag can be folded into the parent as
				// soon as the leaf is attached.
				node0.SetHasEvents(node0.HasEvents() | node10.HasEvents());
			}
			// An IfElse takes three children in attachment order: the condition, the branch run on
			// success, and the branch run on failure. Here those are Condition 1, Sequence 13 and
			// IfElse 16, so swapping the AddChild calls would swap the branches.
			IfElse node2 = new IfElse();
			node2.SetClassNameString("IfElse");
			node2.SetId(2);
			node0.AddChild(node2);
			Condition_bt_roammonster_node1 node1 = new Condition_bt_roammonster_node1();
			node1.SetClassNameString("Condition");
			node1.SetId(1);
			node2.AddChild(node1);
			{
				node2.SetHasEvents(node2.HasEvents() | node1.HasEvents());
			}
			Sequence node13 = new Sequence();
			node13.SetClassNameString("Sequence");
			node13.SetId(13);
			node2.AddChild(node13);
			Condition_bt_roammonster_node3 node3 = new Condition_bt_roammonster_node3();
			node3.SetClassNameString("Condition");
			node3.SetId(3);
			node13.AddChild(node3);
			{
				node13.SetHasEvents(node13.HasEvents() | node3.HasEvents());
			}
			// IfElse 7 picks between IfElse 5 and Sequence 15, depending on Condition 14.
			IfElse node7 = new IfElse();
			node7.SetClassNameString("IfElse");
			node7.SetId(7);
			node13.AddChild(node7);
			Condition_bt_roammonster_node14 node14 = new Condition_bt_roammonster_node14();
			node14.SetClassNameString("Condition");
			node14.SetId(14);
			node7.AddChild(node14);
			{
				node7.SetHasEvents(node7.HasEvents() | node14.HasEvents());
			}
			// IfElse 5 runs Sequence 11 when Condition 9 succeeds, and Action 6 when it fails.
			IfElse node5 = new IfElse();
			node5.SetClassNameString("IfElse");
			node5.SetId(5);
			node7.AddChild(node5);
			Condition_bt_roammonster_node9 node9 = new Condition_bt_roammonster_node9();
			node9.SetClassNameString("Condition");
			node9.SetId(9);
			node5.AddChild(node9);
			{
				node5.SetHasEvents(node5.HasEvents() | node9.HasEvents());
			}
			// Actions 4 and 12 run in that order, and Action 12 is reached only if Action 4
			// succeeds.
			Sequence node11 = new Sequence();
			node11.SetClassNameString("Sequence");
			node11.SetId(11);
			node5.AddChild(node11);
			Action_bt_roammonster_node4 node4 = new Action_bt_roammonster_node4();
			node4.SetClassNameString("Action");
			node4.SetId(4);
			node11.AddChild(node4);
			{
				node11.SetHasEvents(node11.HasEvents() | node4.HasEvents());
			}
			Action_bt_roammonster_node12 node12 = new Action_bt_roammonster_node12();
			node12.SetClassNameString("Action");
			node12.SetId(12);
			node11.AddChild(node12);
			{
				node11.SetHasEvents(node11.HasEvents() | node12.HasEvents());
			}
			{
				// This fold comes only after both actions are attached to node11, so node11's flag
				// is final by now; doing it earlier would lose any event flag coming from Actions
				// 4 or 12.
				node5.SetHasEvents(node5.HasEvents() | node11.HasEvents());
			}
			Action_bt_roammonster_node6 node6 = new Action_bt_roammonster_node6();
			node6.SetClassNameString("Action");
			node6.SetId(6);
			node5.AddChild(node6);
			{
				node5.SetHasEvents(node5.HasEvents() | node6.HasEvents());
			}
			{
				node7.SetHasEvents(node7.HasEvents() | node5.HasEvents());
			}
			// Action 26 runs only when Condition 8 succeeds first.
			Sequence node15 = new Sequence();
			node15.SetClassNameString("Sequence");
			node15.SetId(15);
			node7.AddChild(node15);
			Condition_bt_roammonster_node8 node8 = new Condition_bt_roammonster_node8();
			node8.SetClassNameString("Condition");
			node8.SetId(8);
			node15.AddChild(node8);
			{
				node15.SetHasEvents(node15.HasEvents() | node8.HasEvents());
			}
			Action_bt_roammonster_node26 node26 = new Action_bt_roammonster_node26();
			node26.SetClassNameString("Action");
			node26.SetId(26);
			node15.AddChild(node26);
			{
				node15.SetHasEvents(node15.HasEvents() | node26.HasEvents());
			}
			{
				node7.SetHasEvents(node7.HasEvents() | node15.HasEvents());
			}
			{
				// The folds unwind from the inside out (node7 into node13, then node13 into
				// node2), so each parent reads a child flag that already covers the child's whole
				// subtree.
				node13.SetHasEvents(node13.HasEvents() | node7.HasEvents());
			}
			{
				node2.SetHasEvents(node2.HasEvents() | node13.HasEvents());
			}
			// IfElse 16 is the failure branch of IfElse 2: it runs Sequence 18 if Condition 17
			// succeeds, otherwise Action 25.
			IfElse node16 = new IfElse();
			node16.SetClassNameString("IfElse");
			node16.SetId(16);
			node2.AddChild(node16);
			Condition_bt_roammonster_node17 node17 = new Condition_bt_roammonster_node17();
			node17.SetClassNameString("Condition");
			node17.SetId(17);
			node16.AddChild(node17);
			{
				node16.SetHasEvents(node16.HasEvents() | node17.HasEvents());
			}
			Sequence node18 = new Sequence();
			node18.SetClassNameString("Sequence");
			node18.SetId(18);
			node16.AddChild(node18);
			Condition_bt_roammonster_node19 node19 = new Condition_bt_roammonster_node19();
			node19.SetClassNameString("Condition");
			node19.SetId(19);
			node18.AddChild(node19);
			{
				node18.SetHasEvents(node18.HasEvents() | node19.HasEvents());
			}
			// The selector picks one of its weighted children, DecoratorWeight 21 or 23, for each
			// wrapping a single action.
			SelectorProbability_bt_roammonster_node20 node20 = new SelectorProbability_bt_roammonster_node20();
			node20.SetClassNameString("SelectorProbability");
			node20.SetId(20);
			// The text names CharacterAgent's GetRandom method, called on the running agent
			// (Self).
			node20.Initialize("Self.behaviac::CharacterAgent::GetRandom()");
			node18.AddChild(node20);
			DecoratorWeight_bt_roammonster_node21 node21 = new DecoratorWeight_bt_roammonster_node21();
			node21.SetClassNameString("DecoratorWeight");
			node21.SetId(21);
			node20.AddChild(node21);
			Action_bt_roammonster_node22 node22 = new Action_bt_roammonster_node22();
			node22.SetClassNameString("Action");
			node22.SetId(22);
			node21.AddChild(node22);
			{
				node21.SetHasEvents(node21.HasEvents() | node22.HasEvents());
			}
			{
				node20.SetHasEvents(node20.HasEvents() | node21.HasEvents());
			}
			DecoratorWeight_bt_roammonster_node23 node23 = new DecoratorWeight_bt_roammonster_node23();
			node23.SetClassNameString("DecoratorWeight");
			node23.SetId(23);
			node20.AddChild(node23);
			Action_bt_roammonster_node24 node24 = new Action_bt_roammonster_node24();
			node24.SetClassNameString("Action");
			node24.SetId(24);
			node23.AddChild(node24);
			{
				node23.SetHasEvents(node23.HasEvents() | node24.HasEvents());
			}
			{
				node20.SetHasEvents(node20.HasEvents() | node23.HasEvents());
			}
			{
				node18.SetHasEvents(node18.HasEvents() | node20.HasEvents());
			}
			{
				node16.SetHasEvents(node16.HasEvents() | node18.HasEvents());
			}
			Action_bt_roammonster_node25 node25 = new Action_bt_roammonster_node25();
			node25.SetClassNameString("Action");
			node25.SetId(25);
			node16.AddChild(node25);
			{
				node16.SetHasEvents(node16.HasEvents() | node25.HasEvents());
			}
			{
				// IfElse 16's flag is final only here, after Action 25 has been added.
				node2.SetHasEvents(node2.HasEvents() | node16.HasEvents());
			}
			{
				node0.SetHasEvents(node0.HasEvents() | node2.HasEvents());
			}
			{
				// This last fold lets the tree report whether any node anywhere below it has
				// events.
				bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());
			}
			return true;
		}
    }

	/// <summary>
	/// Condition 1 of the self-explosion tree. It succeeds when FindEnemyTarget returns true, and
	/// as the root IfElse's condition it chooses between the enemy branch (IfElse 12) and the
	/// patrol branch (IfElse 10).
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Condition_bt_selfexplosionmonster_node1 : Condition
	{
		public Condition_bt_selfexplosionmonster_node1()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The cast throws InvalidCastException when the agent is not a CharacterAgent, and a
			// null agent passes the cast and then throws NullReferenceException at the call.
			bool bResult = ((behaviac.CharacterAgent)pAgent).FindEnemyTarget( );
			
			
			// Only a true result gives BT_SUCCESS, and this condition never reports BT_RUNNING, so
			// it settles within one update.
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Condition 13 succeeds when IsCanTriggerDiePassive returns true, which sends IfElse 12 to
	/// ToDie instead of MoveToTarget.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Condition_bt_selfexplosionmonster_node13 : Condition
	{
		public Condition_bt_selfexplosionmonster_node13()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsCanTriggerDiePassive( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	[GeneratedTypeMetaInfo]
	class Action_bt_selfexplosionmonster_node14 : Action
	{
		public Action_bt_selfexplosionmonster_node14()
		{
		
			// No fixed result is set here; update_impl below returns the agent call's status
			// directly.
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// Whatever status ToDie returns becomes this node's result and, through IfElse 12 and
			// the root IfElse, the tree's result.
			return ((behaviac.CharacterAgent)pAgent).ToDie( );
		}
	}

	/// <summary>
	/// The failure branch of IfElse 12: when an enemy is found but the die passive cannot trigger,
	/// the monster moves toward its target.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Action_bt_selfexplosionmonster_node15 : Action
	{
		public Action_bt_selfexplosionmonster_node15()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).MoveToTarget( );
		}
	}

	/// <summary>
	/// Condition 2 succeeds when IsInPatrolRange returns true; on failure IfElse 10 runs
	/// MoveToInitPos instead of the patrol sequence.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Condition_bt_selfexplosionmonster_node2 : Condition
	{
		public Condition_bt_selfexplosionmonster_node2()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsInPatrolRange( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	[GeneratedTypeMetaInfo]
	class Condition_bt_selfexplosionmonster_node9 : Condition
	{
		public Condition_bt_selfexplosionmonster_node9()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsPatrol( );
			
			
			// This test is inverted: IsPatrol returning true gives BT_FAILURE, which stops
			// Sequence 8 before the random choice, while false lets the choice run.
			if (!(bResult == false))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// The probability selector that picks between the RandomMove and DoIdle weight branches.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class SelectorProbability_bt_selfexplosionmonster_node5 : SelectorProbability
	{
		public SelectorProbability_bt_selfexplosionmonster_node5()
		{	
			// The constructor already parses the method text; the builder calls Initialize again
			// with the same string, and that second call replaces m_method with a new parse.
			Initialize("Self.behaviac::CharacterAgent::GetRandom()");
		}

		public void Initialize(string method)
		{
			
			// AgentMeta.ParseMethod turns the "Self.behaviac::CharacterAgent::GetRandom()" text
			// into the method descriptor kept in m_method.
			m_method = AgentMeta.ParseMethod(method);
		}
	}

	[GeneratedTypeMetaInfo]
	class DecoratorWeight_bt_selfexplosionmonster_node4 : DecoratorWeight
	{
		public DecoratorWeight_bt_selfexplosionmonster_node4()
		{
		
			m_bDecorateWhenChildEnds = false;
		}

		protected override int GetWeight(Agent pAgent)
		{
			// The weight is fixed at 50 and its sibling node6 also returns 50, so each branch gets
			// 50 of a total of 100: RandomMove and DoIdle are equally likely.
			return 50;
		}
	}

	[GeneratedTypeMetaInfo]
	class Action_bt_selfexplosionmonster_node3 : Action
	{
		public Action_bt_selfexplosionmonster_node3()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// RandomMove's status is passed back to the weight decorator above it.
			return ((behaviac.CharacterAgent)pAgent).RandomMove( );
		}
	}

	[GeneratedTypeMetaInfo]
	class DecoratorWeight_bt_selfexplosionmonster_node6 : DecoratorWeight
	{
		public DecoratorWeight_bt_selfexplosionmonster_node6()
		{
		
			m_bDecorateWhenChildEnds = false;
		}

		protected override int GetWeight(Agent pAgent)
		{
			// This matches node4's 50; raising it to 150 would make DoIdle three times as likely
			// as RandomMove (150 vs 50 of 200).
			return 50;
		}
	}

	[GeneratedTypeMetaInfo]
	class Action_bt_selfexplosionmonster_node7 : Action
	{
		public Action_bt_selfexplosionmonster_node7()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).DoIdle( );
		}
	}

	[GeneratedTypeMetaInfo]
	class Action_bt_selfexplosionmonster_node11 : Action
	{
		public Action_bt_selfexplosionmonster_node11()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// This is the failure branch of IfElse 10, run when no enemy is found and the monster
			// is outside its patrol range.
			return ((behaviac.CharacterAgent)pAgent).MoveToInitPos( );
		}
	}
	public static class bt_selfexplosionmonster
    {
		/// <summary>
		/// Traced cases: an enemy is found and IsCanTriggerDiePassive is true → ToDie. An enemy is
		/// found but that check is false → MoveToTarget. No enemy, in patrol range and not
		/// patrolling → RandomMove or DoIdle at 50/50. No enemy and out of range → MoveToInitPos.
		/// No enemy, in range but already patrolling → Sequence 8 fails at Condition 9 and no
		/// action runs. Every path returns true.
		/// </summary>
		public static bool build_behavior_tree(BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("selfexplosionmonster");
			bt.IsFSM = (false);
			// The root is an IfElse rather than a Sequence, so exactly one of IfElse 12 and IfElse
			// 10 runs on each evaluation.
			IfElse node0 = new IfElse();
			node0.SetClassNameString("IfElse");
			node0.SetId(0);
			bt.AddChild(node0);
			Condition_bt_selfexplosionmonster_node1 node1 = new Condition_bt_selfexplosionmonster_node1();
			node1.SetClassNameString("Condition");
			node1.SetId(1);
			node0.AddChild(node1);
			{
				node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
			}
			IfElse node12 = new IfElse();
			node12.SetClassNameString("IfElse");
			node12.SetId(12);
			node0.AddChild(node12);
			Condition_bt_selfexplosionmonster_node13 node13 = new Condition_bt_selfexplosionmonster_node13();
			node13.SetClassNameString("Condition");
			node13.SetId(13);
			node12.AddChild(node13);
			{
				node12.SetHasEvents(node12.HasEvents() | node13.HasEvents());
			}
			// Attached second under IfElse 12, which makes ToDie the success branch; MoveToTarget,
			// attached next, is the failure branch.
			Action_bt_selfexplosionmonster_node14 node14 = new Action_bt_selfexplosionmonster_node14();
			node14.SetClassNameString("Action");
			node14.SetId(14);
			node12.AddChild(node14);
			{
				node12.SetHasEvents(node12.HasEvents() | node14.HasEvents());
			}
			Action_bt_selfexplosionmonster_node15 node15 = new Action_bt_selfexplosionmonster_node15();
			node15.SetClassNameString("Action");
			node15.SetId(15);
			node12.AddChild(node15);
			{
				node12.SetHasEvents(node12.HasEvents() | node15.HasEvents());
			}
			{
				node0.SetHasEvents(node0.HasEvents() | node12.HasEvents());
			}
			IfElse node10 = new IfElse();
			node10.SetClassNameString("IfElse");
			node10.SetId(10);
			node0.AddChild(node10);
			Condition_bt_selfexplosionmonster_node2 node2 = new Condition_bt_selfexplosionmonster_node2();
			node2.SetClassNameString("Condition");
			node2.SetId(2);
			node10.AddChild(node2);
			{
				node10.SetHasEvents(node10.HasEvents() | node2.HasEvents());
			}
			// Condition 9 comes first, so the random choice is reached only when IsPatrol returns
			// false.
			Sequence node8 = new Sequence();
			node8.SetClassNameString("Sequence");
			node8.SetId(8);
			node10.AddChild(node8);
			Condition_bt_selfexplosionmonster_node9 node9 = new Condition_bt_selfexplosionmonster_node9();
			node9.SetClassNameString("Condition");
			node9.SetId(9);
			node8.AddChild(node9);
			{
				node8.SetHasEvents(node8.HasEvents() | node9.HasEvents());
			}
			SelectorProbability_bt_selfexplosionmonster_node5 node5 = new SelectorProbability_bt_selfexplosionmonster_node5();
			node5.SetClassNameString("SelectorProbability");
			node5.SetId(5);
			// node5's constructor already parses this same method text, so the parse is repeated
			// here.
			node5.Initialize("Self.behaviac::CharacterAgent::GetRandom()");
			node8.AddChild(node5);
			DecoratorWeight_bt_selfexplosionmonster_node4 node4 = new DecoratorWeight_bt_selfexplosionmonster_node4();
			node4.SetClassNameString("DecoratorWeight");
			node4.SetId(4);
			node5.AddChild(node4);
			Action_bt_selfexplosionmonster_node3 node3 = new Action_bt_selfexplosionmonster_node3();
			node3.SetClassNameString("Action");
			node3.SetId(3);
			node4.AddChild(node3);
			{
				node4.SetHasEvents(node4.HasEvents() | node3.HasEvents());
			}
			{
				node5.SetHasEvents(node5.HasEvents() | node4.HasEvents());
			}
			DecoratorWeight_bt_selfexplosionmonster_node6 node6 = new DecoratorWeight_bt_selfexplosionmonster_node6();
			node6.SetClassNameString("DecoratorWeight");
			node6.SetId(6);
			node5.AddChild(node6);
			Action_bt_selfexplosionmonster_node7 node7 = new Action_bt_selfexplosionmonster_node7();
			node7.SetClassNameString("Action");
			node7.SetId(7);
			node6.AddChild(node7);
			{
				node6.SetHasEvents(node6.HasEvents() | node7.HasEvents());
			}
			{
				node5.SetHasEvents(node5.HasEvents() | node6.HasEvents());
			}
			{
				node8.SetHasEvents(node8.HasEvents() | node5.HasEvents());
			}
			{
				node10.SetHasEvents(node10.HasEvents() | node8.HasEvents());
			}
			// Attached third under IfElse 10, which makes MoveToInitPos its failure branch.
			Action_bt_selfexplosionmonster_node11 node11 = new Action_bt_selfexplosionmonster_node11();
			node11.SetClassNameString("Action");
			node11.SetId(11);
			node10.AddChild(node11);
			{
				node10.SetHasEvents(node10.HasEvents() | node11.HasEvents());
			}
			{
				node0.SetHasEvents(node0.HasEvents() | node10.HasEvents());
			}
			{
				// The flag reaches the tree only after the whole of node0's subtree has been
				// folded in.
				bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());
			}
			return true;
		}
    }

	/// <summary>
	/// Condition 10 of the roam-and-remote tree. It inverts IsDoingAtk: success means no attack is
	/// in progress.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node10 : Condition
	{
		public Condition_bt_roamandremotemonster_node10()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsDoingAtk( );
			
			
			// If IsDoingAtk returns true, the condition reports BT_FAILURE.
			if (!(bResult == false))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node1 : Condition
	{
		public Condition_bt_roamandremotemonster_node1()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).FindEnemyTarget( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Condition 9 succeeds when IsCanRemote returns true.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node9 : Condition
	{
		public Condition_bt_roamandremotemonster_node9()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsCanRemote( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node12 : Condition
	{
		public Condition_bt_roamandremotemonster_node12()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsCanAtk( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Condition 14 uses SelectFitSkill's bool as its test; only a true result gives BT_SUCCESS.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node14 : Condition
	{
		public Condition_bt_roamandremotemonster_node14()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).SelectFitSkill( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Condition 3 succeeds when IsInAtkRange returns true.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node3 : Condition
	{
		public Condition_bt_roamandremotemonster_node3()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsInAtkRange( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Passes UseSkill's status straight back as this node's result.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Action_bt_roamandremotemonster_node28 : Action
	{
		public Action_bt_roamandremotemonster_node28()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).UseSkill( );
		}
	}

	[GeneratedTypeMetaInfo]
	class Action_bt_roamandremotemonster_node29 : Action
	{
		public Action_bt_roamandremotemonster_node29()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).RoamMove( );
		}
	}

	/// <summary>
	/// Node 6 and node 26 make the same MoveToTarget call but are separate classes, because each
	/// generated node id gets its own class.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Action_bt_roamandremotemonster_node6 : Action
	{
		public Action_bt_roamandremotemonster_node6()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).MoveToTarget( );
		}
	}

	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node8 : Condition
	{
		public Condition_bt_roamandremotemonster_node8()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsFollowTarget( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	[GeneratedTypeMetaInfo]
	class Action_bt_roamandremotemonster_node26 : Action
	{
		public Action_bt_roamandremotemonster_node26()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).MoveToTarget( );
		}
	}

	/// <summary>
	/// Passes back MoveToRemotePos's status unchanged.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Action_bt_roamandremotemonster_node27 : Action
	{
		public Action_bt_roamandremotemonster_node27()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).MoveToRemotePos( );
		}
	}

	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node17 : Condition
	{
		public Condition_bt_roamandremotemonster_node17()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsInPatrolRange( );
			
			
			if (!(bResult == true))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// This is also inverted: an IsPatrol result of true yields BT_FAILURE.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Condition_bt_roamandremotemonster_node19 : Condition
	{
		public Condition_bt_roamandremotemonster_node19()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bResult = ((behaviac.CharacterAgent)pAgent).IsPatrol( );
			
			
			if (!(bResult == false))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// The selector draws its random value through the GetRandom method text parsed in Initialize,
	/// both in the constructor and in any later call.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class SelectorProbability_bt_roamandremotemonster_node20 : SelectorProbability
	{
		public SelectorProbability_bt_roamandremotemonster_node20()
		{	
			Initialize("Self.behaviac::CharacterAgent::GetRandom()");
		}

		public void Initialize(string method)
		{
			
			m_method = AgentMeta.ParseMethod(method);
		}
	}

	[GeneratedTypeMetaInfo]
	class DecoratorWeight_bt_roamandremotemonster_node21 : DecoratorWeight
	{
		public DecoratorWeight_bt_roamandremotemonster_node21()
		{
		
			m_bDecorateWhenChildEnds = false;
		}

		protected override int GetWeight(Agent pAgent)
		{
			// Together with node23's 50, this makes RandomMove (node22) and DoIdle (node24)
			// equally likely.
			return 50;
		}
	}

	[GeneratedTypeMetaInfo]
	class Action_bt_roamandremotemonster_node22 : Action
	{
		public Action_bt_roamandremotemonster_node22()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).RandomMove( );
		}
	}

	[GeneratedTypeMetaInfo]
	class DecoratorWeight_bt_roamandremotemonster_node23 : DecoratorWeight
	{
		public DecoratorWeight_bt_roamandremotemonster_node23()
		{
		
			m_bDecorateWhenChildEnds = false;
		}

		protected override int GetWeight(Agent pAgent)
		{
			return 50;
		}
	}

	[GeneratedTypeMetaInfo]
	class Action_bt_roamandremotemonster_node24 : Action
	{
		public Action_bt_roamandremotemonster_node24()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).DoIdle( );
		}
	}

	/// <summary>
	/// Passes back MoveToInitPos's status, which gives the node its result without any change.
	/// </summary>
	[GeneratedTypeMetaInfo]
	class Action_bt_roamandremotemonster_node25 : Action
	{
		public Action_bt_roamandremotemonster_node25()
		{
		
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((behaviac.CharacterAgent)pAgent).MoveToInitPos( );
		}
	}
}
