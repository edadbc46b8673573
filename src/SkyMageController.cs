/*
 * Sets up a sky mage character. First-time init creates fresh parameter objects, adds and
 * initialises its state controller, and hands itself to the weapon collider. It also supplies the
 * hurt and die sounds.
 */
using UnityEngine;
using Spine;

public class SkyMageController : BaseCharacterController {

    public WeaponSkyMageController weaponController;

    #region Start Variable
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<SkyMageStateController>();
        stateController.InitConstant(this);
        // weaponController must already be assigned on this component; AttackSkyMageState fetches
        // it from here later.
        weaponController.Init(this);
    }
    #endregion

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.SKY_MAGE_DIE_SOUND);
    }

}
