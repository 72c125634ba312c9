/// <summary>
/// Holds string identifiers for ten achievements and one driving-points leaderboard as compile-time
/// constants. Each value is its constant name in upper case with an _ID suffix. Because they are
/// const, the values are copied into each calling assembly at compile time.
/// </summary>
public static class LeaderDrivingSchool
{
    public const string achievement_road_learner = "ACHIEVEMENT_ROAD_LEARNER_ID";
    public const string achievement_mistake_avoider = "ACHIEVEMENT_MISTAKE_AVOIDER_ID";
    public const string achievement_professional_driver = "ACHIEVEMENT_PROFESSIONAL_DRIVER_ID";
    public const string achievement_road_master = "ACHIEVEMENT_ROAD_MASTER_ID";
    public const string achievement_risk_taker = "ACHIEVEMENT_RISK_TAKER_ID";
    public const string achievement_extreme_driver = "ACHIEVEMENT_EXTREME_DRIVER_ID";
    public const string achievement_challenge_taker = "ACHIEVEMENT_CHALLENGE_TAKER_ID";
    public const string leaderboard_driving_points = "LEADERBOARD_DRIVING_POINTS_ID";
    public const string achievement_safe_driver = "ACHIEVEMENT_SAFE_DRIVER_ID";
    public const string achievement_law_obeyer = "ACHIEVEMENT_LAW_OBEYER_ID";
    public const string achievement_eligible_instructor = "ACHIEVEMENT_ELIGIBLE_INSTRUCTOR_ID";
}
