// Stand-in for Unity's Android bridge (plain): there is no device, so calls do nothing and return default values.
// Only reached when Application.isEditor is false.
namespace UnityEngine {
	public class AndroidJavaObject {
		public AndroidJavaObject(string className) { }
		public T Call<T>(string methodName, params object[] args) => default;
		public void Call(string methodName, params object[] args) { }
		public T GetStatic<T>(string fieldName) => default;
		public T CallStatic<T>(string methodName, params object[] args) => default;
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
