// Stand-in for the IGAWorks Unity plugin for Android (NorreNor.IgaworksUnityPluginAOS):
// analytics and live-ops calls that record nothing and show no popup.
namespace NorreNor
{
	public static class IgaworksUnityPluginAOS
	{
		public static void InitPlugin()
		{
		}

		public static class Common
		{
			public static void startApplication()
			{
			}

			public static void startSession()
			{
			}

			public static void endSession()
			{
			}

			public static void setUserId(string userId)
			{
			}
		}

		public static class LiveOps
		{
			public static void initialize()
			{
			}

			public static void resume()
			{
			}

			public static void enableService(bool enable)
			{
			}

			public static void requestPopupResource()
			{
			}

			public static void flushTargetingData()
			{
			}

			public static void setNotificationIconStyle(string smallIconResourceName, string largeIconResourceName, string argbColor)
			{
			}

			public static void showPopUp(string spaceKey)
			{
			}
		}

		public static class Adbrix
		{
			public enum Currency { KR_KRW }

			public static void firstTimeExperience(string name)
			{
			}

			/// <summary>
			/// The purchase is reported nowhere here, unlike the real plugin, which sends it to
			/// Adbrix as revenue.
			/// </summary>
			public static void purchase(string orderId, string productId, string productName, double price, int quantity, Currency currency, string category)
			{
			}
		}
	}
}
