/*
 * Action that returns DoIdle's status as is, so resting lasts as long as DoIdle keeps reporting
 * running.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Action_bt_monster_node23 : Action
	{
        public Action_bt_monster_node23()
        {
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((CharacterAgent)(pAgent)).DoIdle();
		}
    };
}
