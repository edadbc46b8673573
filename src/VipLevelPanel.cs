/*
 * On each enable, shows only the privilege object whose index equals the user's VIP level. A level
 * outside the array hides all of them.
 */
using UnityEngine;

public class VipLevelPanel : MonoBehaviour
{
    [SerializeField] private GameObject[] _Privileges;
    void OnEnable ()
    {
        int idVip = DataController.Instance.userController.GetQuantityItem((int) BaseDataUserID.ID_USER_DATA_VIP_LEVEL);
        for (int i = 0; i < _Privileges.Length; i++)
        {
            _Privileges[i].SetActive(i == idVip ? true : false);
        }
    }
}
