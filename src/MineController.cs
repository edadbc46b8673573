/*
 * Spawns heroes for the local player. After checking for endgame and enough mana, it pays the cost
 * and takes spawnNumber characters from the pool at the spawner, each with a small x jitter and
 * set to manual attack. It then plays the first tower's spawn animation and reports the new mana
 * and the card slot.
 */
using UnityEngine;

public class MineController : PlayerController
{
    public override void RequestSpawnHeroes(int idCharacter, int index)
    {
        if (isEndgame)
        {
            return;
        }

        int hashId = DataConfig.HASH_ID_HEORES[idCharacter];

        if (currentMana < dicDataCharacter[idCharacter].manaCost)
        {
            return;
        }

        currentMana -= dicDataCharacter[idCharacter].manaCost;

        for (int i = 0; i < dataController.shopdataController.listDataHeroes[hashId].spawnNumber; i++)
        {
            BaseCharacterController character = ObjectPoolManager.instance.SpawnCharacter(idCharacter);

            var deltaPos = Random.Range(-0.1f, 0.1f);

            tempVector3 = pointSpawner.position;
            tempVector3.x += deltaPos;

            character.mtrans.position = tempVector3;
            character.mGameObj.SetActive(true);
            character.Init(this);

            character.stateParameter.isAttackAuto = false;

            listCharacter.Add(character);
        }

        listTower[0].AniSpawnEnemy();

        // Mana is truncated when sent: 7.6 remaining is reported as 7.
        EventGamePlayManager.instance.SendUpdateStateMana((int)currentMana);
        EventGamePlayManager.instance.SendResponseSpawnHeroes(index);
    }
}
