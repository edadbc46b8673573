/*
 * Decides whether the archer can attack, and with which attack. A ready special shot wins first;
 * otherwise the nearest grounded enemy character or the enemy tower within long range is picked by
 * horizontal distance. Both searches share distMin and posTarget, and they write the chosen attack
 * type and target point into the controller's infoParameter for the attack state to read.
 * IsAbleAttack calls IsAbleAttackSpecial first, and that method resets distMin itself.
 */
using UnityEngine;

public class AttackArcherDecide : AttackCharacterDecide
{
	private float distS3;
	private float distX;
	private float distMinAttackS3Sky = 1f;
	private float distMinAttackS3Ground = 3f;
	private float rangerAttackSpecial;
	private float rangerAttackSky;
	private Vector2 velocityCurrent = new Vector2 (0, 0);
	private float engle = 60;
	private float speed = 13;
	private float gravity = 9.8f;

	protected override bool IsAbleAttack ()
	{
		// distMin tracks the nearest candidate so far. After a failed special search it is still
		// DIS_MAX, because that search lowers it only when it finds a target.
		distMin = DIS_MAX;
		bool isAttack = false;
		// A special target takes priority, and IsAbleAttackSpecial has already set typeAttack and
		// posTarget.
		if (IsAbleAttackSpecial ()) {
			isAttack = true;
			return isAttack;
		} else {
			for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++) {
				BaseCharacterController otherController = characterController.playerControllerOther.listCharacter [i];
				if (IsOvercomming (characterController, otherController)) {
					continue;
				}
				distX = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter [i].mtrans.position.x;
				distX = Mathf.Abs (distX);
				// Only strictly farther candidates are skipped, so on an equal distance a later
				// character replaces an earlier one.
				if (distX > characterController.infoParameter.rangerAttackLong || distX > distMin) {
					continue;
				}
				// Airborne characters are targeted only by the special shot.
				if (!otherController.infoParameter.isMoveGroud) {
					continue;
				}
				// Example: with rangerAttackShort 1.5, a distX of 1.2 gives a melee attack and a
				// distX of 4 gives a long shot.
				if (distX < characterController.infoParameter.rangerAttackShort) {
					characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
				} else { 
					// The spider can only be hit in melee range and is skipped for long
					// shots.
					if (otherController.idCharacter == (int)IDHeroes.ID_SPIDER) {
						continue;
					}
					characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
				} 
				distMin = distX;
				posTarget = characterController.playerControllerOther.listCharacter [i].publicInfo.pointByHit.position;
				characterController.infoParameter.posTarget = posTarget;
				isAttack = true;
			}
			{
				// The tower wins when its distance is within rangerAttackLong and not greater than
				// distMin, so a tie with the nearest character goes to the tower.
				distX = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
				distX = Mathf.Abs (distX);
				if (distX > distMin || distX > characterController.infoParameter.rangerAttackLong) {
					
				} else {
					if (distX < characterController.infoParameter.rangerAttackShort) {
						characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
						isAttack = true;
					} else { 
						characterController.infoParameter.typeAttack = TypeAttack.ATTACK_LONG;
						isAttack = true;
					} 
					distMin = distX;
					posTarget = characterController.towerControllerOther.mtrans.position;
				}
				// When the tower is not picked, posTarget still holds the last chosen character's
				// point, or its earlier value if no character was chosen.
				characterController.infoParameter.posTarget = posTarget;
				return isAttack;
			}
		}
	}

	/// <summary>
	/// The special attack needs both the skill to be ready and auto attack to be on. Overtaken
	/// enemies are skipped.
	/// </summary>
	protected override bool IsAbleAttackSpecial ()
	{
		distMin = DIS_MAX;
		bool isAttack = false;
		if (!characterController.stateParameter.isAbleSkillSpecial || !characterController.stateParameter.isAttackAuto) {
			return isAttack;
		}
		// Sky targets get half the special range. Example: with rangerAttackSpecial 10 and
		// distInterpolateAttack 0, flyers are hit between 1 and 5 units away and grounded enemies
		// up to 10.
		rangerAttackSpecial = characterController.infoParameter.rangerAttackSpecial;
		rangerAttackSky = rangerAttackSpecial / 2;
		for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++) {
			BaseCharacterController otherController = characterController.playerControllerOther.listCharacter [i];
			if (IsOvercomming (characterController, otherController)) {
				continue;
			}
			distX = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter [i].mtrans.position.x;
			distX = Mathf.Abs (distX);
			GetDistInterpolate (characterController, otherController);
			// Attack Other when other is Sky
			if (!otherController.infoParameter.isMoveGroud) {
				if (distX > distMin || distX > rangerAttackSky + distInterpolateAttack || distX < distMinAttackS3Sky) {
					continue;
				}
				distMin = distX;
				isAttack = true;
			} else {
				if (distX > rangerAttackSpecial + distInterpolateAttack || distX > distMin) {
					continue;
				}
				distMin = distX;
				isAttack = true;
			}
			// isAttack stays true once set, but the continues above mean this block runs only for
			// a candidate that just became the nearest.
			if (isAttack) {
				characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
				posTarget = characterController.playerControllerOther.listCharacter [i].publicInfo.pointByHit.position;
				characterController.infoParameter.posTarget = posTarget;
			}
		}
		{
			// The tower check uses strict comparisons. The tower must be nearer than any chosen
			// character, inside rangerAttackSpecial without distInterpolateAttack added, and
			// farther than 3 units.
			distX = characterController.mtrans.position.x - characterController.towerControllerOther.mtrans.position.x;
			distX = Mathf.Abs (distX);
			if (distX < distMin && distX < characterController.infoParameter.rangerAttackSpecial && distX > distMinAttackS3Ground) {
				distMin = distX;
				characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
				posTarget = characterController.towerControllerOther.mtrans.position;
				characterController.infoParameter.posTarget = posTarget;
				isAttack = true;
			}
			return isAttack;
		}
	}

	/// <summary>
	/// Ignores both controllers and keeps the inherited distInterpolateAttack, only making it
	/// non-negative. The special range checks add it as extra reach.
	/// </summary>
	public override void GetDistInterpolate (BaseCharacterController mine, BaseCharacterController other)
	{
		distInterpolateAttack = Mathf.Abs (distInterpolateAttack);
	}
}
