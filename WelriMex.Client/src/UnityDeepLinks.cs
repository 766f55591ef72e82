using UnityEngine;
using System;

#if UNITY_IOS || UNITY_IPHONE
using System.Runtime.InteropServices;
#endif

public class UnityDeeplinks : MonoBehaviour {

	#if (UNITY_IOS || UNITY_IPHONE) && !UNITY_EDITOR
	[DllImport("__Internal")] static extern void deepLinksInit();
	#endif

    public static event Action deepLinkReceived;
    
    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        #if (UNITY_IOS || UNITY_IPHONE) && !UNITY_EDITOR
		deepLinksInit();
		#endif
    }

    public void onDeeplink(string deeplink)
    {
		if (deeplink.Contains ("utm_campaign=openpromo")) {
			string[] sub1 = deeplink.Split ('&');
			foreach (var v in sub1) {
				if (v.Contains ("utm_source")) {
					string[] sub2 = v.Split ('=');
					PlayerPrefs.SetString (FireBaseInviteObject.kDeepLinkPromotionString, sub2 [1]);
					FireBaseInviteObject.isPromotionCodeEnable = true;
				} 
			}
		}

        if(deepLinkReceived != null)
            deepLinkReceived();
    }
}
