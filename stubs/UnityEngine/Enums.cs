// Stand-ins for the Unity enums and constants the scripts use.
namespace UnityEngine
{
	public enum KeyCode { None, Escape, Space, Return }
	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public static class SleepTimeout { public const int NeverSleep = -1; }
}
