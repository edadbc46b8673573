/*
 * Runs a generic attack. On entry it stops the body, picks the attack type, turns toward the
 * target and plays the matching animation. The hit itself happens when Spine raises the attack
 * event, which HandleEventAni routes to the Enforce method for the current typeAttack. Meanwhile a
 * coroutine waits out the animation, switches to idle and waits the per-type delay from
 * dataCharacter. It then clears isDoingAttack and returns the FSM to moveToTowerState. ieAttack
 * and ieChangeState hold the running coroutines so that a new attack or EndState can stop them.
 */
using System.Collections;
using UnityEngine;

public class AttackCharacterState : BaseCharacterState
{
	protected string nameAttack = StringHelper.EVENT_START_ATTACK;
	protected int typeAttack;
	protected IEnumerator ieAttack;
	protected IEnumerator ieForceAttack;
	protected IEnumerator ieChangeState;
	protected bool isPlayerRequestS3;
	/// <summary>
	/// Sentinel meaning an animation length has not been read yet. Each of the three times is
	/// cached from the first playback of its animation.
	/// </summary>
	protected const float TIME_NOT_SET = -1;
	protected float timeAttackShort = TIME_NOT_SET;
	protected float timeAttackLong = TIME_NOT_SET;
	protected float timeAttackSpecial = TIME_NOT_SET;
	protected Collider2D[] arrayColliderEnemy;

	public override void Init (BaseCharacterController characterController)
	{
		base.Init (characterController);
		// Each Init call adds another subscription, so calling it twice would run HandleEventAni
		// twice per event.
		characterController.aniController.aniSkeleton.state.Event += HandleEventAni;  
	}

	public override void StartState ()
	{
		base.StartState ();
		// Clears leftover movement so the character stands still while attacking.
		characterController.rig2d.velocity = Vector3.zero;
		SetupAttack ();
	}

	public virtual void SetupAttack ()
	{
		typeAttack = (int)characterController.infoParameter.typeAttack;
		// A player request for the special overrides the decided type and skips SetDirection, so
		// the character keeps its current facing.
		if (characterController.stateParameter.isRequestActiveSkillSpecial) {
			typeAttack = (int)TypeAttack.ATTACK_SPECIAL;
			isPlayerRequestS3 = true;
		} else {
			SetDirection ();
		}
		switch (typeAttack) {
		case (int)TypeAttack.ATTACK_SHORT:
			characterController.stateParameter.isDoingAttack = true;
			AttackShort ();
			break;
		case (int)TypeAttack.ATTACK_LONG:
			characterController.stateParameter.isDoingAttack = true;
			AttackLong ();
			break;
		case (int)TypeAttack.ATTACK_SPECIAL:
			characterController.stateParameter.isDoingAttack = true;
			AttackSpecial ();
			// The request is consumed and the skill stays locked until the cooldown from
			// StartCountDownSkillSpecial ends. GetTypeAttack clears the same flags.
			characterController.stateParameter.isRequestActiveSkillSpecial = false;
			characterController.stateParameter.isAbleSkillSpecial = false;
			characterController.StartCountDownSkillSpecial ();
			break;
		// An unknown type starts no animation and no countdown, so nothing here leads back to
		// moveToTowerState.
		default:
			break;
		}
	}

	protected virtual void SetDirection ()
	{
		// Example: a character at x 2 with a target at x 5 gets direction -1 and localScale.x -1.
		// A target at x 2 counts as the same side. The scale is written only when it differs.
		if (characterController.mtrans.position.x <= characterController.infoParameter.posTarget.x) {
			characterController.direction = -1;
			if (characterController.mtrans.localScale.x != -1) {
				Vector3 scaleNew = characterController.mtrans.localScale;
				scaleNew.x = -1;
				characterController.mtrans.localScale = scaleNew;
			}
		} else {
			characterController.direction = 1;
			if (characterController.mtrans.localScale.x != 1) {
				Vector3 scaleNew = characterController.mtrans.localScale;
				scaleNew.x = 1;
				characterController.mtrans.localScale = scaleNew;
			}
		}
	}

	public virtual void AttackShort ()
	{
		// The animation is set first so that GetTimeAniCurrent reads the length of this attack's
		// animation.
		characterController.aniController.SetAniAttack ();
		if (timeAttackShort == TIME_NOT_SET) {
			timeAttackShort = characterController.aniController.GetTimeAniCurrent ();
		}
		// Stopping the old countdown keeps a single end-of-animation timer when attacks restart.
		if (ieAttack != null) {
			StopCoroutine (ieAttack);
		}
		ieAttack = CountDownEndAniAttack (Yielders.Get (timeAttackShort));
		StartCoroutine (ieAttack);
	}

	protected virtual void AttackShortEnforce ()
	{
		FunctionHelper.ShowDebug (gameObject.name + "Attack ShortEndforce");
		// Hits every collider on layerAttack inside an unrotated box of size rangeBoxAttack1
		// centred on pointAttack1. Characters of the same player are skipped, and so are towers
		// whose idTower equals idPlayer.
		arrayColliderEnemy = Physics2D.OverlapBoxAll (characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack);
		BaseCharacterController otherController;
		TowerController towerController;				
		for (int i = 0; i < arrayColliderEnemy.Length; i++) {
			otherController = arrayColliderEnemy [i].GetComponent<BaseCharacterController> ();
			if (otherController != null) {
				if (characterController.idPlayer != otherController.idPlayer) {
					otherController.AddHP (-characterController.infoParameter.damageShort);
				}
			}
			towerController= arrayColliderEnemy [i].GetComponent<TowerController> ();
			if (towerController != null) {
				if(towerController.idTower!=characterController.idPlayer)
				{
					towerController.AddHp (-characterController.infoParameter.damageShort);
				}
			}
		}
	}

	protected virtual float GetDamageS1 (int starCritical)
	{
		// Example: with starCritical 4, a 4- or 5-star character gets GetDamageCriticalS1(4) and a
		// 3-star one gets plain damageShort. GetDamageS2 and GetDamageS3 follow the same rule.
		if (characterController.infoParameter.star >= starCritical) {
			return characterController.infoParameter.GetDamageCriticalS1 (starCritical);
		}	
		return characterController.infoParameter.damageShort;
	}

	protected float GetDamageS2 (int starCritical)
	{
		if (characterController.infoParameter.star >= starCritical) {
			return characterController.infoParameter.GetDamageCriticalS2 (starCritical);
		}	
		return characterController.infoParameter.damageLong;
	}

	protected float GetDamageS3 (int starCritical)
	{
		if (characterController.infoParameter.star >= starCritical) {
			return characterController.infoParameter.GetDamageCriticalS3 (starCritical);
		}	
		return characterController.infoParameter.damageSpecial;
	}

	public virtual void AttackLong ()
	{
		characterController.aniController.SetAniAttack2 ();
		if (timeAttackLong == TIME_NOT_SET) {
			timeAttackLong = characterController.aniController.GetTimeAniCurrent ();
		}
		if (ieAttack != null) {
			StopCoroutine (ieAttack);
		}
		ieAttack = CountDownEndAniAttack (Yielders.Get (timeAttackLong));
		StartCoroutine (ieAttack);
	}

	/// <summary>
	/// Empty hook; AttackArcherState overrides it to fire an arrow.
	/// </summary>
	protected virtual void AttackLongEnforce ()
	{
	}

	public virtual void AttackSpecial ()
	{
		characterController.aniController.SetAniAttackSpecial ();
		if (timeAttackSpecial == TIME_NOT_SET) {
			timeAttackSpecial = characterController.aniController.GetTimeAniCurrent ();
		}
		if (ieAttack != null) {
			StopCoroutine (ieAttack);
		}
		ieAttack = CountDownEndAniAttack (Yielders.Get (timeAttackSpecial));
		StartCoroutine (ieAttack);
		// Hides the special-ready effect as soon as the special starts.
		characterController.ActiveFxSkillSpecialAvaiable (false);
	}

	protected virtual void AttackSpecialEnforce ()
	{
		FunctionHelper.ShowDebug ("Attack Special Endforce");
	}

	public virtual int GetTypeAttack ()
	{
		// Consumes a pending special request the same way SetupAttack does, including starting the
		// cooldown.
		if (characterController.stateParameter.isRequestActiveSkillSpecial) {
			characterController.stateParameter.isRequestActiveSkillSpecial = false;
			characterController.stateParameter.isAbleSkillSpecial = false;
			characterController.StartCountDownSkillSpecial ();
			return (int)TypeAttack.ATTACK_SPECIAL;
		}
		// A distance below rangeDetectAttackShort gives a short attack. Every other distance gives
		// a long one, including those beyond rangeDetectAttackLong.
		if (characterController.infoParameter.disMinTarget < characterController.dataCharacter.rangeDetectAttackShort) {
			return (int)TypeAttack.ATTACK_SHORT;
		}
		if (characterController.infoParameter.disMinTarget < characterController.dataCharacter.rangeDetectAttackLong) {
			return (int)TypeAttack.ATTACK_LONG;
		}
		return (int)TypeAttack.ATTACK_LONG;
	}

	protected virtual void HandleEventAni (Spine.TrackEntry entry, Spine.Event e)
	{
		// Other Spine events are ignored here; the archer override adds the repeat events.
		if (e.Data.Name == nameAttack) {
			switch (typeAttack) {
			case (int)TypeAttack.ATTACK_SHORT:
				AttackShortEnforce ();
				break;
			case (int)TypeAttack.ATTACK_LONG:
				AttackLongEnforce ();
				break;
			case (int)TypeAttack.ATTACK_SPECIAL:
				AttackSpecialEnforce ();
				break;
			default:
				FunctionHelper.ShowDebugColorRed ("Oke vao event", typeAttack);
				break;
			}
		}
	}

	protected virtual IEnumerator CountDownEndAniAttack (WaitForSeconds timeCountDown)
	{
		// timeCountDown is the cached animation length, so idle is set once the attack animation
		// has played through.
		yield return timeCountDown;
		characterController.aniController.SetAniIdle ();
		// Replaces any pending return-to-move countdown.
		if (ieChangeState != null) {
			StopCoroutine (ieChangeState);
		}
		ieChangeState = CountDownChangeState ();
		StartCoroutine (ieChangeState);
	}

	protected virtual IEnumerator CountDownChangeState ()
	{
		float timeCountDown = 0f;
		// A typeAttack outside the three cases waits 0 seconds.
		switch (typeAttack) {
		case (int)TypeAttack.ATTACK_SHORT:
			timeCountDown = characterController.dataCharacter.delaySpeedS1;
			break;  
		case (int)TypeAttack.ATTACK_LONG:
			timeCountDown = characterController.dataCharacter.delaySpeedS2;
			break; 
		case (int)TypeAttack.ATTACK_SPECIAL:
			timeCountDown = characterController.dataCharacter.delaySpeedS3;
			break;
		}
		yield return Yielders.Get (timeCountDown);
		characterController.stateParameter.isDoingAttack = false;
		// TransitionToState runs EndState on this state, which stops the coroutines; no step
		// follows the call.
		characterController.stateController.TransitionToState ( stateController.moveToTowerState);
	}

	public float GetSpeedWithDistAndAngle (float dist, float engle, float gravity)
	{
		// Converts degrees to radians and aims at a target level with the launch point.
		return LaunchSpeed (dist, 0, gravity, engle * Mathf.Deg2Rad);
	}

	public float LaunchSpeed (float distance, float yOffset, float gravity, float angle)
	{
		// With yOffset 0 this reduces to sqrt(g·d / sin 2θ). Example: d 10, g 9.8 and θ 45° give
		// sqrt(98) ≈ 9.9. At θ 0 on level ground the denominator is 0, and float division gives
		// infinity.
		float velocity = distance * Mathf.Sqrt (gravity) * Mathf.Sqrt (1 / Mathf.Cos (angle)) / Mathf.Sqrt (2 * distance * Mathf.Sin (angle) + 2 * yOffset * Mathf.Cos (angle));
		return velocity;
	}

	public override void EndState ()
	{
		if (ieAttack != null) {
			StopCoroutine (ieAttack);
		}
		if (ieForceAttack != null) {
			StopCoroutine (ieForceAttack);
		}
		if (ieChangeState != null) {
			StopCoroutine (ieChangeState);
		}
		// StopAllCoroutines also covers the three handles. The flags are reset so the next entry
		// starts without a stale special request.
		StopAllCoroutines ();
		characterController.stateParameter.isDoingAttack = false;
		isPlayerRequestS3 = false;
		isStartState = false;
	}
}
