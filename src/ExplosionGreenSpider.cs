using System.Collections;
using UnityEngine;

/// <summary>
/// Blast effect of the green spider's special, spawned from the in-game pool. HideObj lets the
/// effect play for timeShow seconds, then switches it off, which stores it back in its pool.
/// </summary>
public class ExplosionGreenSpider : MonoBehaviour
{
    public float timeShow = 1f;

    private IEnumerator ieHide;

    /// <summary>
    /// Called right after activation.
    /// </summary>
    public void HideObj()
    {
        if (!gameObject.activeInHierarchy)
            return;

        if (ieHide != null)
            StopCoroutine(ieHide);
        ieHide = WaitHide();
        StartCoroutine(ieHide);
    }

    IEnumerator WaitHide()
    {
        yield return Yielders.Get(timeShow);
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        Pool pool;
        if (ObjectPoolManager.instance != null &&
            ObjectPoolManager.instance.dicPoolObjectInGame.TryGetValue((int)PropertiesInGameEnumFx.FX_BOOM_SPIDER_GREEN_EXPLOSION, out pool))
            pool.Store(gameObject);
    }
}
