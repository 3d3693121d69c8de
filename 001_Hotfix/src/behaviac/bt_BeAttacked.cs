/*
 * Builds the BeAttacked tree: a Task root that holds an IfElse. When the switch check passes, the
 * IfElse runs the follow action; otherwise it runs a Noop. Each node is created, numbered and
 * attached in the fixed order that IfElse depends on.
 */
using System;
using size_t = System.UInt32;

namespace behaviac
{
    public static class bt_BeAttacked
    {
		public static bool build_behavior_tree(BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("BeAttacked");
			//BehaviorNode root on BehaviorTree 0
			bt.IsFSM = (bool)(false);
			{
				// Declares the local, default null, that holds the task's first argument; nodes 2
				// and 3 read it by id.
				bt.AddLocal("behaviac::CharacterAgent", "behaviac.CharacterAgent", "_$local_task_param_$_0", "null");
			}
			{
				Task_bt_BeAttacked_node0 node0 = new Task_bt_BeAttacked_node0();
				node0.SetClassNameString("Task");
				node0.SetId(0);
				bt.AddChild(node0);
				{
					// IfElse uses its children by position: the condition first, then the success
					// branch, then the else branch. Reordering the three blocks below changes the
					// logic.
					IfElse node1 = new IfElse();
					node1.SetClassNameString("IfElse");
					node1.SetId(1);
					node0.AddChild(node1);
					{
						Condition_bt_BeAttacked_node2 node2 = new Condition_bt_BeAttacked_node2();
						node2.SetClassNameString("Condition");
						node2.SetId(2);
						node1.AddChild(node2);
						node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());
					}
					{
						Action_bt_BeAttacked_node3 node3 = new Action_bt_BeAttacked_node3();
						node3.SetClassNameString("Action");
						node3.SetId(3);
						node1.AddChild(node3);
						node1.SetHasEvents(node1.HasEvents() | node3.HasEvents());
					}
					{
						Noop node4 = new Noop();
						node4.SetClassNameString("Noop");
						node4.SetId(4);
						node1.AddChild(node4);
						node1.SetHasEvents(node1.HasEvents() | node4.HasEvents());
					}
					node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
				}
				bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());
			}
			return true;
		}
    };
}
