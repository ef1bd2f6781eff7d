// Stand-in for the billing SDK (PayBuild): no payment is made, so every purchase answers "Fail";
// only a test's own call may set Result to "Success".
using System;

namespace PayBuild
{
    public class PayBuildPayManage
    {
        public static PayBuildPayManage Instance = new PayBuildPayManage();
        public string Result = "Fail";

        public void Pay(int payCode, Action<string> callBack)
        {
            UnityEngine.Debug.Log("PayBuild pay " + payCode + ": " + Result);
            callBack(Result);
        }
    }
}
