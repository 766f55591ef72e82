// Stand-in for the Facebook SDK for Unity (Facebook.Unity), a sign-in stand-in: Init completes,
// but nobody is ever logged in (no access token) and every login or payment reports cancelled.
// App events (ActivateApp, LogPurchase) record nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IPayResult : IResult
	{
	}

	public class AccessToken
	{
		// Nobody is logged in, so there is no current token.
		public static AccessToken CurrentAccessToken { get; private set; }

		public string TokenString { get; private set; }
		public string UserId { get; private set; }
	}

	class CancelledResult : ILoginResult, IPayResult
	{
		public string Error { get { return null; } }
		public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object> { { "cancelled", true } };
		public bool Cancelled { get { return true; } }
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void ActivateApp()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			if (callback != null)
			{
				callback(new CancelledResult());
			}
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			LogInWithReadPermissions(permissions, callback);
		}

		public static void LogOut()
		{
		}

		public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
		{
		}

		public static class Canvas
		{
			public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
			{
				if (callback != null)
				{
					callback(new CancelledResult());
				}
			}
		}
	}
}

namespace Facebook.Unity.Example
{
	// The SDK example's menu base: there is no immediate-mode GUI here, so no button is ever
	// pressed and typed text stays as it is.
	public abstract class MenuBase : MonoBehaviour
	{
		protected abstract void GetGui();

		protected bool Button(string label)
		{
			return false;
		}

		protected void LabelAndTextField(string label, ref string text)
		{
		}

		protected void HandleResult(IResult result)
		{
			Debug.Log(result == null ? "Null Response" : result.Cancelled ? "Cancelled Response" : "Error Response: " + result.Error);
		}
	}
}
