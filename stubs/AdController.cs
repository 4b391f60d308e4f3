// Stand-in for the display ad service: it shows no ad and prints one line a call.
using System;

public static class AdController {
	public const string TYPE_DISPLAY = "display";

	public static void initAdWithSectionId(string sectionId, string type) {
		Console.WriteLine("AdController initAdWithSectionId " + sectionId + " " + type);
	}

	public static void loadAd() {
		Console.WriteLine("AdController loadAd");
	}
}
