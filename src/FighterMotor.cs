/*
 * Moves and animates a fighter every frame from its FighterInputs axes, except while the Fighter
 * is dead or punching.
 */
using UnityEngine;

public class FighterMotor : MonoBehaviour {

	public float moveSpeed;

	[HideInInspector]
	public FighterAnimCtrler animCtrler;
	[HideInInspector]
	public CharacterController characterController;
	[HideInInspector]
	public FighterInputs fighterInputs;

	Fighter fighter;

	// Use this for initialization
	void Start () {
		animCtrler = GetComponent<FighterAnimCtrler>();
		characterController = GetComponent<CharacterController>();
		fighterInputs = GetComponent<FighterInputs>();

		fighter = GetComponent<Fighter>();
	}
	
	// Update is called once per frame
	void Update () {

		if (fighter.isDead == false && fighter.isPunching == false) {

			if (Mathf.Approximately (fighterInputs.horizontalInputs, 0) && Mathf.Approximately (fighterInputs.verticalInputs, 0)) {
				animCtrler.PlayAnimation (FIGHTERANIM.IDLE);
			} else {

				animCtrler.PlayAnimation (FIGHTERANIM.WALKING);
				// Only the horizontal axis moves the fighter, along its forward direction, and a
				// negative value moves it backwards. Example: speed 3, input 0.5 and a 0.02 s
				// frame give 0.03 units.
				characterController.Move (transform.forward * moveSpeed * fighterInputs.horizontalInputs * Time.deltaTime);
				animCtrler.animator.SetFloat ("Horizontal", fighterInputs.horizontalInputs);
			}
		}

	}
}
