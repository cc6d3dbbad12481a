/*
 * Callbacks for the SDK finishing with a code and text, or failing.
 */
namespace SDK.Common
{
    interface ISDKListener
    {
        void onFinish(int intfinish, string str);
        void onError(string str);
    }
}
