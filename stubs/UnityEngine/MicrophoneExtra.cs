// Stand-in for Unity (UnityEngine): Microphone, on a device with no microphone: there are no devices and nothing is recorded.
namespace UnityEngine
{
	public sealed class Microphone
	{
		public static string[] devices { get { return new string[0]; } }
		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { return null; }
		public static void End(string deviceName) { }
	}
}
