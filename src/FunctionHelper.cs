using UnityEngine;

/// <summary>
/// Debug logging helpers. Callers pass the value and a label in either order, so both are objects;
/// a missing label logs the value alone.
/// </summary>
public static class FunctionHelper
{
    public static void ShowDebug(object content, object label = null)
    {
        Debug.Log(Format(content, label));
    }

    public static void ShowDebugColor(object content, object label = null)
    {
        Debug.Log("<color=yellow>" + Format(content, label) + "</color>");
    }

    public static void ShowDebugColorRed(object content, object label = null)
    {
        Debug.Log("<color=red>" + Format(content, label) + "</color>");
    }

    static string Format(object content, object label)
    {
        string text = content == null ? "null" : content.ToString();
        if (label == null) return text;
        return label + " : " + text;
    }
}
