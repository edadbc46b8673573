/*
 * Plays the sky mage's entrance. The character appears and jumps forward along x toward the
 * nearest enemy ground unit ahead of it. Once the appear animation has had time to play, it
 * switches to moving toward the tower. The jump is capped at half the gap between the first two
 * active towers, or 3.6 when fewer than two exist. Only the local player's mage plays the appear
 * sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IntroSkyMageState : IntroStateCharacter {

    #region Variable
    /// <summary>
    /// Jump cap; the 3.6 default remains when fewer than two towers are active.
    /// </summary>
    private float maxBlink = 3.6f;
    Vector3 tempVector3 = new Vector3(0, 0, 0);
    #endregion
    
    #region Start Variable
	public IntroSkyMageState()
    {

    }

    public override void StartState()
    {
        characterController.aniController.aniSkeleton.ClearState();

        characterController.aniController.SetAniApear();
        // The coroutine reads the animation length right after SetAniApear, before its first
        // yield, so it waits for the appear animation.
        StartCoroutine(ChangeStateMoveToTower());

        // Must run before the cap below so maxBlink reflects the current towers.
        GetMaxBlink();
        float distX = GetDistWithEnemy();
        // Example: with towers 10 apart the cap is 5. An enemy 7 away gives a jump of 5, and one 2
        // away a jump of 2. With no enemy ahead the distance stays 999 and the cap applies.
        if(distX > maxBlink)
        {
            distX = maxBlink;
        }

        tempVector3 = characterController.mtrans.position;
        // LEFT raises x and RIGHT lowers it, matching the side GetDistWithEnemy searches.
        if(characterController.direction == DirectionCharacter.LEFT)
        {
            tempVector3.x += distX;
        }
        else
        {
            tempVector3.x -= distX;
        }
        characterController.mtrans.position = tempVector3;

        if (characterController.idPlayer != StringHelper.ID_PLAYER)
        {
            return;
        }
		AudioAssistant.Shot (StringHelper.SKY_MAGE_APPEAR_SOUND);
    }

    protected override IEnumerator ChangeStateMoveToTower()
    {
        timeIntro = characterController.aniController.GetTimeAniCurrent();
		yield return new WaitForSeconds(timeIntro);
		stateController.TransitionToState(stateController.moveToTowerState);
		yield break;
    }

    #endregion

    #region Float Ani
    private float GetDistWithEnemy()
    {
        // 999 stands for no target found.
        float distance = 999;
        float distMin = 999;

        SceneGameController scene = characterController.playerController.sceneManager;
        PlayerController playerControllerOther;
        if (characterController.playerController.idPlayer == StringHelper.ID_PLAYER)
        {
            playerControllerOther = scene.listPlayerController[StringHelper.ID_ENEMY];
        }
        else
        {
            playerControllerOther = scene.listPlayerController[StringHelper.ID_PLAYER];
        }

        for (int i = 0; i < playerControllerOther.listCharacter.Count; i++)
        {
            if (playerControllerOther.listCharacter[i].dataCharacter.typeMoveCharacter != TypeMoveCharacter.GROUND) continue;
            if (characterController.direction == DirectionCharacter.LEFT)
            {
                // Units behind the mage are skipped. Facing LEFT keeps only enemies at equal or
                // larger x; otherwise only those at equal or smaller x.
                if (characterController.mtrans.position.x > playerControllerOther.listCharacter[i].mtrans.position.x) continue;
            }
            else
            {
                if (characterController.mtrans.position.x < playerControllerOther.listCharacter[i].mtrans.position.x) continue;
            }

            // Distance is measured to the point GetPosXHitChacter offsets from the enemy's x by
            // its rangerBody.
            distance = Mathf.Abs(characterController.mtrans.position.x - GetPosXHitChacter(playerControllerOther.listCharacter[i]));
            if (distance < distMin)
            {
                distMin = distance;
            }
        }
        return distMin;
    }

    private float GetPosXHitChacter(BaseCharacterController character)
    {
        // An enemy facing LEFT is offset toward larger x; otherwise toward smaller x.
        if (character.direction == DirectionCharacter.LEFT)
        {
            return character.mtrans.position.x + character.publicInfo.rangerBody;
        }
        else
        {
            return character.mtrans.position.x - character.publicInfo.rangerBody;
        }
    }

    private void GetMaxBlink()
    {
        List<TowerController> listTower = characterController.playerController.sceneManager.listTowerActiveController;
        if(listTower.Count < 2) return;

        float distMax;
        // Only the first two towers in the list are compared.
        distMax = Mathf.Abs(listTower[0].mtrans.position.x - listTower[1].mtrans.position.x);

        maxBlink = distMax / 2f;
    }
    #endregion
}
