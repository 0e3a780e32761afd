/*
 * Turns fighter animation requests into Animator parameters and records the last requested state.
 */
using UnityEngine;

public class FighterAnimCtrler : MonoBehaviour
{
	[Header("Linked")]
	public Animator animator;

	[HideInInspector]
	public FIGHTERANIM currentAnimState;

	public void PlayAnimation(FIGHTERANIM state, int stateIndex = 0)
	{
		switch(state)
		{
		case FIGHTERANIM.IDLE:
			if(currentAnimState != state)
			{
				animator.SetBool("isPunching", false);
				animator.SetBool("isWalking", false);
			}
			break;
		case FIGHTERANIM.WALKING:
			animator.SetBool("isWalking", true);
			break;
		case FIGHTERANIM.PUNCH:
			// An index of 0 changes nothing. A positive index sets PunchLeft to that index; a
			// negative one sets PunchRight to its magnitude, so -3 gives PunchRight 3 and
			// PunchLeft 0.
			if(stateIndex != 0)
			{
				animator.SetBool("isPunching", true);
				if(stateIndex > 0)
				{
					animator.SetFloat("PunchLeft", stateIndex);
					animator.SetFloat("PunchRight", 0f);
				}
				else
				{
					animator.SetFloat("PunchRight", -1*stateIndex);
					animator.SetFloat("PunchLeft", 0f);
				}
			}
			break;
		case FIGHTERANIM.KICK:
			break;
		case FIGHTERANIM.HITREACTION:
			animator.SetBool("hasHitReaction", true);
			animator.SetFloat("Impact", 0.4f); //where it was hit.
			break;
		}
		currentAnimState = state;
	}
}
