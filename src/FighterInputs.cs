/*
 * Polls cross-platform input every frame. It stores both axes in public fields that FighterMotor
 * reads and raises the static OnButtonPress event for buttons. Because the event is static,
 * subscribers hear presses from every FighterInputs instance.
 */
using UnityEngine;


// This class captures the user inputs
public class FighterInputs : MonoBehaviour {

	public delegate void ButtonPress (BUTTON button);

	public static event ButtonPress OnButtonPress;

	[HideInInspector]
	public float horizontalInputs;
	[HideInInspector]
	public float verticalInputs;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Get both horizontal and vertical inputs
		horizontalInputs = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal");
		verticalInputs = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical");

		// Fire1 and Fire2 use GetButtonUp, so they raise one event per release. Jump, block and
		// kick use GetButton, so they raise one every frame while held.
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("Fire1")
			&& OnButtonPress != null) {
			OnButtonPress (BUTTON.PUNCHLEFT);
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp ("Fire2")
			&& OnButtonPress != null) {
			OnButtonPress (BUTTON.PUNCHRIGHT);
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("jump")
			&& OnButtonPress != null) {
			OnButtonPress (BUTTON.JUMP);
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("block")
			&& OnButtonPress != null) {
			OnButtonPress (BUTTON.BLOCK);
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("kick")
			&& OnButtonPress != null) {
			OnButtonPress (BUTTON.KICK);
		}
	}


}
