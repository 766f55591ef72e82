/// <summary>
/// Native image-pick error codes numbered 1 to 3, with no member at zero.
/// </summary>
public enum SpasNativeErrorCode
{
	kPicImageUserCanceled = 1,
	kPickImageLoadFailed,
	kPickImageNativeError,
}
