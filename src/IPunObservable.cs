using UnityEngine;

/// <summary>
/// Implemented by components a PhotonView observes. One method serves both sides: the stream tells
/// whether this client writes or reads, and reads must take values in the order they were written.
/// </summary>
public interface IPunObservable
{
    /// <summary>Called by PUN several times per second, so that your script can write and read synchronization data for the PhotonView.</summary>
    /// <remarks>
    /// This method will be called in scripts that are assigned as Observed component of a PhotonView.<br/>
    ///
    /// Implementing this method, you can customize which data a PhotonView regularly synchronizes.
    /// Your code defines what is being sent (Writing) and how your code handles received data (Reading).
    ///
    /// While writing property values (in OnPhotonSerializeView), make sure that you don't use anything that could consume
    /// a lot of performance and time, as code that runs in this method directly affects your performance
    /// and bandwidth (if you send a lot data).
    /// </remarks>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
