// A plain stand-in for the ad service, not the service itself: asking for an interstitial writes a line.
using System;

public class AdsManager {
	static AdsManager shared = new AdsManager();

	public static AdsManager SharedObject () { return shared; }

	public void ShowChartboostInterstitial () { Console.WriteLine("ad: interstitial asked for"); }
}
