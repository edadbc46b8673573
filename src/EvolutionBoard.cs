using System;

/// <summary>
/// Card pieces needed to leave each rarity: entry 0 unlocks a hero (locked to COMMON), entry r
/// evolves rarity r to r + 1.
/// </summary>
[Serializable]
public class EvolutionBoard
{
    public int[] requirePiece = new int[0];

    /// <summary>
    /// The top rarity has no further step; it reads the last entry, so the piece bar stays full.
    /// </summary>
    public int GetRequirePiece(int rarity)
    {
        if (requirePiece.Length == 0) return 0;
        if (rarity < 0) rarity = 0;
        if (rarity >= requirePiece.Length) rarity = requirePiece.Length - 1;
        return requirePiece[rarity];
    }
}
