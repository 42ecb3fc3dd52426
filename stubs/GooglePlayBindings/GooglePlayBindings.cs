// Stand-in for the Google Play Games plugin's Android bindings (Com.Google.Android.Gms.*): the types that
// src/KodCs/GooglePlayInterfejsi.cs names, without members; there is no Google Play sign-in service here.
// Result, ResultCallback<R>, PlayerStats, Stats and Stats_LoadPlayerStatsResult are in src itself.
namespace Com.Google.Android.Gms.Common.Api
{
    public class GoogleApiClient { }

    public class PendingResult<R> { }

    public class Status { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
