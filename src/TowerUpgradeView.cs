/*
 * Holds the spawned TowerElement rows under content and finds a row by tower id when its level and
 * price change. Rows are only added, never removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerUpgradeView : MonoBehaviour
{
    [SerializeField] private Transform content;
    [SerializeField]private TowerElement element;

    public List<TowerElement> elementTower = new List<TowerElement>();

    public void Init()
    {

    }

    public void SetDataElement(int id, int level,int coinToUpgrade)
    {
       GetTowerElementWithID(id).SetData(level, coinToUpgrade);
    }

    private TowerElement GetTowerElementWithID(int id)
    {
        // Linear search that returns the first match. An id never added through AddNewElement
        // gives null, so SetDataElement needs ids already added.
        for (int i = 0; i < elementTower.Count; i++)
        {
            if (elementTower[i].id != id)
                continue;
            return elementTower[i];
        }

        return null;
    }


    public void AddNewElement(ShopTowerUpgrade dataTower, Sprite avatarSpr)
    {
        TowerElement newElement = Instantiate(element);
        newElement.SetInformation(dataTower, avatarSpr);
        newElement.transform.SetParent(content, false);
        elementTower.Add(newElement);
    }
}
