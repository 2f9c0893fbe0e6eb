// Stand-in for Unity's AndroidJavaClass: a static Java call prints one line saying what was called.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public void CallStatic(string methodName, params object[] args)
		{
			EngineHost.Device("AndroidJavaClass(" + className + ").CallStatic(" + methodName + ", \"" + string.Join("\", \"", args) + "\")");
		}
	}
}
