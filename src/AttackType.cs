using UnityEngine;

/// <summary>
/// In order of increasing gravity.
/// </summary>
public enum AttackType{
    //In order of increasing gravity.
    Default = 0,
    /// <summary>
    /// Values rise with severity in steps of 10, so attacks can be compared by number.
    /// </summary>
    SoftPunch = 10,
    MediumPunch = 20,
    KnockDown = 30,
    SoftKick = 40,
    HardKick = 50,
    SpecialMove = 60,
    DeathBlow = 70,
}
