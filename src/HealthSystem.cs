using UnityEngine;

/// <summary>
/// A fighter's live health. It starts at the fighter's maxHealth; at 0 the fighter is dead and the
/// GameManager is told.
/// </summary>
public class HealthSystem : MonoBehaviour
{
	public int CurrentHp { get; private set; }

	private Fighter fighter;

	void Awake()
	{
		fighter = GetComponent<Fighter>();
		CurrentHp = (int)fighter.stats.maxHealth;
	}

	public void TakeDamage(float damage)
	{
		// A dead fighter takes no more damage, so each death is reported once.
		if(fighter.isDead) return;
		CurrentHp -= (int)damage;
		if(CurrentHp <= 0)
		{
			CurrentHp = 0;
			fighter.isDead = true;
			if(fighter.isAI)
			{
				GameManager.getInstance.OnEnemyDeath();
			}
			else
			{
				GameManager.getInstance.OnPlayerDeath();
			}
		}
	}
}
