///<summary>
/// This class lists constants for parameter codes in the payloads used in the Encryption Establishment sequence.
/// </summary>
public static class EncryptionDataParameters
{
    /// <summary>(0) Key to get the mode for encrypted datagrams.</summary>
    public const byte Mode = 0;
    /// <summary>(1) Key for the first secret.</summary>
    public const byte Secret1 = 1;
    /// <summary>(2) Key for the second secret.</summary>
    public const byte Secret2 = 2;
}
