/*
 * Action that returns MoveToInitPos's status unchanged, so the return to the start point ends when
 * that method stops reporting running.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Action_bt_monster_node24 : Action
	{
        public Action_bt_monster_node24()
        {
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((CharacterAgent)(pAgent)).MoveToInitPos();
		}
    };
}
