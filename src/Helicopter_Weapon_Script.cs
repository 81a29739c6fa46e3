/*
 * Holds a helicopter's health and its bomb and missile counts, and spends one of a weapon only
 * when the attack destroys a target. Start gathers the active Target-tagged objects once, and each
 * successful attack destroys and unlists the first one left.
 */
using System;
using UnityEngine;

[Serializable]
public class Helicopter_Weapon_Script : MonoBehaviour
{
    public UnityScript.Lang.Array TargetObjects;

    public int No_of_Targets;

    public float HealthValue;

    public int DropBombsCount;

    public int GuidedMissileCount;

    public Helicopter_Weapon_Script()
    {
        HealthValue = 100f;
        DropBombsCount = 3;
        GuidedMissileCount = 2;
    }

    public void Start()
    {
        TargetObjects = new UnityScript.Lang.Array(GameObject.FindGameObjectsWithTag("Target"));
        No_of_Targets = TargetObjects.length;
    }

    public void AlliedAttack()
    {
        // At zero nothing is destroyed, and with no target left the count is kept.
        if (DropBombsCount > 0 && DestroyTarget())
            DropBombsCount--;
    }

    public void FireMissile()
    {
        if (GuidedMissileCount > 0 && DestroyTarget())
            GuidedMissileCount--;
    }

    /// <summary>
    /// Destroys one remaining target. False when none is left.
    /// </summary>
    private bool DestroyTarget()
    {
        if (TargetObjects.length == 0)
            return false;
        Destroy((GameObject)TargetObjects[0]);
        TargetObjects.RemoveAt(0);
        return true;
    }
}
