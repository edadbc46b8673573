/*
 * Extends character info with the throw-axe transform, whose BoxCollider2D and WeaponAxeController
 * are fetched in InitFirst. The weapon is tied to its owner, and the box starts disabled until a
 * short attack enables it.
 */
using UnityEngine;

public class PublicInfoAxe : PublicInfoCharacter
{
    public Transform transAttackThrowAxe;

    public BoxCollider2D boxThrowAxe2D
    {
        get; set;
    }
    public WeaponAxeController weaponExeController;

    public PublicInfoAxe()
    {

    }
    public override void InitFirst(BaseCharacterController characterController)
    {
        base.InitFirst(characterController);
        boxThrowAxe2D = transAttackThrowAxe.GetComponent<BoxCollider2D>();
        weaponExeController = transAttackThrowAxe.GetComponent<WeaponAxeController>();
        weaponExeController.Init((AxeController)characterController, this);
        boxThrowAxe2D.enabled = false;
        isInit = true;
    }
}
