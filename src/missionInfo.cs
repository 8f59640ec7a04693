using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class missionInfo : MonoBehaviour {

	
	public int missionNum;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void missionStart(){
		// Only records the chosen mission. CarCrash compares it with saved progress on completion.
		Constants.selectedMission = missionNum;
	}
}
