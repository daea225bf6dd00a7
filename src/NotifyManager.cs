/*
 * Provides a program-wide event bus keyed by string. MonoNotifier and NormalNotifier forward
 * RaiseEvent, RegistEvent and DeleteEvent to the static NotifyManager. NotifyManager keeps one
 * multicast InvokeEvent per key and calls it with the raised parameters as a single object array.
 * MonoNotifier components call BindEvents from Start, so subscriptions made there exist only after
 * the Start pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public abstract class MonoNotifier : MonoBehaviour, Notifier{
    public abstract void BindEvents();

    public void RaiseEvent(string key, params object[] invokeParams)
    {
        NotifyManager.RaiseEvent(key, invokeParams);
    }

    public void RegistEvent(string key, InvokeEvent invokeEvent)
    {
        NotifyManager.AddEvent(key, invokeEvent);
    }

    public void DeleteEvent(string key, InvokeEvent invokeEvent)
    {
        NotifyManager.DeleteEvent(key, invokeEvent);
    }


    protected virtual void Start()
    {
        BindEvents();
    }
}
public abstract class NormalNotifier : System.Collections.IEnumerator , Notifier
{
    public abstract void BindEvents();
    public void RaiseEvent(string key, params object[] invokeParams)
    {
        NotifyManager.RaiseEvent(key, invokeParams);
    }

    public void RegistEvent(string key, InvokeEvent invokeEvent)
    {
        NotifyManager.AddEvent(key, invokeEvent);
    }

    public void DeleteEvent(string key, InvokeEvent invokeEvent)
    {
        NotifyManager.DeleteEvent(key, invokeEvent);
    }


    public object Current
    {
        get { throw new System.NotImplementedException(); }
    }

    public bool MoveNext()
    {
        throw new System.NotImplementedException();
    }

    public void Reset()
    {
        throw new System.NotImplementedException();
    }
}


public static class NotifyManager
{

    static Dictionary<string, InvokeEvent> InvokerMap = new Dictionary<string, InvokeEvent>();

    /// <summary>
    /// Adding the same handler twice makes it run twice per raise, and keys are never removed.
    /// </summary>
    public static void AddEvent(string key, InvokeEvent value)
    {
        if (!InvokerMap.ContainsKey(key))
        {
            InvokerMap.Add(key, value);
        }
        else
        {
            InvokerMap[key] += value;
        }
    }

    /// <summary>
    /// Handlers run synchronously in subscription order; if one throws, the rest for that raise do
    /// not run.
    /// </summary>
    public static void RaiseEvent(string key, params object[] invokeParams)
    {
        if (InvokerMap.ContainsKey(key))
        {
            // The value is null once every handler has been removed by DeleteEvent, since the key
            // stays in the map.
            if (InvokerMap[key] != null)
            {
                InvokerMap[key](invokeParams);
            }
            else
            {
                Debug.Log("麻痹,没有注册任何函数");
            }
        }
        else
        {
            Debug.Log("没有此类事件");
        }
    }

    public static void DeleteEvent(string key, InvokeEvent invoker)
    {
        if (InvokerMap.ContainsKey(key))
        {
            InvokerMap[key] -= invoker;
        }
        else
        {
            Debug.Log("没有删你妹啊");
        }
    }
}
