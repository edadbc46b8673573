/*
 * Starts loading the first real scene at launch: the start scene if the "tutorialLevel0"
 * preference equals 1, otherwise the gameplay scene. The load may activate as soon as it finishes,
 * and each frame the image fill shows its progress. It also makes sure one object named
 * "AndroidCallUnity" with a YAdsController exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingStartScreen : MonoBehaviour
{
    AsyncOperation asyncOperation;

    [SerializeField]
    Image image;

    Vector2 tempVector2 = new Vector2(0, 0);
    Vector3 posTarget = new Vector2(0.95f, 0);
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("tutorialLevel0") == 1)
        {
            asyncOperation = SceneManager.LoadSceneAsync(GameMannager.nameSceneStart);
        }
        else
        {
            asyncOperation = SceneManager.LoadSceneAsync(GameMannager.nameSceneGamePlay);
        }
        asyncOperation.allowSceneActivation = true;
        Debug.Log("loadingstart...");
        // GameObject.Find looks up by name among active objects, so the object created here must
        // keep this exact name.
        if (!GameObject.Find("AndroidCallUnity"))
        {
            GameObject callUnityObject = new GameObject();
            callUnityObject.name = "AndroidCallUnity";
            callUnityObject.AddComponent<YAdsController>();
        }
    }
    // Update is called once per frame
    void Update()
    {
        tempVector2 = Vector2.MoveTowards(tempVector2, posTarget, 0.1f);
        image.fillAmount = asyncOperation.progress;
    }

    IEnumerator Load(AsyncOperation operation)
    {
        while (operation.progress < 0.9f)
        {
            yield return new WaitForSeconds(1f);
        }
        operation.allowSceneActivation = true;
    }
}
