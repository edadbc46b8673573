using System;

/// <summary>
/// A hero's passive skill: parameter is its rate in percent, valueSkill its strength where it has
/// one (seconds of stun, distance of knock-back).
/// </summary>
[Serializable]
public class ParameterActiveSkill
{
    public string nameSkill;
    public IndexParameterComboItem idPassive;
    public float parameter;
    public float valueSkill;

    public ParameterActiveSkill()
    {
    }
}
