/// <summary>Defines if ownership of a PhotonView can be taken or requested and if the current owner the the master needs to implement an ownership request.</summary>
public enum OwnershipOption
{
    /// <summary>Ownership is fixed. Instantiated objects stick with their creator, scene objects always belong to the Master Client.</summary>
    Fixed,

    /// <summary>Ownership can be taken away from the current owner who can't object.</summary>
    Takeover,

    /// <summary>Ownership can be requested with PhotonView.RequestOwnership but must be approved by the current owner.</summary>
    Request
}
