/*
 * Keeps the player's hit points, lowered by each ApplyDamage call's damage.
 */
using UnityEngine;

public class Controller : MonoBehaviour {
	public float hitPoints = 100f;

	public void ApplyDamage(float damage, Object attacker, bool melee){
		hitPoints -= damage;
	}
}
