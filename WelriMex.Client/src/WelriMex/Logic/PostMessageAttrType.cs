using System.Collections.Generic;

namespace WelriMex.Logic
{
	/// <summary>
	/// kString is 1 and kStringBag is 2, by position.
	/// </summary>
	public enum PostMessageAttrType
	{
		kInvalid = 0,
		kString,				// 문자열을 담고 있는 경우
		kStringBag,				// List<string>을 담고 있는 경우
	}
}
