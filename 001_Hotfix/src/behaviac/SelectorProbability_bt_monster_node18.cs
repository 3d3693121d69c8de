/*
 * Probability selector that asks the agent's GetRandom method for the random value it uses to
 * choose among its weighted children.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class SelectorProbability_bt_monster_node18 : SelectorProbability
    {
		public SelectorProbability_bt_monster_node18()
        {
			Initialize("Self.behaviac::CharacterAgent::GetRandom()");
		}

		public void Initialize(string method)
		{
			this.m_method = AgentMeta.ParseMethod(method);
		}
    };
}
