/// <summary>
/// Facing of a unit on the lane. LEFT is what GetDirectionToTarget gives when the enemy tower is at
/// a larger x, so the unit moves towards +x.
/// </summary>
public static class DirectionCharacter
{
    public const int LEFT = -1;
    public const int RIGHT = 1;
}
