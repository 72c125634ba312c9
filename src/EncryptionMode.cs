///<summary>
/// This enum consists of values for the Encryption Mode byte used for datagram encryption.
/// </summary>
public enum EncryptionMode
{
    /// <summary>Byte value 0; Default mode; Only the payload is encrypted.</summary>
    PayloadEncryption = 0,

    /// <summary>Byte value 10; Header and payload (the entire datagram) are encrypted.</summary>
    DatagramEncryption = 10
}
