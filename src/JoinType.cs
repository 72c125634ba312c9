/// <summary>
/// Lists the ways a client can enter a room.
/// </summary>
internal enum JoinType
{
    /// <summary>
    /// Creates a new room.
    /// </summary>
    CreateRoom,
    /// <summary>
    /// Joins a specific room.
    /// </summary>
    JoinRoom,
    /// <summary>
    /// Joins a random room.
    /// </summary>
    JoinRandomRoom,
    /// <summary>
    /// Joins a room or creates it if it doesn't exist yet.
    /// </summary>
    JoinOrCreateRoom
};
