/*
 * Contract for showing a banner at an integer position, and hiding it.
 */
using UnityEngine;


namespace SDK.Common
{
    interface BannerAdClient
    {
        void showBanner(int position);
        void hideBanner();

    }
}
