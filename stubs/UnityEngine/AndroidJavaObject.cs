// Stand-in for Unity's AndroidJavaObject: a Java object of the device.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }
	}
}
