using UnityEngine;

/// <summary>
/// Makes an enemy fight its target: it comes in with its punching hand up, lowers it when within
/// reach, backs off to a middle distance, stands a moment and comes in again.
/// </summary>
public class EnemyAI : MonoBehaviour
{
	public GameObject target;
	public bool enableAI = true;

	public float moveSpeed = 2f;
	public float attackRange = 1f;
	public float mediumRange = 2.5f;
	public float standStillTime = 1f;

	private ENEMYTACTIC tactic = ENEMYTACTIC.ENGAGE;
	private float standStillUntil;
	private Fighter fighter;
	private FighterAnimCtrler animCtrler;
	private CharacterController characterController;
	private HitBox punchHitBox;

	void Start()
	{
		fighter = GetComponent<Fighter>();
		animCtrler = GetComponent<FighterAnimCtrler>();
		characterController = GetComponent<CharacterController>();
		foreach(HitBox hitBox in GetComponentsInChildren<HitBox>())
		{
			if(hitBox.type == HITBOX.RIGHTHAND)
			{
				punchHitBox = hitBox;
			}
		}
	}

	void Update()
	{
		// The fight stops when either fighter is dead, and goes on with whatever target is set.
		if(!enableAI || fighter.isDead || target == null || target.GetComponent<Fighter>().isDead)
		{
			LowerHand();
			animCtrler.PlayAnimation(FIGHTERANIM.IDLE);
			return;
		}

		Vector3 toTarget = target.transform.position - transform.position;
		toTarget.y = 0;
		float distance = toTarget.magnitude;
		switch(tactic)
		{
		case ENEMYTACTIC.ENGAGE:
			if(distance > attackRange)
			{
				punchHitBox.isHitting = true;
				animCtrler.PlayAnimation(FIGHTERANIM.PUNCH, 1);
				characterController.Move(toTarget.normalized * moveSpeed * Time.deltaTime);
			}
			else
			{
				LowerHand();
				tactic = ENEMYTACTIC.KEEPMEDIUMDISTANCE;
			}
			break;
		case ENEMYTACTIC.KEEPMEDIUMDISTANCE:
			if(distance < mediumRange)
			{
				animCtrler.PlayAnimation(FIGHTERANIM.WALKING);
				characterController.Move(-toTarget.normalized * moveSpeed * Time.deltaTime);
			}
			else
			{
				animCtrler.PlayAnimation(FIGHTERANIM.IDLE);
				standStillUntil = Time.time + standStillTime;
				tactic = ENEMYTACTIC.STANDSTILL;
			}
			break;
		case ENEMYTACTIC.STANDSTILL:
			if(Time.time >= standStillUntil)
			{
				tactic = ENEMYTACTIC.ENGAGE;
			}
			break;
		}
	}

	void LowerHand()
	{
		if(punchHitBox.isHitting)
		{
			punchHitBox.isHitting = false;
			animCtrler.animator.SetBool("isPunching", false);
		}
	}
}
