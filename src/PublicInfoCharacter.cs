/*
 * Runs the small bars and effects above a character: a health bar and a skill-3 bar whose fill
 * width is scaled by a ratio, plus optional active-skill and regen effects. InitFirst must run
 * before Init and before any bar update, since it caches the fill transforms, the HP sprite
 * renderer and each fill's full width.
 */
using Sirenix.OdinInspector;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class PublicInfoCharacter : MonoBehaviour
{
    public bool isInit { get; set; }

    #region Hp
    [Header("HP")]
    public GameObject objFillHp;
    public GameObject objAllHp;
    #endregion

    #region SKill3
    [Header("S3")]
    [Space(10)]
    public GameObject objFillS3;
    public GameObject objAllS3;
    #endregion

    [Space(10)]
    public Transform pointAttack1;
    public Transform pointByHit;
    public SkeletonAnimation aniSkeleton;
    public LayerMask layerAttack;
    public Vector2 rangeBoxAttack1 = new Vector2(1f, 1.5f);
    public float rangerBody = 1f;


    public Sprite imgHpMine;
    public Sprite imgHpTheir;

    public GameObject objFxActiveSkill;
    public GameObject objFxRegenHp;

    protected BaseCharacterController characterController;

    Transform transFillHP;
    Transform transFillS3;
    SpriteRenderer spriteHp;

    float scaleConstant;

    float scaleConstantS3;
    Vector3 tempVector3 = new Vector3(0f, 0f, 0f);



    public virtual void InitFirst(BaseCharacterController characterController)
    {
        this.characterController = characterController;

        transFillHP = objFillHp.transform;
        transFillS3 = objFillS3.transform;
        spriteHp = objFillHp.GetComponent<SpriteRenderer>();

        // The full widths are remembered so that each update scales from them rather than from the
        // last shrunk value.
        scaleConstant = transFillHP.localScale.x;
        scaleConstantS3 = objFillS3.transform.localScale.x;
        isInit = true;
    }

    public void Init()
    {

        // Units owned by the local player and opposing units get different HP fill sprites.
        if (characterController.idPlayer == StringHelper.ID_PLAYER)
        {
            spriteHp.sprite = imgHpMine;
        }
        else
        {
            spriteHp.sprite = imgHpTheir;
        }

        objAllS3.SetActive(false);
        objAllHp.SetActive(false);

        if (objFxRegenHp != null)
            objFxRegenHp.SetActive(false);

        if (objFxActiveSkill != null)
            objFxActiveSkill.SetActive(false);
    }

    public void SetViewProcessS3(float timeCountCurrent, float timeActiveS3)
    {
        if (transFillS3 == null)
            return;

        // Converts elapsed time into remaining time: with 4 of 10 s elapsed, the fill is 0.6 of
        // its full width.
        timeCountCurrent = timeActiveS3 - timeCountCurrent;

        float rate = timeCountCurrent / timeActiveS3;

        tempVector3 = transFillS3.localScale;
        tempVector3.x = scaleConstantS3 * rate;
        transFillS3.localScale = tempVector3;
    }

    public void SetViewProcessHp(float maxHp, float currentHp)
    {
        if (transFillHP == null)
            return;

        // The bar appears only once the unit is hurt and stays hidden at full health; 50 of 200 HP
        // scales the fill to 0.25.
        if (currentHp < maxHp)
        {
            objAllHp.SetActive(true);
        }
        else
        {
            objAllHp.SetActive(false);
        }
        float rate = currentHp / maxHp;
        tempVector3 = transFillHP.localScale;
        tempVector3.x = scaleConstant * rate;
        transFillHP.localScale = tempVector3;
    }

    public void SetDie()
    {
        objAllHp.SetActive(false);
        objAllS3.SetActive(false);

        if (objFxActiveSkill != null)
        {
            objFxActiveSkill.SetActive(false);
        }
    }

    public void SetActiveFxHP()
    {
        if (objFxRegenHp == null)
            return;

        // Turning the effect off first lets it start again even when it is still active.
        objFxRegenHp.SetActive(false);
        objFxRegenHp.SetActive(true);
    }
}
