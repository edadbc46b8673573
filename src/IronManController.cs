/*
 * Sets up Iron Man with fresh parameter objects, its own state controller, and its hurt and death
 * sounds.
 */
using UnityEngine;

public class IronManController : BaseCharacterController
{
    /// <summary>
    /// Centre of the box hit by the strike at the end of the special dash.
    /// </summary>
    public Transform transPosS3;
    /// <summary>
    /// Size of that box in world units, 2 by 2 by default.
    /// </summary>
    public Vector2 rangerBoxS3 = new Vector2(2.0f, 2.0f);
    public IronManController()
    {

    }
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        // Added at runtime and then given this controller through InitConstant.
        stateController = mGameObj.AddComponent<IronManStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.IRON_MAN_DIE_SOUND);
    }
}
