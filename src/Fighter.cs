/*
 * Drives one fighter's punches and hit reactions. While enabled it listens to FighterInputs button
 * presses, which AI fighters ignore. A punch marks a hand hit box as hitting and plays the next
 * step of a five-step animation for that side. Timed Invoke callbacks end the punch after 0.1 s
 * and the combo 1.5 s later. GotHitAt passes damage to the HealthSystem, with a 0.2 s lock against
 * repeated hits.
 */
using UnityEngine;

public class Fighter : MonoBehaviour
{
	[Header("Linked")]
	public FighterStats stats;

	[Tooltip("Use any value from 1 to 5")]
	public int defaultStance = 1;
	[Header("Attributes")]
	public bool isDead;
	public bool isPunching;
	public bool hasHitReaction;
	public bool isAI;
	public HitBox[] myHitBoxes;

	private FighterAnimCtrler animCtrler;
	private bool isPunchCombo;
	/// <summary>
	/// Values 1 to 5 count left-button punches, -1 to -5 count right-button ones, and 0 means no
	/// combo. FighterAnimCtrler reads the sign to pick the side.
	/// </summary>
	private int punchIndex;
	private HitBox activeHitBox;


	void OnEnable()
	{
		FighterInputs.OnButtonPress += OnButtonPressed;
	}

	void OnDisable()
	{
		FighterInputs.OnButtonPress -= OnButtonPressed;
	}

	void Start ()
	{
		animCtrler = GetComponent<FighterAnimCtrler>();
		InitializeFighter();
	}
	
	void Update ()
	{
	}

	void InitializeFighter()
	{
		stats.currentHealth = stats.maxHealth;
		hasHitReaction = false;
		isDead = false;
		isPunching = false;
		isPunchCombo = false;
		punchIndex = 0;
		myHitBoxes = GetComponentsInChildren<HitBox>();
		// All of this fighter's hit boxes receive the same tag value from UniqueTags.
		int uniqueTag = UniqueTags.GetNextUniqueIndex();
		foreach(HitBox hitBox in myHitBoxes)
		{
			hitBox.myTag = uniqueTag;
		}
	}

	void OnButtonPressed(BUTTON type)
	{
		if(isAI) return;
		switch(type)
		{
		case BUTTON.JUMP:
			break;
		case BUTTON.BLOCK:
			break;
		case BUTTON.KICK:
			break;
		case BUTTON.PUNCHLEFT:
			if(!isPunching)
			{
				// A switch of hands lowers the hand that punched before.
				if(activeHitBox != null) activeHitBox.isHitting = false;
				activeHitBox = GetHitBoxOfType(HITBOX.RIGHTHAND);
				if(activeHitBox != null) activeHitBox.isHitting = true;
				isPunching = true;
				if(!isPunchCombo)
				{
					isPunchCombo = true;
				}
				// Coming from the right button resets a negative count first. The count then
				// climbs from 1 and wraps after 5, so six left presses give 1, 2, 3, 4, 5, 1.
				if(punchIndex < 0) punchIndex = 0;
				punchIndex ++;
				if(punchIndex > 5) punchIndex = 1;
				animCtrler.PlayAnimation(FIGHTERANIM.PUNCH, punchIndex);
				// Rescheduling means only the latest punch ends after 0.1 s. isPunching stays true
				// until then, so presses inside that window are dropped.
				CancelInvoke("OnExpirePunch");
				Invoke("OnExpirePunch", 0.1f);
			}
			break;
		case BUTTON.PUNCHRIGHT:
			if(!isPunching)
			{
				isPunching = true;
				if(activeHitBox != null) activeHitBox.isHitting = false;
				activeHitBox = GetHitBoxOfType(HITBOX.LEFTHAND);
				if(activeHitBox != null) activeHitBox.isHitting = true;
				if(!isPunchCombo)
				{
					isPunchCombo = true;
				}
				// Mirrors the left side: a positive count is reset to 0 before decrementing, so
				// the sequence runs -1 to -5 and wraps to -1.
				if(punchIndex > 0) punchIndex = 0;
				punchIndex --;
				if(punchIndex < -5) punchIndex = -1;
				animCtrler.PlayAnimation(FIGHTERANIM.PUNCH, punchIndex);
				CancelInvoke("OnExpirePunch");
				Invoke("OnExpirePunch", 0.1f);
			}
			break;
		}
	}

	/// <summary>
	/// Ends the punch and restarts the 1.5 s combo timer. Each punch landed inside that window
	/// pushes the timer back again through its own OnExpirePunch.
	/// </summary>
	void OnExpirePunch()
	{
		isPunching = false;
		CancelInvoke("OnExpireCombo");
		Invoke("OnExpireCombo", 1.5f);
		animCtrler.animator.SetBool ("isPunching", false);
	}

	void OnExpireCombo()
	{
		if(activeHitBox != null)
		{
			activeHitBox.isHitting = false;
		}
		punchIndex = 0;
		isPunchCombo = false;
	}

	/// <summary>
	/// Scans linearly and returns the first hit box of the given type, or null if there is none;
	/// the callers null-check the result.
	/// </summary>
	HitBox GetHitBoxOfType(HITBOX type)
	{
		HitBox hitBox = null;
		foreach(HitBox _hitBox in myHitBoxes)
		{
			if(_hitBox.type == type)
			{
				hitBox = _hitBox;
				break;
			}	
		}
		return hitBox;
	}

	public void GotHitAt(HITBOX type, float damage)
	{
		// While hasHitReaction is set, further hits are ignored entirely, damage included, until
		// ReleaseHitReaction clears it 0.2 s later.
		if(hasHitReaction) return;
		hasHitReaction = true;
		CancelInvoke("ReleaseHitReaction");
		Invoke("ReleaseHitReaction", 0.2f);
		Debug.Log("Hit : " + type);
		animCtrler.PlayAnimation(FIGHTERANIM.HITREACTION, 0);
		GetComponent<HealthSystem>().TakeDamage(damage);
		switch(type)
		{
		case HITBOX.BODY:
			break;
		case HITBOX.LEFTHAND:
			break;
		case HITBOX.RIGHTHAND:
			break;
		}
	}

	void ReleaseHitReaction()
	{
		hasHitReaction = false;
		animCtrler.animator.SetBool("hasHitReaction", false);
	}
}
