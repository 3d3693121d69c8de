/*
 * Action that returns RandomMove's status unchanged, so the wandering step's own success, failure
 * or running decides this node.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Action_bt_monster_node21 : Action
	{
        public Action_bt_monster_node21()
        {
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((CharacterAgent)(pAgent)).RandomMove();
		}
    };
}
