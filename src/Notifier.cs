/*
 * Contract for a keyed event hub, where raising, registering and deleting each take a string key.
 */
using JsonFx.Json;

public interface Notifier
{
    void RaiseEvent(string key, params object[] invokeParams);

    void RegistEvent(string key, InvokeEvent invokeEvent);

    void DeleteEvent(string key, InvokeEvent invokeEvent);
}
