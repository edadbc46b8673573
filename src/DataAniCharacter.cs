using System;

/// <summary>
/// Names of a hero's animation clips, and the sorting offset of its preview.
/// </summary>
[Serializable]
public class DataAniCharacter
{
    public string idle = "idle";
    public string move = "move";
    public string run = "run";
    public string attack1 = "attack1";
    public string attack2 = "attack2";
    public string attack3 = "attack3";
    public string ready = "ready";
    public string die = "die";
    public string win = "win";
    public int orderInScene;
}
