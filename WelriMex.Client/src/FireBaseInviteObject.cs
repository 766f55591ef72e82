/*
 * Registers Firebase Invites handlers when its object starts and keeps the object alive across
 * scene loads, so links received later are still handled. Each received deep link is stored in
 * PlayerPrefs under kDeepLinkSaveString. When the link contains utm_campaign=openpromo, the
 * utm_source value is also stored under kDeepLinkPromotionString, and the static
 * isPromotionCodeEnable flag is set for other code to read.
 */
using UnityEngine;
using System;
using Firebase;
using Firebase.Invites;

public class FireBaseInviteObject : MonoBehaviour
{
    //keystring to get deeplink from player prefs
    public static string kDeepLinkSaveString = "luckystrike_firebase_deeplink";
    public static string kDeepLinkPromotionString = "luckystrike_firebase_deeplink_promotion";

    /// <summary>
    /// Stays false until a promotion deep link has been parsed, and nothing in this class sets it
    /// back to false.
    /// </summary>
    public static bool isPromotionCodeEnable = false;
    void Start()
    {
        DontDestroyOnLoad(gameObject);

        //create and Init app
        Firebase.FirebaseApp newApp = Firebase.FirebaseApp.Create();
        //attach to this event to fetch deeplink
        FirebaseInvites.InviteReceived += OnInviteReceived;

        //listener on deeplink fail to fetch or attach this listener before initailisation
        //https://firebase.google.com/docs/dynamic-links/android#check-for-a-deferred-deep-link
        FirebaseInvites.InviteNotReceived += OnInviteNotReceived;

        FirebaseInvites.ErrorReceived += OnErrorReceived;
    }

    private void OnInviteReceived(object sender, InviteReceivedEventArgs e)
    {
        if (e.InvitationId != String.Empty)
        {
            FirebaseInvites.ConvertInvitationAsync(e.InvitationId)
            .ContinueWith(convertTask =>
            {
                if (convertTask.IsCanceled)
                {
                }
                else if (convertTask.IsFaulted)
                {
                }
                else if (convertTask.IsCompleted)
                {

                }
            });
        }
        if(e.DeepLink != null)
        {
            //save deeplink into player prefs
            PlayerPrefs.SetString(kDeepLinkSaveString, e.DeepLink.ToString());
            if (e.DeepLink.ToString().Contains("utm_campaign=openpromo"))
            {
                string[] NEWLINE = { "&" };
                string[] lstString = e.DeepLink.ToString().Split(NEWLINE,StringSplitOptions.None);
                foreach(string text in lstString)
                {
                    if (text.Contains("utm_source"))
                    {
                        string[] splitCampaignString = text.Split('=');
                        PlayerPrefs.SetString(kDeepLinkPromotionString,splitCampaignString[1]);
                        isPromotionCodeEnable = true;
                    }
                }
            }
        }

    }

    private void OnInviteNotReceived(object sender, EventArgs e)
    {
    }

    private void OnErrorReceived(object sender, InviteErrorReceivedEventArgs e)
    {
    }

}
