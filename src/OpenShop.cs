/*
 * Makes the attached Button open the shared InAppShop instance's free-gem prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenShop : MonoBehaviour {
    void Start() {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(OpenShoper);
    }

    private void OpenShoper() {
        InAppShop.instance.OpenShop();
    }
}
