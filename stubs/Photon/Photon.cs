// Stand-in for the Photon game-server client (not a server): connected or not, and a local player
// whose nickname the host sets. No room or remote player exists.
using UnityEngine;

public class PhotonPlayer
{
    public string NickName { get; set; } = "";
    public override string ToString() => NickName;
}

public static class PhotonNetwork
{
    public static PhotonPlayer player { get; } = new PhotonPlayer();
    public static ConnectionState connectionState { get; private set; }

    public static void ConnectUsingSettings()
    {
        connectionState = ConnectionState.Connected;
        Debug.Log("Photon connected as " + player);
    }

    public static void Disconnect()
    {
        connectionState = ConnectionState.Disconnected;
        Debug.Log("Photon disconnected");
    }
}

public class PhotonView : MonoBehaviour
{
    /// <summary>Every view here is the local player's.</summary>
    public PhotonPlayer owner => PhotonNetwork.player;
}

public class PhotonStream { }
public class PhotonMessageInfo { }
