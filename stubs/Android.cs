// Stand-in for the Android side of the game, behind Unity's AndroidJavaObject: it prints each call,
// and answers NewRequestExchangeCode(receiverName, methodName, key) from the exchange-code server
// stand-in through the named scene object, as UnitySendMessage does.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className)
        {
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android " + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "NewRequestExchangeCode")
            {
                GameObject.Find((string)args[0]).SendMessage((string)args[1], ExchangeCodeServer.Request((string)args[2]));
            }
        }
    }
}
