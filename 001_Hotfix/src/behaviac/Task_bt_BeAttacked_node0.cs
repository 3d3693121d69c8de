/*
 * Root task of the BeAttacked tree, bound to the agent's BeAttacked method; the method's argument
 * goes into the tree's local.
 */
namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class Task_bt_BeAttacked_node0 : Task
    {
        public Task_bt_BeAttacked_node0()
        {
            m_task = AgentMeta.ParseMethod("Self.behaviac::CharacterAgent::BeAttacked(null)");
			m_bHTN = false;
        }
    };
}
