using UnityEngine;

/// <summary>
/// Puts a unit on its side's layer and aims its attack mask at the other side's units and tower, as
/// the owner changes when the pooled unit is summoned again (unit prefabs are shared by both sides).
/// </summary>
public class BattleUnitSide : MonoBehaviour
{
    private BaseCharacterController unit;

    void Update()
    {
        if (unit == null)
            unit = GetComponent<BaseCharacterController>();
        if (unit.publicInfo == null || unit.playerController == null)
            return;
        int side = unit.idPlayer == 0 ? 0 : 1;
        gameObject.layer = BattlePrefabs.LayerUnit(side);
        unit.publicInfo.layerAttack = (1 << BattlePrefabs.LayerUnit(1 - side)) | (1 << BattlePrefabs.LayerTower(1 - side));
    }
}
