// Stand-in for the Reign plug-in's marketing part: outside a device it opens the editor URL.
namespace Reign {
	public enum MarketingStores { GooglePlay }

	public class MarketingDesc {
		public string Editor_URL;
		public string Win8_PackageFamilyName;
		public string WP8_AppID;
		public string iOS_AppID;
		public string BB10_AppID;
		public MarketingStores Android_MarketingStore;
		public string Android_GooglePlay_BundleID;
		public string Android_Amazon_BundleID;
		public string Android_Samsung_BundleID;
	}

	public static class MarketingManager {
		public static void OpenStoreForReview(MarketingDesc desc){
			UnityEngine.Application.OpenURL(desc.Editor_URL);
		}
	}
}
