/*
 * Turns a tap into a short-lived trigger. FingerMove shows the object at the tap point and enables
 * its 2D collider. The first BaseCharacterController it touches gets RequestActiveSkillSpecial(0),
 * then the finger hides. Otherwise a coroutine hides it after TIME_DISABLE seconds, and each new
 * FingerMove restarts that timer. Init must run first, because it caches the collider, GameObject
 * and Transform that the other methods use.
 */
using System.Collections;
using UnityEngine;

public class FakeFingerController : MonoBehaviour {

	private BoxCollider2D collider2d;
	private BaseCharacterController characterController;
	private const float TIME_DISABLE = 0.1f;
	private IEnumerator disableFingerIE;
	public Transform mtrans {
		get;
		set;
	}

	public GameObject mGameObj {
		get;
		set;
	}

	public bool isInit {
		get;
		set;
	}

	public void Init() {
		this.isInit = true;
		this.mGameObj = this.gameObject;
		this.mtrans = this.transform;
		mGameObj.SetActive (false);
		this.collider2d = this.GetComponent<BoxCollider2D> ();
		this.collider2d.enabled = false;
	}

	public void FingerMove(Vector3 newPos) {
        mGameObj.SetActive(true);
		this.mtrans.position = newPos;
		this.collider2d.enabled = true;
		// Stopping the earlier timer keeps an old coroutine from hiding a finger that was just
		// moved.
		if (disableFingerIE != null) {
			StopCoroutine (disableFingerIE);
		}
		disableFingerIE = disableFinger ();
		StartCoroutine (disableFingerIE);
	}

	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log (other.gameObject.name);
		characterController = other.gameObject.GetComponent<BaseCharacterController> ();
        if (characterController != null) {
            characterController.RequestActiveSkillSpecial(0);
			// Switching off after the first character contact limits a tap to one skill request.
			this.collider2d.enabled = false;
            mGameObj.SetActive (false);
        }
	}

	IEnumerator disableFinger() {
		yield return Yielders.Get (TIME_DISABLE);
		this.collider2d.enabled = false;
        mGameObj.SetActive (false);
	}

	void OnDisable() {
		if (disableFingerIE != null) {
			StopCoroutine (disableFingerIE);
		}
	}
}
