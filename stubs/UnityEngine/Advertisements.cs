// Stand-in for the engine's ad service: always ready; showing an ad prints that one played.
namespace UnityEngine.Advertisements {

	public static class Advertisement {

		public static bool IsReady() {
			return true;
		}

		public static void Show() {
			Engine.Print("[ad] a video ad played");
		}
	}
}
