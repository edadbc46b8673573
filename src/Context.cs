/// <summary>
/// Start-up hook run once at the end of DataController.Awake, after the localized texts are set.
/// </summary>
public static class Context
{
    public static bool isInited;

    public static void Init()
    {
        // Nothing of the shared services needs preparing beyond the data controller itself; the
        // flag records that the start-up ran.
        isInited = true;
    }
}
