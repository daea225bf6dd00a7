/// <summary>
/// 继承该类的子集 严格控制,不要跨程序调用模型数据
/// </summary>
public abstract class BaseModel : NormalNotifier
{
    protected BaseModel()
    {
    }

    /// <summary>
    /// The data arguments are ignored here; overrides should call base to keep BindEvents running.
    /// </summary>
    public virtual void InitData(params object[] data)
    {
        BindEvents();
    }

    public override void BindEvents()
    {

    }
    /// <summary>
    /// 游戏开始中调用
    /// </summary>
    public virtual void GameStart(params object[] obj)
    {

    }
    /// <summary>
    /// 游戏结束中调用
    /// </summary>
    public virtual void GameOver(params object[] obj)
    {

    }
    /// <summary>
    /// 游戏资源加载完成后调用
    /// </summary>
    public virtual void GameLoaded(params object[] obj)
    {

    }
}
