/// <summary>Options of how verbose PUN's logging is.</summary>
public enum PhotonLogLevel
{
    /// <summary>This way, the Photon Client libraries will log only errors.</summary>
    ErrorsOnly,

    /// <summary>Logs some information (e.g. when connecting to a new server). Useful when debugging your games.</summary>
    Informational,

    /// <summary>Best for debugging. This makes the Photon Client libraries log almost everything. May be a bit too verbose sometimes.</summary>
    Full
}
