/*
 * Empty Config-marked category that serves TaskConfig records through ACategory.
 */
namespace Hotfix.Config
{
	[Config]
	public class TaskConfigCategory : ACategory<TaskConfig>
	{
    }
	
}
