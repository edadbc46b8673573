/// <summary>
/// A six-slot hero deck in which IDHeroes.NONE marks an empty slot. IsCrewAvaiable is true if any
/// slot is filled; IsCrewContainThis searches linearly, so asking for NONE is true whenever a slot
/// is empty.
/// </summary>
[System.Serializable]
public class HeroCrew
{
    public IDHeroes[] crew;

    public HeroCrew()
    {
        crew = new IDHeroes[6] {IDHeroes.NONE,IDHeroes.NONE,IDHeroes.NONE,IDHeroes.NONE,IDHeroes.NONE,IDHeroes.NONE};
    }

    public bool IsCrewAvaiable()
    {
        for(int i=0;i<crew.Length; i++)
        {
            if (crew[i] != IDHeroes.NONE) return true;
        }
        return false;
    }

    public bool IsCrewContainThis(IDHeroes idHero)
    {
        for (int i=0;i<crew.Length; i++)
        {
            if (crew[i] == idHero) return true;
        }
        return false;
    }


}
