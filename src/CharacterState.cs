/// <summary>
/// Lists five character movement states, from idle to jumping.
/// </summary>
public enum CharacterState
{
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping
}
