using UnityEngine;

public class HitBox : MonoBehaviour {

	public int myTag;

	public HITBOX type;

	public bool isHitting;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		// Only a hit box flagged as hitting deals damage; the box it touches is the one that takes
		// the hit.
		if (isHitting) {
			HitBox hbox = other.gameObject.GetComponent<HitBox> ();

			// Boxes with the same myTag belong to the same fighter, so a fighter cannot hit
			// itself.
			if (hbox != null && this.myTag != hbox.myTag) {
				hbox.GetComponentInParent<Fighter> ().GotHitAt (hbox.type, GetComponentInParent<Fighter> ().stats.attackDamage);
			}
		}
	}
}
