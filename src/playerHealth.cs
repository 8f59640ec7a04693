using UnityEngine;

public class playerHealth : MonoBehaviour {

	public float health = 100.0f;

	// Called by enemyWeapon through SendMessage when its weapon hits the player.
	void ApplyDamage (float damage) {
		health = health - damage;
	}
}
