/// <summary>
/// Coarse states of a client's connection to a server.
/// </summary>
public enum ConnectionState
{
    /// <summary>Not connected. As final act of disconnecting, the client also goes into this state.</summary>
    Disconnected,

    /// <summary>Transitional state while connecting to a server.</summary>
    Connecting,

    /// <summary>An operational connection to a Photon server is established.</summary>
    Connected,

    /// <summary>State before a clean disconnect, while the low level connection is still active.</summary>
    Disconnecting,

    /// <summary>Transition state while initializing the app and its connection(s).</summary>
    InitializingApplication
}
