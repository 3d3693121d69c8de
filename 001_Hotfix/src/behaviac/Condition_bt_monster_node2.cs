/*
 * Condition that calls SelectFitSkill and succeeds only when that call returns true.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_monster_node2 : Condition
    {
		public Condition_bt_monster_node2()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool returnValue = ((CharacterAgent)(pAgent)).SelectFitSkill();
			bool opr = (bool)(true);
			// The call runs before the comparison, so whatever it does happens even when the
			// condition fails.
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
