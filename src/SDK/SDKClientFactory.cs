/*
 * Builds the SDK, interstitial and banner clients; it has no platform check, so each one is always
 * the Android JNI-backed implementation.
 */
using SDK.Common;

namespace SDK
{
    internal class SDKClientFactory
    {
        internal static SDKClient GetISDKClient(ISDKListener listener)
        {
            return new SDK.Android.AndroidSDKClient(listener);
        }
        internal static IntertitialAdClient GetIAdClient(IAdListener listener)
        {
            return new SDK.Android.AndroidInterstitialAdClient(listener);
        }
        internal static BannerAdClient GetIAdBannerClient()
        {
            return new SDK.Android.AndroidBannerAdClient();
        }
    }
}
