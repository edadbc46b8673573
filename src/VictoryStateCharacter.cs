/*
 * Victory state that adds nothing to BaseCharacterState except an empty constructor.
 */
using UnityEngine;

public class VictoryStateCharacter : BaseCharacterState
{


    public VictoryStateCharacter()
    {
    }
}
