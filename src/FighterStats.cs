/*
 * Asset holding a fighter's health, damage, behaviour type and blocking chance, created from the
 * editor's Create menu.
 */
using UnityEngine;

/// <summary>
/// Fighter stats.
/// </summary>
[CreateAssetMenu(menuName = "Simple Fighting Engine/Fighters/FighterStats")]
public class FighterStats : ScriptableObject {

	public float maxHealth;
	public float currentHealth;

	public float attackDamage;

	public FIGHTER fighterType;

	public float blockingProbability;
}
