/*
 * Each frame reads the saved mission and unlocks that many mission buttons, so mission 2 enables
 * missions[0] and missions[1].
 */
using UnityEngine;
using UnityEngine.UI;

public class missionInitializer : MonoBehaviour {

	public missionInfo[] missions;
	private int currentMission;
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		currentMission = gameData.GetCurrentMission();
		for(int i=0;i<currentMission;i++){
	      missions[i].gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
			
		}
	}
}
