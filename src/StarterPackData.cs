using System;

/// <summary>
/// A starter pack sold once in the store, named by its product id.
/// </summary>
[Serializable]
public class StarterPackData
{
    public string id;
}
