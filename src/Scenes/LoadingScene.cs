using UnityEngine;

public static class LoadingScene
{
    public static void Build()
    {
    }
}
