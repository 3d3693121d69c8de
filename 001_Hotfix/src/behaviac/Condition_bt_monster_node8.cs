/*
 * Condition that succeeds only when IsFollowTarget returns true; a false result gives BT_FAILURE,
 * and the condition never reports running.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_monster_node8 : Condition
    {
		public Condition_bt_monster_node8()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool returnValue = ((CharacterAgent)(pAgent)).IsFollowTarget();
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
