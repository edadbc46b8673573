/*
 * Sets up the green spider with fresh parameter objects and a SpiderGreenStateController, added at
 * runtime and bound through InitConstant.
 */
using UnityEngine;

public class SpiderGreenController : BaseCharacterController
{
    public SpiderGreenController()
    {

    }

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<SpiderGreenStateController>();
        stateController.InitConstant(this);
    }
}
