using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks a popup that the back key closes. The most recently shown open popup closes first; its
/// hide (by back, by a close button, or by the object going away) raises delegateOnThisPopUpHide.
/// </summary>
public class BackObj : MonoBehaviour
{
    public delegate void OnPopUpHide();

    public OnPopUpHide delegateOnThisPopUpHide;

    /// <summary>
    /// Open popups, the last shown at the end.
    /// </summary>
    private static readonly List<BackObj> listOpen = new List<BackObj>();

    /// <summary>
    /// True while any popup with a BackObj is shown; the scene's own back action waits for them.
    /// </summary>
    public static bool IsAnyPopUpOpen()
    {
        CleanList();
        return listOpen.Count > 0;
    }

    private void OnEnable()
    {
        listOpen.Remove(this);
        listOpen.Add(this);
    }

    private void OnDisable()
    {
        listOpen.Remove(this);
        if (delegateOnThisPopUpHide != null)
        {
            delegateOnThisPopUpHide();
        }
    }

    private void OnDestroy()
    {
        listOpen.Remove(this);
    }

    /// <summary>
    /// Runs after every Update of the frame, so the scene sees the popup still open for this key
    /// press and does not run its own back action too.
    /// </summary>
    private void LateUpdate()
    {
        if (!Input.GetKeyDown(KeyCode.Escape)) return;
        CleanList();
        if (listOpen.Count == 0 || listOpen[listOpen.Count - 1] != this) return;
        Hide();
    }

    /// <summary>
    /// Hides the popup as the back key does.
    /// </summary>
    public void Hide()
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        gameObject.SetActive(false);
    }

    static void CleanList()
    {
        for (int i = listOpen.Count - 1; i >= 0; i--)
        {
            if (listOpen[i] == null || !listOpen[i].isActiveAndEnabled) listOpen.RemoveAt(i);
        }
    }
}
