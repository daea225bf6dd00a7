using UnityEngine;

namespace Common
{
    /// <summary>
    /// Trace output of the network helpers.
    /// </summary>
    public static class CommonTrace
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }
    }
}
