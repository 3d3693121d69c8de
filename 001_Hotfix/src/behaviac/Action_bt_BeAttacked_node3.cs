/*
 * Action that makes the agent follow the character held in the tree's local by calling
 * SetFollowTarget.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Action_bt_BeAttacked_node3 : Action
	{
        public Action_bt_BeAttacked_node3()
        {
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// Success is returned whatever SetFollowTarget does, so this step never fails or keeps
			// running.
			CharacterAgent _local_task_param_0 = pAgent.GetVariable<CharacterAgent>((uint)2009726548);
			((CharacterAgent)(pAgent)).SetFollowTarget(_local_task_param_0);
			return EBTStatus.BT_SUCCESS;
		}
    };
}
