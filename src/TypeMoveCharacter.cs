/// <summary>
/// How a hero moves: walkers are hit by ground attacks, flyers only by attacks that reach them.
/// </summary>
public enum TypeMoveCharacter
{
    GROUND = 0,
    FLY = 1,
}
