/*
 * Condition that succeeds only when IsInAtkRange returns true; a false result yields BT_FAILURE,
 * and the condition never returns running.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_monster_node9 : Condition
    {
		public Condition_bt_monster_node9()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool returnValue = ((CharacterAgent)(pAgent)).IsInAtkRange();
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
