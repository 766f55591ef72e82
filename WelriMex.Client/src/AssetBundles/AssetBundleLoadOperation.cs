/*
 * Base for load operations that can be yielded as coroutine enumerators. MoveNext only polls
 * IsDone and never calls Update, and Current is always null.
 */
using System.Collections;

namespace AssetBundles {
	/// =================================================================================
	/// <summary>
	/// AssetBundle로딩 연산에 기본이 되는 클래스
	/// </summary>
	/// =================================================================
	public abstract class AssetBundleLoadOperation : IEnumerator {
		//< public
		public object Current {
			get {
				return null;
			}
		}

		public bool MoveNext() {
			return !IsDone();
		}

		public abstract bool Update();
		public abstract bool IsDone();

		public void Reset() {
		}
	}
}
