// Stand-in for the Chartboost ad service: it shows no ad and prints one line a call.
using System;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString() {
			return "Default";
		}
	}

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) {
			Console.WriteLine("Chartboost cacheInterstitial " + location);
		}

		public static void showInterstitial(CBLocation location) {
			Console.WriteLine("Chartboost showInterstitial " + location);
		}

		public static void cacheMoreApps(CBLocation location) {
			Console.WriteLine("Chartboost cacheMoreApps " + location);
		}

		public static void showMoreApps(CBLocation location) {
			Console.WriteLine("Chartboost showMoreApps " + location);
		}
	}
}
