/*
 * Handles the archer's attacks. The base class starts each animation and its timing, these
 * overrides add the archer sounds, and the Spine attack event decides what is fired. A short
 * attack damages everything in a box, and a long attack sends one level pooled arrow. A special
 * sends a gravity-affected arrow, and two repeat events fire more arrows. All damage uses star 4
 * as the critical threshold.
 */
using UnityEngine;

public class AttackArcherState : AttackCharacterState
{
	private Vector3 posFire = new Vector3 (0, 0, 0);
	private int starCritical = 4;
	private float speedS1 = 13;
	private float speedSpecial = 7.5f;
	private float engleSpecial = 60f;
	private float engleS1 = 0;
	private float tempSpeed;
	private float detalSpeed;
	private float tempEngle;
	private float detalEngel;

	public override void Init (BaseCharacterController characterController)
	{
		base.Init (characterController);
	}

	protected override void AttackShortEnforce ()
	{
		// Compared with the base version, this loop has no idTower check, so any tower in the box
		// is damaged; characters with the same idPlayer are still skipped.
		arrayColliderEnemy = Physics2D.OverlapBoxAll (characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack);
		BaseCharacterController otherController;
		TowerController towerController;
		for (int i = 0; i < arrayColliderEnemy.Length; i++) {
			otherController = arrayColliderEnemy [i].GetComponent<BaseCharacterController> ();
			if (otherController != null) {
				if (characterController.idPlayer != otherController.idPlayer) {
					otherController.AddHP (-GetDamageS1 (starCritical));
				}
			}
			towerController = arrayColliderEnemy [i].GetComponent<TowerController> ();
			if (towerController != null) {
				towerController.AddHp (-GetDamageS1 (starCritical));
			}
		}
	}

	public override void AttackShort ()
	{
		base.AttackShort ();
		AudioAssistant.Shot (StringHelper.ARCHER_S1_SOUND);
	}

	public override void AttackLong ()
	{
		base.AttackLong ();
		AudioAssistant.Shot (StringHelper.ARCHER_S2_SOUND);
	}

	protected override void AttackLongEnforce ()
	{
		// The cast throws InvalidCastException if the pool returns another weapon type for this
		// idCharacter.
		WeaponArcherController bulletController = (WeaponArcherController)ObjectPoolManager.instance.SpawnWeapon (characterController.idCharacter);
		posFire = characterController.aniController.GetPosBoneAttack ();

		bulletController.mTrans.rotation = characterController.aniController.GetRotation ();
		// engleS1 is 0, so FireS2 sends the arrow level at speedS1, 13 units per second, with its
		// sign set by direction.
		bulletController.FireS2 (posFire, characterController.direction, engleS1, speedS1, characterController, GetDamageS2 (starCritical));        
	}

	public override void AttackSpecial ()
	{
		base.AttackSpecial ();
		AudioAssistant.Shot (StringHelper.ARCHER_S3_SOUND);
	}

	protected override void AttackSpecialEnforce ()
	{
		BaseWeaponController bulletController = ObjectPoolManager.instance.SpawnWeapon (characterController.idCharacter);
		posFire = characterController.aniController.GetPosBoneAttack ();
		bulletController.mTrans.rotation = characterController.aniController.GetRotation ();
		// gravityScale 1, together with the Dynamic body that WeaponArcherController sets in
		// StartFireWithEngleAndSpeed, lets the arrow arc.
		bulletController.rig2d.gravityScale = 1;
		// tempEngle and tempSpeed must be set before this call; HandleEventAni sets them for each
		// volley.
		bulletController.StartFireWithEngleAndSpeed (posFire, characterController.direction, tempEngle, tempSpeed, characterController, GetDamageS3 (starCritical));
	}

	protected override void HandleEventAni (Spine.TrackEntry entry, Spine.Event e)
	{
		if (e.Data.Name == nameAttack) {
			switch (typeAttack) {
			case (int)TypeAttack.ATTACK_SHORT:
				AttackShortEnforce ();
				break;
			case (int)TypeAttack.ATTACK_LONG:
				AttackLongEnforce ();
				break;
			case (int)TypeAttack.ATTACK_SPECIAL:
				// The first special arrow uses speed 7.5 at 60 degrees.
				tempSpeed = speedSpecial;
				tempEngle = engleSpecial;
				AttackSpecialEnforce ();
				break;
			default:
				FunctionHelper.ShowDebugColorRed ("Oke vao event", typeAttack);
				break;
			}
		} else if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK2) {
			// detalSpeed and detalEngel are private and not assigned in this class. They stay 0,
			// so the second and third arrows repeat speed 7.5 and 60 degrees. These repeat events
			// fire whatever typeAttack is.
			tempSpeed = speedSpecial - detalSpeed;
			tempEngle = engleSpecial + detalEngel;
			AttackSpecialEnforce ();
		} else if (e.Data.Name == StringHelper.EVENT_REPEAT_ATTACK3) {
			tempSpeed = speedSpecial - 2 * detalSpeed;
			tempEngle = engleSpecial + 2 * detalEngel;
			AttackSpecialEnforce ();
		}
	}
}
