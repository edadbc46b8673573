/*
 * An AI-controlled side. Each frame it refills mana and steps its StatePlayerController. Init
 * gives it a fixed five-hero card list and spawn point from tower index 1. RequestSpawnHeroes
 * charges the hero's base shop manaCost and spawns one pooled character that attacks on its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIController : PlayerController {
	                                   public AIController() {
	}

	/// <summary>
	/// This override skips the base isStart and isEndgame checks and touch handling, so this side
	/// regenerates mana as soon as Init sets isInit.
	/// </summary>
	protected override void Update() {
		UpdateMana ();
		stateController.UpdateState ();
	}

	public override void Init () {
        InitMana ();
		listIdCardBattle = new List<int> { (int)IDHeroes.ID_SKY_MAGE, (int)IDHeroes.ID_SPIDER, (int)IDHeroes.ID_ARCANE_MAGE, (int)IDHeroes.ID_ROGUE, (int)IDHeroes.ID_DWARF_HUNTER} ;
		pointSpawner = sceneManager.listTowerActiveController [1].pointSpawn;
		this.stateController = this.gameObject.AddComponent<StatePlayerController>();
		stateController.Init (this);
		isInit = true;
	}

	public override void RequestSpawnHeroes (int idHeroes, int index) {
		int idInternal = DataConfig.HASH_ID_HEORES [idHeroes];
		if (this.currentMana < DataController.Instance.shopdataController.listDataHeroes [idInternal].manaCost) {
			return;
		}
		this.currentMana -= DataController.Instance.shopdataController.listDataHeroes [idInternal].manaCost;
		BaseCharacterController character = ObjectPoolManager.instance.SpawnCharacter(idHeroes);
		character.mtrans.position = pointSpawner.position;
		character.mGameObj.SetActive (true);
		character.Init(this);
        character.stateParameter.isAttackAuto = true;
        this.listCharacter.Add (character);
	}
}
