/// <summary>
/// An empty state that adds nothing to BaseCharacterState's behavior.
/// </summary>
public class DieStateCharacter : BaseCharacterState
{
	public DieStateCharacter ()
	{
		
	}
}
