// Stand-in for the Everyplay SDK (gameplay video recording and sharing): there is no recorder here, so nothing is ever recorded or played back.
public static class Everyplay
{
	public static bool IsRecording() { return false; }
	public static void StartRecording() { }
	public static void StopRecording() { }
	public static void PlayLastRecording() { }
}
