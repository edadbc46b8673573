using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating text made from DataController's bubble prefab: it rises from a world point for
/// timeLife seconds (unscaled, so it also runs in paused menus) and is then destroyed.
/// Style 1 = a stat gain, style 2 = "collected"; other styles keep the prefab's colour.
/// </summary>
public class ScoreBubble : MonoBehaviour
{
    public Text txtShow;
    public float timeLife = 1f;
    public float distanceMove = 1f;
    public Color colorStatGain = Color.green;
    public Color colorCollected = Color.yellow;

    private float timeLeft;
    private Vector3 startPos;

    public static void Bubbling(string text, Vector3 worldPos, int style)
    {
        ScoreBubble bubble = DataController.Instance.GetBubble();
        bubble.gameObject.SetActive(true);
        bubble.Show(text, worldPos, style);
    }

    void Show(string text, Vector3 worldPos, int style)
    {
        txtShow.text = text;
        if (style == 1) txtShow.color = colorStatGain;
        else if (style == 2) txtShow.color = colorCollected;
        startPos = worldPos;
        transform.position = worldPos;
        timeLeft = timeLife;
    }

    void Update()
    {
        timeLeft -= Time.unscaledDeltaTime;
        if (timeLeft <= 0f)
        {
            Destroy(gameObject);
            return;
        }
        float progress = timeLife > 0f ? 1f - timeLeft / timeLife : 1f;
        transform.position = startPos + Vector3.up * (distanceMove * progress);
    }
}
