/*
 * Handles the player car's trigger contacts in a level. At start it reads how many enemies to
 * target from the selected level and shows the matching container. Crash triggers spawn an
 * explosion and a sound, a fail trigger shows the fail panel, and a completion trigger shows the
 * win panel and advances saved progress through gameData.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarCrash : MonoBehaviour {

	public GameObject LevelFail;
	public GameObject LevelCompleted;
    public GameObject Explosion;
	public GameObject[] containers;
	public GameObject Hide;
	public AudioClip shootSound;

	public static int targetEnemies;
	public UnityEngine.UI.Text LevelText;
	/// <summary>
	/// Indexed by the selected level minus one, so level 1 reads 0 and level 9 reads 3; its 21
	/// entries cover levels 1 through 21.
	/// </summary>
	int[] currentTarget = {0,1,2,3,4,5,6,7,3,4,5,6,7,5,6,7,6,5,4,3,7};

	public canvas_ui coinS;
	// Use this for initialization
	void Start () { 
       
		targetEnemies = currentTarget [Constants.selectedLevel-1];
		LevelText.text = "Level: " + Constants.selectedLevel;
		containers [targetEnemies].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider target){
		if (target.tag == "CarCrash") {
            GameObject sparks = Instantiate(this.Explosion, gameObject.transform.position, gameObject.transform.rotation);
            // Parenting the explosion to the car makes it follow the car instead of staying where
            // the crash happened.
            sparks.transform.parent = gameObject.transform;
            AudioSource.PlayClipAtPoint(shootSound, transform.position);
        }
		if (target.tag == "LevelFail") {
			LevelFail.SetActive (true);
			Hide.SetActive (false);
		}
		if (target.tag == "LevelComplete") {
			
			LevelCompleted.SetActive (true);
			Hide.SetActive (false);
		   
			// Progress advances only when the newest unlocked level is completed; SetCurrentLevel
			// drops 21, so finishing level 20 leaves the stored level at 20.
			if (Constants.selectedLevel == gameData.GetCurrentLevel ()) {
				   gameData.SetCurrentLevel (Constants.selectedLevel + 1);
			   }
			if (Constants.selectedMission == gameData.GetCurrentMission()) {
				// The mission follows the new level: levels 6–10 give mission 2, 11–15 give 3 and
				// 16–20 give 4, so finishing level 5 unlocks mission 2.
				if (gameData.GetCurrentLevel () > 5 && gameData.GetCurrentLevel () <= 10) {
					   gameData.SetCurrentMission (2);
				   }
				if (gameData.GetCurrentLevel () > 10 && gameData.GetCurrentLevel () <= 15) {
					   gameData.SetCurrentMission (3);
				   }
				if (gameData.GetCurrentLevel () > 15 && gameData.GetCurrentLevel () <= 20) {
					   gameData.SetCurrentMission (4);
				   }
			   }

		}
	}
}
