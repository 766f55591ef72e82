using UnityEngine;
using System;

namespace NorreNor
{
    namespace SolmemexLiveOpsPopupEventManager
    {
        /// <summary>
        /// Receives popup callbacks through the explicitly implemented listener interface and
        /// re-raises them as C# events, with this instance as the sender and empty event arguments.
        /// </summary>
        internal class LiveOpsPopupEventManager : SolmemexLiveOpsPopupUnityEventListener
        {

            /// <summary>
            /// Starting with an empty delegate lets the event be raised even when nothing has
            /// subscribed.
            /// </summary>
            public event EventHandler<EventArgs> OnPopupClick = delegate { };
            public event EventHandler<EventArgs> OnCancelPopupBtnClick = delegate { };

            LiveOpsPopupEventManagerPlugin mLiveOpsPopupEventManagerPlugin;

            public LiveOpsPopupEventManager()
            {
                // Passing this registers the instance as the listener, so construction also
                // creates the Android-side manager.
                mLiveOpsPopupEventManagerPlugin = new LiveOpsPopupEventManagerPlugin(this);
            }



            /// <summary>
            /// Because the interface is implemented explicitly, this method can be called only
            /// through a SolmemexLiveOpsPopupUnityEventListener reference, not on the class
            /// directly.
            /// </summary>
            void SolmemexLiveOpsPopupUnityEventListener.onPopupClick()
            {
                if (OnPopupClick != null)
                {
                    OnPopupClick(this, EventArgs.Empty);
                }
            }

            void SolmemexLiveOpsPopupUnityEventListener.onCancelPopupBtnClick()
            {
                if (OnCancelPopupBtnClick != null)
                {
                    OnCancelPopupBtnClick(this, EventArgs.Empty);
                }
            }

        }
    }
}


namespace NorreNor
{
    namespace SolmemexLiveOpsPopupEventManager
    {
        internal class LiveOpsPopupEventManagerPlugin
        {
            /// <summary>
            /// Holding this reference keeps the Java-side manager reachable for as long as the
            /// plugin exists.
            /// </summary>
            private AndroidJavaObject popupEventMgrAndroidObject;

            public LiveOpsPopupEventManagerPlugin(SolmemexLiveOpsPopupUnityEventListener listener)
            {
                var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                // The current Android activity is read from the UnityPlayer static field and
                // passed to the Java constructor with the wrapped listener.
                var unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
                this.popupEventMgrAndroidObject = new AndroidJavaObject("com.prirelin.unity.plugin.SolmemexLiveOpsPopupEventManager", new object[] { unityActivity, new AJPLiveOpsPopupUnityEventListener(listener) });
            }

        }
    }
}
