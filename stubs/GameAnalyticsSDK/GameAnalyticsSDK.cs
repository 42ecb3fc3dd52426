// Stand-in for the GameAnalytics Unity SDK: src only names its namespace in a using, so the namespace is all there is.
namespace GameAnalyticsSDK
{
    // A namespace without types does not exist for other assemblies; this type makes `using GameAnalyticsSDK;` resolve.
    internal static class Placeholder { }
}
