// Plain stand-in for a service type that is not rebuilt: how a shown video ad ended.
public enum ShowResult
{
    Finished,
    Skipped,
    Failed
}
