/*
 * Two Inspector-set arrays: zone sprites and zone names.
 */
using UnityEngine;

public class MainDeckMenuData : MonoBehaviour {
    public Sprite[] imageShows;
    public string[] nameOfZone;
}
