// Stand-in for the live-ops popup plugin's Unity side: the listener interface that receives popup
// clicks, and the Java proxy that forwards them. No native popup exists here, so no click comes.
using UnityEngine;

namespace NorreNor.SolmemexLiveOpsPopupEventManager
{
	public interface SolmemexLiveOpsPopupUnityEventListener
	{
		void onPopupClick();
		void onCancelPopupBtnClick();
	}

	public class AJPLiveOpsPopupUnityEventListener
	{
		SolmemexLiveOpsPopupUnityEventListener m_listener;

		public AJPLiveOpsPopupUnityEventListener(SolmemexLiveOpsPopupUnityEventListener listener)
		{
			m_listener = listener;
		}
	}
}
