/// <summary>How a room is entered when joining.</summary>
public enum JoinMode : byte
{
    /// <summary>Simply join the room. Common usage.</summary>
    Default = 0,
    /// <summary>Tries to join the specified room but may create it when not existing.</summary>
    CreateIfNotExists = 1,
    /// <summary>Joins the room or rejoins it if the player was in it before.</summary>
    JoinOrRejoin = 2,
    /// <summary>Only rejoins a room the player was in before.</summary>
    RejoinOnly = 3
}
