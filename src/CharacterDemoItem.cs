/*
 * Shows one hero as a Spine SkeletonGraphic built from the data resources. While a hero is shown,
 * a repeating invoke queues a random looping animation. Init is the entry point: it swaps the
 * skeleton data and restarts the invoke, and NONE hides the graphic and stops the invoke. SetOrder
 * is an empty hook for subclasses, called after each new skeleton is set.
 */
using UnityEngine;
using Spine.Unity;


public class CharacterDemoItem : MonoBehaviour
{
    public SkeletonGraphic graphicSpine;
    protected DataAniCharacter dataAnim;
    protected IDHeroes currentID = IDHeroes.NONE;

    public void Init(IDHeroes idHero)
    {
        // nếu trùng thì cũng quy cho khỏi phải clone lại
        if (currentID == idHero && idHero != IDHeroes.NONE)
            return;

        currentID = idHero;

        if (idHero == IDHeroes.NONE)
        {
            graphicSpine.gameObject.SetActive(false);
            CancelInvoke("ChangeAnimation");
        }
        else
        {
            DataResouce resource = DataController.Instance.dataResource;
            int index = DataConfig.HASH_ID_HEORES[(int)idHero];
            graphicSpine.skeletonDataAsset = resource.listDataSkeletonHero[index];

            dataAnim = resource.listAniCharacter[index];

            graphicSpine.Initialize(true);
            // Turning the object off then on makes its OnEnable run with the new skeleton.
            graphicSpine.gameObject.SetActive(false);
            graphicSpine.gameObject.SetActive(true);

            SetOrder();
            CancelInvoke("ChangeAnimation");
            // The period is drawn once per Init, between 5 and 8 seconds.
            InvokeRepeating("ChangeAnimation", 0f, Random.Range(5f, 8f));
        }
    }

    protected virtual void SetOrder()
    {

    }

    protected void ChangeAnimation()
    {
        if (!graphicSpine.gameObject.activeSelf)
            return;
        // AddAnimation queues the loop after the current entry on track 0, whereas
        // ChangeAnimationInstant replaces it at once.
        graphicSpine.AnimationState.AddAnimation(0, RandomAnim, true,0);
    }

    protected void ChangeAnimation(string animName)
    {
        if (!graphicSpine.gameObject.activeSelf)
            return;
        graphicSpine.AnimationState.AddAnimation(0, animName, true, 0);
    }

    protected void ChangeAnimationInstant(string animName)
    {
        if (!graphicSpine.gameObject.activeSelf)
            return;
        graphicSpine.AnimationState.SetAnimation(0, animName, true);
    }

    private string RandomAnim
    {
        get
        {
            int maximum = 3;
            // The int overload excludes the maximum, so index is 0, 1 or 2, picking idle, move or
            // run.
            int index = Random.Range(0, maximum);
            string animName = "attack";
            switch (index)
            {
                case 0: animName = dataAnim.idle.ToString(); break;
                case 1: animName = dataAnim.move.ToString(); break;
                case 2: animName = dataAnim.run.ToString(); break;
            }
            return animName;
        }
    }
}
