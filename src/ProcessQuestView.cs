/*
 * Keeps the list of quest rows and forwards data and state to the row at a given index.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProcessQuestView : MonoBehaviour {
    [SerializeField] private Transform parentElement;

    [SerializeField] private ProcessQuestElement processElement;

    private List<ProcessQuestElement> listProcessElement = new List<ProcessQuestElement>();

    /// <summary>
    /// Only grows: spawns the missing rows, e.g. 3 existing and 5 wanted spawns 2; a smaller count
    /// leaves every row in place.
    /// </summary>
    public void FillElement(int newCount) {
        int difference = newCount - listProcessElement.Count;
        if (difference <= 0) return;

        for (int i = 0; i < difference; i++) {
            ProcessQuestElement elementSpawn = Instantiate(processElement);
            elementSpawn.transform.SetParent(parentElement, false);
            listProcessElement.Add(elementSpawn);
        }
    }

    public void SetUnChangableDataQuest(int index, Sprite avatar, string description, ProcessQuestData data) {
        listProcessElement[index].SetData(index, avatar, description, data);
    }

    public void SetStateElement(int i, bool isReceived, bool isDoneQuset, string process) {
        listProcessElement[i].SetState(isReceived, isDoneQuset, process);
    }

}
