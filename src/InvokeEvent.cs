/// <summary>
/// Handler signature taking any number of untyped arguments, matching the fragments' event
/// callbacks.
/// </summary>
public delegate void InvokeEvent(params object[] invokeParams);
