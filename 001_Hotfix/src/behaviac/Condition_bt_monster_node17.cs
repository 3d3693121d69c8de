/*
 * Condition that succeeds only when IsPatrol returns false, so the check passes while the agent is
 * not patrolling.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_monster_node17 : Condition
    {
		public Condition_bt_monster_node17()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool returnValue = ((CharacterAgent)(pAgent)).IsPatrol();
			bool opr = (bool)(false);
			// The comparison with false inverts the call: a true result from IsPatrol gives
			// BT_FAILURE.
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
