using UnityEngine;

public class enemyWeapon : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	 private float applyDamage = 5.0f;
	/// <summary>
	/// Each spark prefab is cloned at every contact point and destroyed after half a second.
	/// </summary>
	public GameObject sparkle1;
	public GameObject sparkle2;
	/// <summary>
	/// Indexed by Random.Range(0,3), which excludes 3, so at least three sources are needed.
	/// </summary>
	public AudioSource[] collisionSounds;

	// called when the enemy's weapon hits the player
	void OnCollisionEnter(Collision other) {
		
		// if the weapon collides with the player
		if(other.collider.tag == "Player") {

			// play player hit animation
			other.gameObject.GetComponent<Animator>().SetTrigger("hit");

			// RequireReceiver logs an error when nothing on the player handles ApplyDamage; the
			// hit trigger above also needs an Animator on the player.
			other.gameObject.SendMessage ("ApplyDamage", applyDamage, SendMessageOptions.RequireReceiver);

			// generate a random number between 0-2 and save it to the variable randomNumber
			int randomNumber = Random.Range(0,3);

			// play the sound of the audio source with the index from collisionSounds equal to randomNumber
			collisionSounds[randomNumber].Play();
			
			// iterate through all collisions stored in the "other" parameter and save them 
			foreach(ContactPoint contact in other.contacts) {

				// make a clone of sparkle1 and save it to a variable, pass the the point of contact the sparkle will be placed on inside the "contact" variable
				GameObject clone1 = Instantiate (sparkle1, contact.point, Quaternion.identity);

				// wait .5 seconds then destroy the clone variable
				Destroy(clone1, .5f);

				// make a clone of sparkle2 and save it to a variable, pass the the point of contact the sparkle will be placed on inside the "contact" variable
				GameObject clone2 = Instantiate (sparkle2, contact.point, Quaternion.identity);

				// wait .5 seconds then destroy the clone2 variable
				Destroy(clone2, .5f);
			}
		}
	}
}
