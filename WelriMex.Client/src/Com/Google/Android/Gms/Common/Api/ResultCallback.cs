using System;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api
{
	//
	// Summary:
	//     An asynchronous callback that receives an object when said object becomes available.
	public interface ResultCallback<R> where R : Result
	{
		//
		// Summary:
		//     Called with a completed command's Com.Google.Android.Gms.Common.Api.Result. This
		//     will only ever be called once.
		//
		// Parameters:
		//   result:
		//     Object containing the end result of a PendingResult.
		void onResult(R arg_Result_1);
	}
}
