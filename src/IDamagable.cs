/*
 * Contract for objects that receive hits; DamageObject is the payload type.
 */
using UnityEngine;

public interface IDamagable<DamageObject>
{
	void Hit(DamageObject DO);
}
