// Stand-in for Unity Ads (namespace UnityEngine.Advertisements), an ad service that can't be had here:
// ready once initialised, and a shown ad writes a line.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string appId, bool testMode) {
			initialized = true;
		}

		public static bool isReady() {
			return initialized;
		}

		public static void Show() {
			Console.WriteLine("Unity Ads: video ad shown");
		}
	}
}
