using System;
using System.Collections.Generic;

/// <summary>
/// A special-offer pack: the heroes it grants and the price shown when the store gives none.
/// </summary>
[Serializable]
public class SpecialOfferData
{
    public int idPack;
    public bool is3in1;
    public string localPrice;
    public List<IDHeroes> listIdHeroes = new List<IDHeroes>();
}
