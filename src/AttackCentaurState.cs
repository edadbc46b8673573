using UnityEngine;

/// <summary>
/// The centaur's attacks (chosen by AttackCentaurDecide): a melee hit on ground units and the
/// tower, a straight arrow at flying units, and a special that tramples every enemy between the
/// centaur and its ground target. Each hit lands on the animation's "attack" event.
/// </summary>
public class AttackCentaurState : AttackCharacterState
{
	private Vector3 posFire = new Vector3 (0, 0, 0);
	/// <summary>
	/// At star 4 or higher, the critical damage values replace the base damage.
	/// </summary>
	private int starCritical = 4;
	private float speedS2 = 12f;
	/// <summary>
	/// The arrow flies this far past the long range before it is put away.
	/// </summary>
	private float extraRangerS2 = 1f;

	public override void AttackShort ()
	{
		base.AttackShort ();
		AudioAssistant.Shot (CentaurController.CENTAUR_S1_SOUND);
	}

	protected override void AttackShortEnforce ()
	{
		arrayColliderEnemy = Physics2D.OverlapBoxAll (characterController.publicInfo.pointAttack1.position, characterController.publicInfo.rangeBoxAttack1, 0, characterController.publicInfo.layerAttack);
		DamageEnemyInBox (GetDamageS1 (starCritical));
	}

	public override void AttackLong ()
	{
		base.AttackLong ();
		AudioAssistant.Shot (CentaurController.CENTAUR_S2_SOUND);
	}

	/// <summary>
	/// One arrow from pointAttack1 straight at the target (no gravity), at the angle that reaches
	/// it.
	/// </summary>
	protected override void AttackLongEnforce ()
	{
		ArrowCentaur arrow = (ArrowCentaur)ObjectPoolManager.instance.SpawnWeapon (characterController.idCharacter);
		posFire = characterController.publicInfo.pointAttack1.position;
		Vector3 posTarget = characterController.infoParameter.posTarget;
		float engle = Mathf.Atan2 (posTarget.y - posFire.y, Mathf.Abs (posTarget.x - posFire.x)) * Mathf.Rad2Deg;
		arrow.rig2d.gravityScale = 0;
		arrow.StartFireWithEngleAndSpeed (posFire, characterController.direction, engle, speedS2, characterController,
			GetDamageS2 (starCritical), characterController.infoParameter.rangerAttackLong + extraRangerS2);
	}

	public override void AttackSpecial ()
	{
		base.AttackSpecial ();
		AudioAssistant.Shot (CentaurController.CENTAUR_S3_SOUND);
	}

	/// <summary>
	/// The box runs from the centaur to the target along x (plus the melee box width), at the
	/// melee box height.
	/// </summary>
	protected override void AttackSpecialEnforce ()
	{
		Vector3 posStart = characterController.publicInfo.pointAttack1.position;
		Vector3 posTarget = characterController.infoParameter.posTarget;
		Vector2 sizeBox = characterController.publicInfo.rangeBoxAttack1;
		Vector2 center = new Vector2 ((posStart.x + posTarget.x) / 2f, posStart.y);
		sizeBox.x += Mathf.Abs (posTarget.x - posStart.x);
		arrayColliderEnemy = Physics2D.OverlapBoxAll (center, sizeBox, 0, characterController.publicInfo.layerAttack);
		DamageEnemyInBox (GetDamageS3 (starCritical));
	}

	private void DamageEnemyInBox (float damage)
	{
		BaseCharacterController otherController;
		TowerController towerController;
		for (int i = 0; i < arrayColliderEnemy.Length; i++) {
			otherController = arrayColliderEnemy [i].GetComponent<BaseCharacterController> ();
			if (otherController != null) {
				if (characterController.idPlayer != otherController.idPlayer) {
					otherController.AddHP (-damage);
				}
			}
			towerController = arrayColliderEnemy [i].GetComponent<TowerController> ();
			if (towerController != null) {
				if (towerController.idTower != characterController.idPlayer) {
					towerController.AddHp (-damage);
				}
			}
		}
	}
}
