// Stand-in for the game's ad service: each call prints one line naming it, and no ad is shown.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	void Say(string call) { Console.WriteLine("ads: " + call); }

	public void HideAdmobInterstitial() { Say("HideAdmobInterstitial"); }
	public void hideSmartBanner() { Say("hideSmartBanner"); }
	public void showSmartBanner() { Say("showSmartBanner"); }
	public void ShowInterstitail() { Say("ShowInterstitail"); }
	public void Levelpaused() { Say("Levelpaused"); }
	public void levelfailed() { Say("levelfailed"); }
	public void Levelcomplete() { Say("Levelcomplete"); }
}
