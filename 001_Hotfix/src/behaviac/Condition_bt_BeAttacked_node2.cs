/*
 * Condition that passes the tree's local to IsSwtichTarget and succeeds only when that call
 * returns true.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_BeAttacked_node2 : Condition
    {
		public Condition_bt_BeAttacked_node2()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// This is the same variable id that the follow action reads, so both nodes see one
			// value.
			CharacterAgent _local_task_param_0 = pAgent.GetVariable<CharacterAgent>((uint)2009726548);
			bool returnValue = ((CharacterAgent)(pAgent)).IsSwtichTarget(_local_task_param_0);
			bool opr = (bool)(true);
			bool result = (returnValue == opr);

			if (!result)
			{
				return EBTStatus.BT_FAILURE;
			}
			else
			{
				return EBTStatus.BT_SUCCESS;
			}
		}
    };
}
