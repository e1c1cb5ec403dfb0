// Stand-in for the TapForTap ad banner: no network and no key check; showing and removing the
// banner print a line.
using System;

public enum TapForTapVerticalAlignment { BOTTOM }

public enum TapForTapHorizontalAlignment { CENTER }

public static class TapForTap
{
	public static void initialize(string apiKey) { }

	public static void CreateAdView(TapForTapVerticalAlignment vertical, TapForTapHorizontalAlignment horizontal)
	{
		Console.WriteLine("ad banner " + vertical + " " + horizontal);
	}

	public static void RemoveAdView()
	{
		Console.WriteLine("ad banner removed");
	}
}
