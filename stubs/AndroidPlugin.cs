// Stand-in for the game's Android plug-in: ad banner, billing, SMS charge, free-coin offers, the
// rating page and analytics. Each call is printed. It answers every purchase, SMS charge and free-coin
// offer unpaid, sending SetBuyFail or GetFreeCoinsFail with the item's name to the scene's objects as
// the plug-in's UnitySendMessage does. Nothing in it can be switched to paid.
using System;
using UnityEngine;

public class AndroidPlugin
{
	public static bool bannerShown;

	public static void ShowHideAdBanner(bool show)
	{
		bannerShown = show;
		Console.WriteLine("AndroidPlugin.ShowHideAdBanner " + show);
	}

	public static void Purchase(string item)
	{
		Answer("Purchase", item, "SetBuyFail");
	}

	public static void SMSCharge(string item)
	{
		Answer("SMSCharge", item, "SetBuyFail");
	}

	public static void GetFreeCoin(string item)
	{
		Answer("GetFreeCoin", item, "GetFreeCoinsFail");
	}

	public static void Rate(string address)
	{
		Console.WriteLine("AndroidPlugin.Rate " + address);
	}

	public static void OnEvent(string name)
	{
		Console.WriteLine("AndroidPlugin.OnEvent " + name);
	}

	private static void Answer(string call, string item, string answer)
	{
		Console.WriteLine("AndroidPlugin." + call + " " + item);
		foreach (GameObject gameObject in Engine.objects.ToArray())
		{
			if (gameObject.active)
			{
				Engine.Send(gameObject, answer, new object[] { item }, false);
			}
		}
	}
}
