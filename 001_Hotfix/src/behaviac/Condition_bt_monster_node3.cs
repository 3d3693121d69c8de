/*
 * Condition that succeeds only when IsCanAtk returns true and fails otherwise.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_monster_node3 : Condition
    {
		public Condition_bt_monster_node3()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool returnValue = ((CharacterAgent)(pAgent)).IsCanAtk();
			bool opr = (bool)(true);
			// The bool is turned straight into a status, so this check finishes in the same tick
			// it is evaluated.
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
