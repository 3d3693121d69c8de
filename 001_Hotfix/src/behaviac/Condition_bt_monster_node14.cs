/*
 * Condition that succeeds only when IsInPatrolRange returns true; a false result gives BT_FAILURE,
 * and the condition finishes in the tick it is evaluated.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_monster_node14 : Condition
    {
		public Condition_bt_monster_node14()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool returnValue = ((CharacterAgent)(pAgent)).IsInPatrolRange();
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
