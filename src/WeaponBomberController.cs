/*
 * Bouncing bomb: fired by the base weapon logic, it turns kinematic on its first platform contact
 * and makes three tween jumps, each shorter, lower and quicker than the last, then deactivates.
 * Hitting an enemy character or tower damages it, shows the effect, freezes the body and kills the
 * running tween.
 */
using UnityEngine;
using DG.Tweening;

public class WeaponBomberController : BaseWeaponController
{
    private Vector3 posNext = new Vector3(0, 0, 0);
    private int countJump = 0;
    private float forceJump = 2.5f;
    private float timeJump = 3;
    private float distJump = 4.5f;
    private int numberJump = 3;
  private Sequence moveWeapon;
  private float posY;
  private bool isJump;

  public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
  {
    // The jump values shrink during each flight, so a reused pooled bomb restores them here; these
    // override the field initialisers.
    this.isJump = false;
    this.countJump = 0;
    this.forceJump = 1.5f;
    this.timeJump = 1f;
    this.distJump = 1.5f;
    this.numberJump = 1;
    this.rig2d.bodyType = RigidbodyType2D.Dynamic;
    base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
  }

  private void Jump()
  {
    this.posNext = this.mTrans.position;
    if (this.characterController.direction == DirectionCharacter.LEFT)
      this.posNext.x += this.distJump;
    else
      this.posNext.x -= this.distJump;
    // The target x uses the old distance, then force, distance and time shrink: the first jump
    // moves 1.5 with height 1.125 over about 0.83 s, and the next moves 1.125 with height about
    // 0.84.
    this.forceJump -= this.forceJump / 4f;
    this.distJump -= this.distJump / 4f;
    this.timeJump -= this.timeJump / 6f;
    this.moveWeapon = this.transform.DOJump(this.posNext, this.forceJump, this.numberJump, this.timeJump).OnComplete(this.NextJump).SetEase(Ease.Linear);
    ++this.countJump;
  }

  public override void ColliderFlatform()
  {
    if (this.isJump)
      return;
    this.isJump = true;
    this.rig2d.bodyType = RigidbodyType2D.Kinematic;
    this.rig2d.velocity = Vector2.zero;
    this.Jump();
  }

  private void NextJump()
  {
    // After the third jump the bomb deactivates and stops colliding.
    if (this.countJump == 3)
    {
      this.isFire = false;
      this.mGameObj.SetActive(false);
      this.box2D.enabled = false;
    }
    else
      this.Jump();
  }

  protected override void OnDisable()
  {
    base.OnDisable();
    // Kills the tween so a deactivated bomb does not keep moving.
    if (this.moveWeapon == null)
      return;
    TweenExtensions.Kill(this.moveWeapon);
  }

  public override void ColliderTargetCharacter(GameObject gameobj)
  {
    if (!this.isFire)
      return;
    BaseCharacterController character = gameobj.GetComponent<BaseCharacterController>();
    // Own-team characters are skipped; any other object ends the flight and shows the effect even
    // if it has no character component.
    if (character != null && character.idPlayer == this.characterController.idPlayer)
      return;
    this.box2D.enabled = false;
    this.isFire = false;
    this.ShowFx();
    if (character == null)
      return;
    character.AddHP(-this.damageCurrent);
    this.rig2d.bodyType = RigidbodyType2D.Kinematic;
    this.rig2d.velocity = Vector2.zero;
    if (this.moveWeapon == null)
      return;
    TweenExtensions.Kill(this.moveWeapon);
  }

  public override void ColliderTargetTower(GameObject gameobj)
  {
    if (!this.isFire)
      return;
    TowerController tower = gameobj.GetComponent<TowerController>();
    if (tower != null && tower.idTower == this.characterController.idPlayer)
      return;
    this.box2D.enabled = false;
    this.isFire = false;
    this.ShowFx();
    if (this.objFxCollider != null)
      this.objFxCollider.SetActive(true);
    if (tower == null)
      return;
    tower.AddHp(-this.damageCurrent);
    this.rig2d.bodyType = RigidbodyType2D.Kinematic;
    this.rig2d.velocity = Vector2.zero;
    if (this.moveWeapon == null)
      return;
    TweenExtensions.Kill(this.moveWeapon);
  }
}
