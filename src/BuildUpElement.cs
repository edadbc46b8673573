/*
 * A zone button: SetData stores its label, image and index, and a click sends that index to
 * EventBuildUpManager.OnChooseZone.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildUpElement : MonoBehaviour {
    [SerializeField]
    private Text namer;
    [SerializeField]
    private Image imageShow;
    public int index;
	private void Awake()
	{
		GetComponent<Button>().onClick.AddListener(OnClick);
	}
    public void SetData(string nameOfBtn,Sprite image,int indexer)
    {
        namer.text = nameOfBtn;
        imageShow.sprite = image;
        index = indexer;
    }

    void OnClick()
    {
        EventBuildUpManager.instance.OnChooseZone(index);

    }

}
