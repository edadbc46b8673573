/*
 * The knight's controller. It attaches a KnightStateController and chooses metal hurt and death
 * sounds. It exposes SetGhost so the attack state can toggle the serialized SkeletonGhost trail
 * during its dash.
 */
using DG.Tweening;
using UnityEngine;
using Spine.Unity.Modules;

public class KnightController : BaseCharacterController
{
    #region Init
    /// <summary>
    /// Must be assigned in the inspector, since SetGhost uses it directly.
    /// </summary>
    [SerializeField]
    private SkeletonGhost ghoster;
    public override void InitFisrt()
    {
        isInitFirst = true;
        this.infoParameter = new CharacterInfoParameter();
        this.stateParameter = new CharacterStateParameter();
        this.stateController = this.mGameObj.AddComponent<KnightStateController>();
        this.stateController.InitConstant(this);
    }
    public void SetGhost(bool isEnable)
    {
        this.ghoster.ghostingEnabled = isEnable;
    }
    #endregion

    #region Sound
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.Knight_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }
    #endregion
}
