/*
 * Holds the list of transforms used as projectile spawn points; Init copies the list count into
 * numberFx and caches the GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class FxS3StaticController : MonoBehaviour
{
    public GameObject mObj
    {
        get;set;
    }

    public int numberFx;
    public List<Transform> listTransFX = new List<Transform>();

    public void Init()
    {
        // numberFx matches the list only as it stood at this call.
        numberFx = listTransFX.Count;
        mObj = gameObject;
    }

    public void Fire(Vector3 posTarget, float speed, BaseCharacterController characterController, float damage, int dir)
    {

    }
}
