/*
 * Walks the character toward the enemy tower each time Act runs, playing the looping move
 * animation and setting the Rigidbody2D's horizontal velocity from infoParameter.speed.
 */
using UnityEngine;

public class MoveToTowerAction : BaseCharacterAction
{
    protected Vector2 velocity = new Vector2(0f, 0f);

    public MoveToTowerAction()
    {
    }

    public override void StartAction()
    {
        
    }

    public override void Act()
    {
        this.characterController.aniController.SetAniMove();
        // Direction LEFT moves toward +x, any other value toward −x; this class never sets y, so
        // it stays 0.
        if (this.characterController.direction == DirectionCharacter.LEFT)
        {
            this.velocity.x = this.characterController.infoParameter.speed;
        }
        else
        {
            this.velocity.x = -this.characterController.infoParameter.speed;
        }
        this.characterController.rig2d.velocity = this.velocity;
    }
}
