/*
 * Contract for the SDK client: start it, exit the app, load, check and show exit ads, and set
 * default ad parameters with or without a leading param string.
 */
namespace SDK.Common
{
    interface SDKClient
    {
        void startSDK();
        void exitApp();
        void showTest(string str);
        void showExitAds();
        void loadExitAds();
        bool isExitAdLoaded();
        void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
        void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
    }
}
