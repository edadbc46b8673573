/*
 * Loads the scene named in GameMannager.nameNextScene in the background and switches to it once
 * loading is far enough along. Activation is held back at first, and a coroutine polls the
 * progress, then releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{
    AsyncOperation asyncOperation;
    [SerializeField]
    Image image;
    void Start()
    {
        Debug.Log("loadingscence...");
        asyncOperation = SceneManager.LoadSceneAsync(GameMannager.nameNextScene);
        Debug.Log(GameMannager.nameNextScene);
        asyncOperation.allowSceneActivation = false;
        StartCoroutine(Load(asyncOperation));
    }

    IEnumerator Load(AsyncOperation operation)
    {
        // While scene activation is disallowed, Unity's async load stops at 0.9 progress, so this
        // loop ends exactly when loading is done except for activation.
        while (operation.progress < 0.9f)
        {
            yield return new WaitForSeconds(0.5f);
        }
        operation.allowSceneActivation = true;
    }

    void tweenOnUpdateCallBack(float p)
    {
        image.fillAmount = p;
    }
}
