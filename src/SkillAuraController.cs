using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the hero ids whose strength aura is active and the summed rate, so units spawned later can
/// receive it.
/// </summary>
public class SkillAuraController : MonoBehaviour {


    [HideInInspector]
    public List<int> listIDHeroesActiveStrengAura = new List<int>();

    private float totalRateUpStrengAure;

	private PlayerController playerController;

	public void Init(PlayerController playerController) {
		this.playerController = playerController;
	}

	/// <summary>
	/// A repeated id is ignored, so each id adds its rate to the total only once.
	/// </summary>
	public void ActiveStrengAura (int id, float rateUp) {
		if (this.listIDHeroesActiveStrengAura.Contains (id)) {
			return;
		}

		FunctionHelper.ShowDebugColor ("Add Active Streng aura");
		this.listIDHeroesActiveStrengAura.Add (id);
		for (int i = 0; i < playerController.listCharacter.Count; i++) {
			playerController.listCharacter [i].characterBehaviorController.ActiveStrengAura (this.listIDHeroesActiveStrengAura, rateUp);
		}

		this.totalRateUpStrengAure += rateUp;
	}

	/// <summary>
	/// The aura is removed only when no character with this id is left in listCharacter, and only if
	/// it was active; its id and rate are dropped, so a later unit gets it no more.
	/// </summary>
	public void DisableStrengAura(int id, float rateUP) {
		bool isDisableAura = true;
		for (int i = 0; i < playerController.listCharacter.Count; i++) {
			if (playerController.listCharacter [i].idCharacter == id) {
				isDisableAura = false;
			}
		}


		FunctionHelper.ShowDebugColor ("Disable Active Streng aura");
		if (isDisableAura && this.listIDHeroesActiveStrengAura.Remove (id)) {
			for (int i = 0; i < playerController.listCharacter.Count; i++) {
				playerController.listCharacter [i].characterBehaviorController.DisableStrengAura (this.listIDHeroesActiveStrengAura, rateUP);
			}
			this.totalRateUpStrengAure -= rateUP;
		}
	}

	/// <summary>
	/// New units get the combined rate of all active auras in one call.
	/// </summary>
	public void CheckEffectSkillAura (BaseCharacterController characterController) {
		if (this.listIDHeroesActiveStrengAura.Count > 0) {
			characterController.characterBehaviorController.ActiveStrengAura (this.listIDHeroesActiveStrengAura, totalRateUpStrengAure);
		}
	}
}
