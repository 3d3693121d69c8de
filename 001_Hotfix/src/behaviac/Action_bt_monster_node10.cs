/*
 * Action that behaves the same as the node 6 action: it returns MoveToTarget's status unchanged,
 * as a separate node instance.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Action_bt_monster_node10 : Action
	{
        public Action_bt_monster_node10()
        {
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((CharacterAgent)(pAgent)).MoveToTarget();
		}
    };
}
