/*
 * Base class for lobby badges. At Start it asks IsAllowNotice once and then calls either
 * ShowNotification or WaitForShow. Subclasses override these, and the default versions do nothing.
 */
using UnityEngine;

public class LobbyNotification : MonoBehaviour
{
    void Start()
    {
        if (!IsAllowNotice())
        {
            WaitForShow();
        }
        else
        {
            ShowNotification();
        }
    }

    public virtual bool IsAllowNotice()
    {
        return false;
    }

    public virtual void ShowNotification()
    {
    }

    public virtual void WaitForShow()
    {
    }
}
