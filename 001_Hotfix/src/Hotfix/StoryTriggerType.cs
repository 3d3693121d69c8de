/*
 * Story trigger conditions with explicit codes 1 to 4; no member is zero.
 */
namespace Hotfix
{
    public enum StoryTriggerType
    {
        Not_Create_Role = 1,
        Enter_Scene = 2,
        Meet_Npc = 3,
        Finish_Create_Role = 4
    }
}
