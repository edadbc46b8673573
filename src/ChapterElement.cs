/*
 * Shows one chapter marker as a sprite. It turns to face a center point and shows its open or
 * locked state by colour and scale. It draws its id as two digit sprites and reports clicks on
 * open chapters to EventMainMenuManager. Awake must have run before SetData, since SetData reads
 * the cached renderer and the original scale.
 */
using UnityEngine;

public class ChapterElement : MonoBehaviour
{

    [SerializeField]
    private Color fadedColor;
    private SpriteRenderer chapterImage;

    private bool isOpenned;
    public int id { get;set; }

    #region SHOW NUMBER

    [Header("Show Chapter Number")]
    [SerializeField]
    private SpriteRenderer sprNumberOne;
    [SerializeField]
    private SpriteRenderer sprNumberTwo;
    #endregion

    private Vector3 originalScale;

    void Awake()
    {
        chapterImage = GetComponent<SpriteRenderer>();
        originalScale = transform.localScale;
    }

    public void rotateToCenter(Transform centerObj)
    {
        var centerPos = centerObj.position;
        var rot = transform.rotation.eulerAngles;
        // The angle toward the center plus 90 degrees turns the sprite's up axis away from the
        // center. An element straight above the center gets atan2 = -90, so z = 0 and it stands
        // upright.
        rot.z = Mathf.Atan2(centerPos.y - transform.position.y, centerPos.x - transform.position.x) * Mathf.Rad2Deg + 90;
        transform.eulerAngles = rot;
    }
    public void SetData(int id, bool isOpenned)
    {
        this.id = id;
        this.isOpenned = isOpenned;
        chapterImage.color = isOpenned ? Color.white : fadedColor;
        Vector3 newScale = originalScale;
        if (!isOpenned)
            newScale /= 2;
        transform.localScale = newScale;
        SetNumber(id);
    }
    void SetNumber(int idNumber)
    {
        // Ids above 99 leave both digit sprites unchanged. An id of 42 shows 4 and 2, and an id of
        // 7 shows 0 and 7.
        if (idNumber> 99)
        {
            return;
        }
        int digit=0;
            digit = idNumber / 10;
            sprNumberOne.sprite=DataController.Instance.dataResource.GetNumber(digit);
            digit= idNumber %10;
            sprNumberTwo.sprite=DataController.Instance.dataResource.GetNumber(digit);
    }

    void OnMouseUpAsButton()
    {
        if(!isOpenned)
        {
            return;
        }
        EventMainMenuManager.instance.OnClickedChapter(id );
    }
}
