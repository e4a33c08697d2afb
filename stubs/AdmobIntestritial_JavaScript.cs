// A plain stand-in for the AdMob interstitial plug-in (not its code): showing an interstitial is
// recorded, so that the host can print it.
public static class AdmobIntestritial_JavaScript
{
	public static void showInterstitial () => UnityEngine.Engine.Record ("ad: interstitial");
}
