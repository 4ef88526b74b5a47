// Stand-in for the Unity engine's Android bridge (not the engine): the class
// com.unity3d.player.UnityPlayer hands out the Android side's stand-in as currentActivity.
namespace UnityEngine {
	public class AndroidJavaObject {
		public virtual void Call (string methodName, params object[] args) {}

		public virtual T Call<T> (string methodName, params object[] args) {
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		string className;

		public AndroidJavaClass (string className) {
			this.className = className;
		}

		public T GetStatic<T> (string fieldName) where T : class {
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return new AndroidActivity () as T;
			return null;
		}
	}
}
