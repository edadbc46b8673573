/// <summary>
/// Mutable flags that describe a character's runtime condition, such as moving, attacking, dying,
/// stunned or at the end of the game. Init binds the owning character and resets most flags to
/// their defaults. isAttackAuto and isNeverDie keep their current values, and knockback resistance
/// is copied from the character's data.
/// </summary>
public class CharacterStateParameter
{
    public int typeEnforceAttack;
    public bool isMove;
    public bool isDie;
    public bool isVictory;
    public bool isAbleSkillSpecial;
    public bool isRequestActiveSkillSpecial;
    public bool isDoingAttack;
    public bool isReduceDamage;
    public bool isAttackAuto;
    public bool isFisrtActiveSkill = true;
    public bool isEndgame;
    public bool isNeverDie;
    public bool isStun;
    public bool isResistingKnockBlack;
    public BaseCharacterController characterController;

    public void Init(BaseCharacterController characterController)
    {
        this.characterController = characterController;

        typeEnforceAttack = 0;
        isReduceDamage = false;
        isMove = false;
        isDie = false;
        isVictory = false;
        isAbleSkillSpecial = false;
        isRequestActiveSkillSpecial = false;
        isDoingAttack = false;
        isEndgame = false;
        isStun = false;
        isFisrtActiveSkill = true;
        isResistingKnockBlack = characterController.dataCharacter.isResistance;
    }
}
