/*
 * Action whose status is exactly what MoveToTarget returns, so the movement itself decides
 * success, failure or running.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Action_bt_monster_node6 : Action
	{
        public Action_bt_monster_node6()
        {
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((CharacterAgent)(pAgent)).MoveToTarget();
		}
    };
}
