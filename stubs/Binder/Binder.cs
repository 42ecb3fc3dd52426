// Stand-in for the game's iOS native bridge (Binder, static calls into the iOS app's native code).
// There is no iOS device here: every call reaches nothing and returns at once.
public static class Binder
{
    public static void RazneFunkcije(string command) { }        // would ask the iOS side to run the named action (permissions, settings)
    public static void SnimiFajl(string path) { }               // would upload the saved game file to the cloud
    public static void SnimiFajloveSaClauda(string folder) { }  // would download the saved game files from the cloud into the folder
}
