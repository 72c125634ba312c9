/// <summary>Type of lobby, which determines the matchmaking features available in it.</summary>
public enum LobbyType : byte
{
    /// <summary>Default lobby type.</summary>
    Default = 0,

    /// <summary>Rooms can be filtered with an SQL-like WHERE clause.</summary>
    SqlLobby = 2,

    /// <summary>Lobby used for asynchronous random matchmaking.</summary>
    AsyncRandomLobby = 3
}
