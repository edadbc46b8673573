/*
 * Cannon shot that turns Kinematic and drops its vertical speed on reaching a platform, and
 * ignores character hits.
 */
using UnityEngine;

public class WeaponOrgeCannonController : BaseWeaponController {

    public override void ColliderFlatform()
    {
        rig2d.bodyType = RigidbodyType2D.Kinematic;

        Vector2 velocity = rig2d.velocity;
        velocity.y = 0;
        rig2d.velocity = velocity;
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
    }
}
