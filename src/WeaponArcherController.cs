/*
 * Pooled arrow with two launch modes. FireS2 makes the body kinematic, sets a fixed velocity from
 * the angle and speed, and Update deactivates the arrow once its horizontal travel exceeds the
 * shooter's rangerAttackLong. StartFireWithEngleAndSpeed makes the body dynamic so gravity shapes
 * the flight. OnDisable clears the mode and velocity so a reused arrow starts still.
 */
using UnityEngine;

public class WeaponArcherController : BaseWeaponController
{
	private bool isFireS2;
	private Vector3 posStart = new Vector3 (0, 0, 0);
	private Vector3 posCurrent = new Vector3 (0, 0, 0);

	protected override void Update ()
	{
		base.Update ();
		if (isFireS2) {
			UpdateMove ();
		}
	}

	protected override void OnDisable ()
	{
		isFireS2 = false;
		rig2d.velocity = Vector2.zero;
		base.OnDisable ();
	}

	public  void FireS2 (Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
	{
		isFireS2 = true;
		damageCurrent = damage;
		currentEngle = engle;
		currentSpeed = speed;
		this.characterController = characterController;
		isFire = true;
		mTrans.position = pos;
		posStart = pos;
		mGameObj.SetActive (true);
		rig2d.bodyType = RigidbodyType2D.Kinematic;
		box2D.enabled = true;
		// Example: angle 0 gives dirArrow (1, 0). A LEFT direction keeps x positive, giving a
		// velocity of (13, 0) at speed 13; any other direction flips it to (-13, 0).
		dirArrow.x = Mathf.Cos (Mathf.Deg2Rad * engle);
		dirArrow.y = Mathf.Sin (Mathf.Deg2Rad * engle);
		dirArrow.z = 0;
		if (dir == DirectionCharacter.LEFT) {
			if (dirArrow.x < 0) {
				dirArrow.x *= -1;
			}
		} else { 
			if (dirArrow.x > 0) {
				dirArrow.x *= -1;
			}
		}
		rig2d.velocity = dirArrow * currentSpeed;	
	}

	public override void StartFireWithEngleAndSpeed (Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
	{
		rig2d.bodyType = RigidbodyType2D.Dynamic;	
		base.StartFireWithEngleAndSpeed (pos, dir, engle, speed, characterController, damage);
	}

	private void UpdateMove ()
	{
		posCurrent = mTrans.position;
		float dist = posCurrent.x - posStart.x;
		// Example: with rangerAttackLong 8, an arrow that started at x 2 and is now at x -6.5 has
		// travelled 8.5 and is deactivated.
		if (Mathf.Abs (dist) > characterController.infoParameter.rangerAttackLong) {
			isFire = false;
			isFireS2 = false;
			mGameObj.SetActive (false);
		}
	}
}
