/// <summary>
/// Card-piece ids, one card per hero in hero order (id 100 + position); the data holds the numbers
/// and no code names one. Card pieces share the profile's quantity store with items and base
/// data, so the range must not meet theirs.
/// </summary>
public enum IDCards
{
}
