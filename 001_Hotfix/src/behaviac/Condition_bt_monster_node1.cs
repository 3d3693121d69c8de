/*
 * Condition that calls FindEnemyTarget each time it is evaluated and succeeds only when that call
 * returns true.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_monster_node1 : Condition
    {
		public Condition_bt_monster_node1()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool returnValue = ((CharacterAgent)(pAgent)).FindEnemyTarget();
			bool opr = (bool)(true);
			// Any false result maps to BT_FAILURE; this condition never reports running.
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
