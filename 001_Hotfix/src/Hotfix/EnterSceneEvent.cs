/*
 * Events raised on scene entry; None is the default zero value.
 */
namespace Hotfix
{
    public enum EnterSceneEvent
	{
        None,
        PlaybackEnd,
        ShowJiesuan
	}
}
