/*
 * Wraps a Spine SkeletonAnimation so character code can play named animations on track 0, read
 * bone positions, and flash the skeleton red when hit. Init(id, skeleton) must run before the
 * SetAni methods: it finds the hero's data index and copies each animation name from that record.
 * Every SetAni method passes a stored name to PlayAnim, which tracks the looping animation now
 * playing so that repeated per-frame calls don't restart it. The bone getters look up each bone by
 * name on first use and then reuse the cached Bone.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using Spine;

public class AniController : MonoBehaviour
{
    
    public SkeletonAnimation aniSkeleton;

	/// <summary>
	/// Name of the looping animation now on track 0, or empty after a one-shot; PlayAnim compares
	/// requests against it.
	/// </summary>
	protected string nameAniCurrent;
    public Bone boneShooter;
    public Bone boneBody;
    public Bone boneFinishAttack;
    protected string nameRun;

    protected string nameIdle;
    protected string nameMove;
    protected string nameAttack1;
    protected string nameAttack2;
    protected string nameAttack3;
    protected string nameReady;
    protected string nameDie;
    protected string nameSkill;
    protected string nameWin;
    private const string nameBoneShooter = "shooter";
    private const string nameBoneFinishSkill = "finsh_attack";

    private const string nameBoneBody = "torso_01";
    /// <summary>
    /// Hold the last results of the bone getters; GetPosBoneFinishAttack also writes into
    /// posShooter.
    /// </summary>
    private Vector3 posShooter = new Vector3(0f, 0f, 0f);
    private Vector3 posBody = new Vector3(0f, 0f, 0f);
    private Quaternion ratationShooter = Quaternion.identity;
    public void Init(int id,SkeletonAnimation aniSkeleton)
    {
        this.aniSkeleton = aniSkeleton;
        // HASH_ID_HEORES maps a character id to its index in the data lists;
        // BaseCharacterController.InitConstant uses the same mapping.
        int index = DataConfig.HASH_ID_HEORES[id];
        DataAniCharacter dataAni = DataController.Instance.dataResource.
            listAniCharacter[index];
        // Names come from the data record's fields through ToString; nameSkill is not assigned
        // here.
        this.nameRun = dataAni.run.ToString();
        this.nameIdle = dataAni.idle.ToString();
        this.nameMove = dataAni.move.ToString();
        this.nameAttack1 = dataAni.attack1.ToString();
        this.nameAttack2 = dataAni.attack2.ToString();
        this.nameAttack3 = dataAni.attack3.ToString();
        this.nameReady = dataAni.ready.ToString();
        this.nameDie = dataAni.die.ToString();
        this.nameWin = dataAni.win.ToString();
    }

    /// <summary>
    /// Sets only the idle and die names, so after this overload only SetAniIntro, SetAniIdle,
    /// SetAniLose and SetAniDie have a name to play.
    /// </summary>
    public void Init()
    {
        this.nameIdle = "idle";
        this.nameDie = "die";
    }

    public virtual void SetAniMove()
	{
        this.PlayAnim(this.nameMove,true);
	}

    public virtual void SetAniIntro()
    {
        this.PlayAnim(this.nameIdle, false);
    }

    public virtual void SetAniApear()
    {
        this.PlayAnim(this.nameReady, false);
    }

    /// <summary>
    /// Each hit tints the skeleton red and schedules OffHurt by name 0.2 seconds later. Several
    /// quick hits each schedule their own reset to white.
    /// </summary>
    public void SetHurt()
    {
        this.aniSkeleton.skeleton.SetColor(Color.red);
        this.Invoke("OffHurt", 0.2f);
    }

    private void OffHurt()
    {
        this.aniSkeleton.skeleton.SetColor(Color.white);
    }

	public virtual void SetAniIdle()
	{
        this.PlayAnim(this.nameIdle, true);
	}

    public virtual void SetAniAttack()
    {
        this.PlayAnim(this.nameAttack1, false);
    }

    public virtual void SetAniVictory()
    {
        this.PlayAnim(this.nameWin, true);
    }

    /// <summary>
    /// Lose and die both play the die animation once.
    /// </summary>
    public virtual void SetAniLose()
    {
        this.PlayAnim(this.nameDie, false);
    }

    public virtual void SetAniDie()
    {
        this.PlayAnim(this.nameDie, false);
    }

    public virtual void SetAniAttack2()
    {
        this.PlayAnim(this.nameAttack2, false);
    }

    public virtual void SetAniAttackSpecial()
    {
        this.PlayAnim(this.nameAttack3, false);
    }
    /// <summary>
    /// Returns early only when animName equals the recorded loop. For example, SetAniIdle twice
    /// leaves idle running. SetAniAttack then SetAniIdle plays attack once, clears the record, and
    /// starts idle. One-shots are never recorded, so they restart on every call.
    /// </summary>
    public virtual void PlayAnim(string animName, bool isLoop)
    {
        if(this.nameAniCurrent == animName)
        {
            return;
        }
        // Spine throws when the skeleton data has no animation of that name. The exception is
        // logged, and the bookkeeping below still runs, so a missing loop name is still recorded
        // as current.
        try
        {
            this.aniSkeleton.state.SetAnimation(0,animName, isLoop);
        }
        catch
        {
            FunctionHelper.ShowDebugColor("No Name");
        }
        if(isLoop)
        {
            this.nameAniCurrent = animName;
        }else{
            this.nameAniCurrent = string.Empty;
        }
    }

    /// <summary>
    /// Returns the full length of the track 0 animation, not the time left. It needs an entry on
    /// track 0.
    /// </summary>
    public float GetTimeAniCurrent()
    {
       return this.aniSkeleton.state.GetCurrent(0).Animation.Duration;
    }

    public Vector3 GetPosBoneAttack()
    {
        if(boneShooter == null)
        {
            this.boneShooter = this.aniSkeleton.skeleton.FindBone(nameBoneShooter);
        }
        // World position of the bone, computed with this object's transform.
        this.posShooter = this.boneShooter.GetWorldPosition(this.transform);
        return this.posShooter;
    }

    public Vector3 GetPosBoneBody()
    {
        if (boneBody == null)
        {
            this.boneBody = this.aniSkeleton.skeleton.FindBone(nameBoneBody);
        }
        this.posBody = this.boneBody.GetWorldPosition(this.transform);
        return this.posBody;
    }

    /// <summary>
    /// Uses the same cached shooter bone as GetPosBoneAttack and returns that bone's rotation.
    /// </summary>
    public Quaternion GetRotation()
    {
        if (this.boneShooter == null)
        {
            this.boneShooter = this.aniSkeleton.skeleton.FindBone(nameBoneShooter);
        }
        ratationShooter = this.boneShooter.GetQuaternion();
        return this.ratationShooter;
    }

    public Vector3 GetPosBoneFinishAttack()
    {
        // The bone is looked up once and cached in its own field, apart from the shooter bone.
        if (boneFinishAttack == null)
        {
            this.boneFinishAttack = this.aniSkeleton.skeleton.FindBone(nameBoneFinishSkill);
        }
        this.posShooter = this.boneFinishAttack.GetWorldPosition(this.transform);
        return this.posShooter;
    }

    /// <summary>
    /// Empties every track but leaves nameAniCurrent unchanged, so a later PlayAnim call for the
    /// recorded loop returns without playing it.
    /// </summary>
    public void ResetAni()
    {
        this.aniSkeleton.state.ClearTracks();
    }

    /// <summary>
    /// Starts the first animation now and queues the second on track 0 with the given delay. It
    /// bypasses PlayAnim, so nameAniCurrent is not updated.
    /// </summary>
    public void PlayQueueTowAni(string nameAni1,bool isLoop1,
        string nameAni2,bool isLoop2,float delayTime)
    {
        this.aniSkeleton.state.SetAnimation(0, nameAni1, isLoop1);
        this.aniSkeleton.state.AddAnimation(0, nameAni2, isLoop2,delayTime);
    }
}
