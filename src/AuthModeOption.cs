/// <summary>Options for authentication modes.</summary>
public enum AuthModeOption
{
    /// <summary>
    /// No explicit values, so members are numbered 0 to 2 by position.
    /// </summary>
    Auth,

    AuthOnce,

    AuthOnceWss
}
