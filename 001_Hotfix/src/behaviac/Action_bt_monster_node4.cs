/*
 * Action that runs UseSkill and hands its status straight back, so a running skill keeps this node
 * active.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Action_bt_monster_node4 : Action
	{
        public Action_bt_monster_node4()
        {
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((CharacterAgent)(pAgent)).UseSkill();
		}
    };
}
