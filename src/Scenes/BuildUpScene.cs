using UnityEngine;

public static class BuildUpScene
{
    public static void Build()
    {
    }
}
