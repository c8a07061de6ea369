// Stand-in declarations for plugin types that only the plugin fragments under src/ name: empty.
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Empty here; the plugin's types have members.
	/// </summary>
	public class PlayGamesClientConfiguration { }
	public enum CommonStatusCodes { }
	public class PlayerStats { }
	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch { }
	public class Invitation { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface IConflictResolver { }
	public interface ISavedGameMetadata { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
	public class TokenClient { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class PendingResult<R> { }
	public class GoogleApiClient { }
	public class Status { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject { }
}
