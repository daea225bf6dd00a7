// Stand-in for the Android side of the game (UnityEngine's AndroidJavaClass/AndroidJavaObject and
// the game's Java plug-in behind them): device answers from settings, tips printed, and a billing
// stand-in that answers unpaid. Only a test's own call sets BillingPaid; then a purchase calls the
// listener object's callback method with the item's code, as the plug-in does through
// UnitySendMessage.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Whether the device has a network (GetNetAvalible).</summary>
        public static bool NetAvalible = Environment.GetEnvironmentVariable("BALLOON_NET") != "0";

        /// <summary>The SIM's IMSI (GetIMSINum).</summary>
        public static string IMSI = Environment.GetEnvironmentVariable("BALLOON_IMSI") ?? "460001234567890";

        /// <summary>Billing answers unpaid unless a test sets this.</summary>
        public static bool BillingPaid;

        string m_listenerObject;
        string m_listenerMethod;

        public void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "init":
                    m_listenerObject = (string)args[0];
                    m_listenerMethod = (string)args[1];
                    break;
                case "InitAppInfo":
                    break;
                case "ShowTips":
                    Console.WriteLine("[tips] " + args[0] + ": " + args[1]);
                    break;
                case "BuyItemWithID":
                case "BuyItem":
                case "BuyItemWithAppInfo":
                    Buy((string)args[0]);
                    break;
                default:
                    throw new Exception("No method " + methodName + " on the activity");
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "GetNetAvalible":
                    return (T)(object)NetAvalible;
                case "GetIMSINum":
                    return (T)(object)IMSI;
                default:
                    throw new Exception("No method " + methodName + " on the activity");
            }
        }

        void Buy(string code)
        {
            if (!BillingPaid)
            {
                Console.WriteLine("[billing] " + code + ": unpaid, nothing granted");
                return;
            }
            Console.WriteLine("[billing] " + code + ": paid");
            GameObject listener = GameObject.Find(m_listenerObject);
            if (listener != null) listener.SendMessage(m_listenerMethod, code);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static AndroidJavaObject s_activity = new AndroidJavaObject();

        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)s_activity;
        }
    }
}
