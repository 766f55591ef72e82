using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
	//
	// Summary:
	//     Represents different operation modes available for the FPS Counter.
	public enum OperationMode : byte
	{
		//
		// Summary:
		//     System is disabled, so it won't get update calls and won't fire any events or
		//     modify counter's text at all. You may want to disable FPS Counter via Disabled
		//     operation mode instead of directly deactivating its game object to make it able
		//     to receive events and keep internal logic update cycle one quant before the
		//     object will be deactivated.
		//
		// Remarks:
		//     Disabled operation mode is set by default when counter with Start On Mode configured
		//     with Manual option is not started yet, then it automatically switches to Start
		//     On Mode operation mode.
		Disabled = 0,
		//
		// Summary:
		//     Makes FPS Counter operate in the background. All the watching happens normally
		//     and events are fired. However counter's text is not modified.
		Background = 1,
		//
		// Summary:
		//     Default operation mode. Everything is working, fine.
		Normal = 2,
	}
}
