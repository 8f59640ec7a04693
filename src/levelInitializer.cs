/*
 * Unlocks level buttons up to saved progress, so stored level 3 makes levels[0] through levels[2]
 * interactable.
 */
using UnityEngine;

public class levelInitializer : MonoBehaviour {

	public levelInfo[] levels;
 
	void Start () {
      
		int level = gameData.GetCurrentLevel ();
        
		for(int i=0;i<level;i++){
            
           levels[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
			
		}
	}

}
