namespace Com.Google.Android.Gms.Common.Api
{
	//
	// Summary:
	//     Represents the final result of invoking an API method.
	public interface Result
	{
		//
		// Summary:
		//     Returns the status of this result.
		Status getStatus();
	}
}
