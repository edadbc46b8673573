/*
 * Runs the knight's attacks, each with its own sound. The long attack's hit turns on ghosting and
 * dashes the knight along x to short-range distance from posTarget in 0.1 seconds. It then
 * finishes with the short attack's hit.
 */
using UnityEngine;
using DG.Tweening;

public class AttackKnightState : AttackCharacterState
{
    private Coroutine coFastMoveToObject;
    private KnightController knightController;
    #region Ngoại công
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.Knight_S1_SOUND);
    }
    #endregion

    #region Ngoại công tầm xa
    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.Knight_S2_SOUND);
    }

    #endregion

    #region Nội công
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.Knight_S3_SOUND);
    }

    #endregion

    protected override void AttackLongEnforce()
    {
        base.AttackLongEnforce();
        // The cast is done on first use and cached.
        if(this.knightController == null)
        {
            this.knightController = (KnightController)this.characterController;
        }
        this.knightController.SetGhost(true);
        Vector3 pos = this.characterController.mtrans.position;
        float dis = this.characterController.infoParameter.rangerAttackShort;
        // The destination is the target x plus the short range times direction. Example: target x
        // = 10, range 1.5 and direction -1 give 8.5.
        pos.x = this.characterController.infoParameter.posTarget.x + dis * this.characterController.direction;

        // The short hit runs only when the tween completes, so it lands after the dash.
        this.characterController.mtrans.DOMoveX(pos.x, 0.1f).OnComplete(OnSkillS2Done);
    }

    private void OnSkillS2Done()
    {
        this.knightController.SetGhost(false);
        this.AttackShortEnforce();
    }
}
