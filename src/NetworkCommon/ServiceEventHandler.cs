namespace NetworkCommon
{
/// <summary>
/// 业务类: hooks for subclasses
/// </summary>
public abstract partial class Service
{
	/// <summary>
	/// Called by ClearService once the commands are unregistered.
	/// </summary>
	protected virtual void ClearEventHandler()
	{
	}
}
}
