// Stand-in for AdNetwork, the game's ad plug-in: ads are an outside service, so each call prints
// what was asked, and the links are built from the game's own product prefix and site.
using UnityEngine;

public class AdNetwork
{
    public static void Chartboost_Interstitial_Show() => Debug.Log("Ad: Chartboost_Interstitial_Show");

    public static void Show_Interstitials_Iron_nd_AdMob() => Debug.Log("Ad: Show_Interstitials_Iron_nd_AdMob");

    public static void Game_Over_Pause_Ads() => Debug.Log("Ad: Game_Over_Pause_Ads");

    public static void hideAdmob() => Debug.Log("Ad: hideAdmob");

    public static string rateUsLink() => "https://play.google.com/store/apps/details?id=com.shark.hunting.deep.one";

    public static string moreAppsLink() => "http://lansavio.example/games.html";
}
