/// <summary>
/// Battle mode of a level design. Only TOWER battles are played.
/// </summary>
public enum TypeModeCampaign
{
    TOWER = 0,
}
