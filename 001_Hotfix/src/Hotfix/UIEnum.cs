namespace Hotfix
{
    public enum SceneType
    {
        None,
        Init, //初始化场景[记载基础公共资源]
        Main, //主场景
        Loading, //加载场景
        Battle, //战斗场景
        Login, //登录场景
        Map //迷雾小镇地图场景
    }

    /// <summary>
    /// 全局session类型，目前有登录服 网关 聊天 以及战斗
    /// </summary>
    public enum SessionType
    {
        Login,
        Gate,
        Chat,
        Battle,
    }

    public enum LoadLevel
    {
        High,
        Mid,
        Low,
        Immediately
    }

    public enum PlayerView
    {
        None,
        City,
        Field,
        Battle
    }
}
