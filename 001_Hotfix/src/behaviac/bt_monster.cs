/*
 * Builds the "monster" behavior tree in place on the BehaviorTree it is given, then returns true.
 * Nodes are created top-down and attached to their parents with AddChild, so the order of these
 * calls sets each child's position among its siblings. Once a node's subtree is finished, its
 * HasEvents flag is ORed into its parent's flag, and the flags climb this way up to bt at the end.
 * Each flag update therefore has to come after the child's own subtree is complete.
 */
using System;

namespace behaviac
{
	public static class bt_monster
	{

		/// <summary>
		/// The root is a Sequence whose first child is a condition gate and whose second child is
		/// an IfElse. If the gate fails, the Sequence stops before the IfElse is evaluated.
		/// </summary>
		public static bool build_behavior_tree(BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("monster");
			bt.IsFSM = (false);
			Sequence node0 = new Sequence();
			node0.SetClassNameString("Sequence");
			node0.SetId(20);
			bt.AddChild(node0);
			{
				// Each node's SetId value, not its local variable name, matches the numeric suffix
				// of its class: node24 here gets id 11 and is a Condition_bt_monster_node11.
				Condition_bt_monster_node11 node24 = new Condition_bt_monster_node11();
				node24.SetClassNameString("Condition");
				node24.SetId(11);
				node0.AddChild(node24);
				node0.SetHasEvents(node0.HasEvents() | node24.HasEvents());
			}
			// An IfElse uses its children in the order they are added: first the condition, then
			// the branch run on success, then the branch run on failure.
			IfElse node1 = new IfElse();
			node1.SetClassNameString("IfElse");
			node1.SetId(0);
			node0.AddChild(node1);
			{
				Condition_bt_monster_node1 node2 = new Condition_bt_monster_node1();
				node2.SetClassNameString("Condition");
				node2.SetId(1);
				node1.AddChild(node2);
				node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());
			}
			Sequence node3 = new Sequence();
			node3.SetClassNameString("Sequence");
			node3.SetId(12);
			node1.AddChild(node3);
			{
				Condition_bt_monster_node3 node4 = new Condition_bt_monster_node3();
				node4.SetClassNameString("Condition");
				node4.SetId(3);
				node3.AddChild(node4);
				node3.SetHasEvents(node3.HasEvents() | node4.HasEvents());
			}
			IfElse node5 = new IfElse();
			node5.SetClassNameString("IfElse");
			node5.SetId(7);
			node3.AddChild(node5);
			{
				Condition_bt_monster_node2 node6 = new Condition_bt_monster_node2();
				node6.SetClassNameString("Condition");
				node6.SetId(2);
				node5.AddChild(node6);
				node5.SetHasEvents(node5.HasEvents() | node6.HasEvents());
			}
			// This is the then-branch of IfElse id 7, and it is itself an IfElse with a condition
			// and two actions.
			IfElse node7 = new IfElse();
			node7.SetClassNameString("IfElse");
			node7.SetId(5);
			node5.AddChild(node7);
			{
				Condition_bt_monster_node9 node8 = new Condition_bt_monster_node9();
				node8.SetClassNameString("Condition");
				node8.SetId(9);
				node7.AddChild(node8);
				node7.SetHasEvents(node7.HasEvents() | node8.HasEvents());
			}
			{
				Action_bt_monster_node4 node9 = new Action_bt_monster_node4();
				node9.SetClassNameString("Action");
				node9.SetId(4);
				node7.AddChild(node9);
				node7.SetHasEvents(node7.HasEvents() | node9.HasEvents());
			}
			{
				Action_bt_monster_node6 node10 = new Action_bt_monster_node6();
				node10.SetClassNameString("Action");
				node10.SetId(6);
				node7.AddChild(node10);
				node7.SetHasEvents(node7.HasEvents() | node10.HasEvents());
			}
			// This runs only after all three of node7's children are attached, so node7's flag
			// already covers them when it is folded into node5.
			node5.SetHasEvents(node5.HasEvents() | node7.HasEvents());
			Sequence node11 = new Sequence();
			node11.SetClassNameString("Sequence");
			node11.SetId(13);
			node5.AddChild(node11);
			{
				Condition_bt_monster_node8 node12 = new Condition_bt_monster_node8();
				node12.SetClassNameString("Condition");
				node12.SetId(8);
				node11.AddChild(node12);
				node11.SetHasEvents(node11.HasEvents() | node12.HasEvents());
			}
			{
				Action_bt_monster_node10 node13 = new Action_bt_monster_node10();
				node13.SetClassNameString("Action");
				node13.SetId(10);
				node11.AddChild(node13);
				node11.SetHasEvents(node11.HasEvents() | node13.HasEvents());
			}
			node5.SetHasEvents(node5.HasEvents() | node11.HasEvents());
			node3.SetHasEvents(node3.HasEvents() | node5.HasEvents());
			node1.SetHasEvents(node1.HasEvents() | node3.HasEvents());
			// This is the third child of node1, so this subtree is the branch taken when the
			// condition with id 1 fails.
			IfElse node14 = new IfElse();
			node14.SetClassNameString("IfElse");
			node14.SetId(16);
			node1.AddChild(node14);
			{
				Condition_bt_monster_node14 node15 = new Condition_bt_monster_node14();
				node15.SetClassNameString("Condition");
				node15.SetId(14);
				node14.AddChild(node15);
				node14.SetHasEvents(node14.HasEvents() | node15.HasEvents());
			}
			// This is the then-branch of node14: a Sequence that reaches the random selector only
			// if its first condition, id 17, succeeds.
			Sequence node16 = new Sequence();
			node16.SetClassNameString("Sequence");
			node16.SetId(15);
			node14.AddChild(node16);
			{
				Condition_bt_monster_node17 node17 = new Condition_bt_monster_node17();
				node17.SetClassNameString("Condition");
				node17.SetId(17);
				node16.AddChild(node17);
				node16.SetHasEvents(node16.HasEvents() | node17.HasEvents());
			}
			// This selector picks one of its two DecoratorWeight children at random. Initialize is
			// passed the agent method string that serves as the random source.
			SelectorProbability_bt_monster_node18 node18 = new SelectorProbability_bt_monster_node18();
			node18.SetClassNameString("SelectorProbability");
			node18.SetId(18);
			node18.Initialize("Self.behaviac::CharacterAgent::GetRandom()");
			node16.AddChild(node18);
			{
				DecoratorWeight_bt_monster_node19 node19 = new DecoratorWeight_bt_monster_node19();
				node19.SetClassNameString("DecoratorWeight");
				node19.SetId(19);
				node18.AddChild(node19);
				{
					Action_bt_monster_node21 node20 = new Action_bt_monster_node21();
					node20.SetClassNameString("Action");
					node20.SetId(21);
					node19.AddChild(node20);
					node19.SetHasEvents(node19.HasEvents() | node20.HasEvents());
				}
				node18.SetHasEvents(node18.HasEvents() | node19.HasEvents());
			}
			{
				DecoratorWeight_bt_monster_node22 node21 = new DecoratorWeight_bt_monster_node22();
				node21.SetClassNameString("DecoratorWeight");
				node21.SetId(22);
				node18.AddChild(node21);
				{
					Action_bt_monster_node23 node22 = new Action_bt_monster_node23();
					node22.SetClassNameString("Action");
					node22.SetId(23);
					node21.AddChild(node22);
					node21.SetHasEvents(node21.HasEvents() | node22.HasEvents());
				}
				node18.SetHasEvents(node18.HasEvents() | node21.HasEvents());
			}
			node16.SetHasEvents(node16.HasEvents() | node18.HasEvents());
			node14.SetHasEvents(node14.HasEvents() | node16.HasEvents());
			{
				// This is the else branch of node14, reached when the condition with id 14 fails.
				Action_bt_monster_node24 node23 = new Action_bt_monster_node24();
				node23.SetClassNameString("Action");
				node23.SetId(24);
				node14.AddChild(node23);
				node14.SetHasEvents(node14.HasEvents() | node23.HasEvents());
			}
			node1.SetHasEvents(node1.HasEvents() | node14.HasEvents());
			node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
			// This is the last step: by now node0 carries the events flag of the whole tree.
			bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());
			return true;
		}
	}
}
