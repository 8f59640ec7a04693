using UnityEngine;
using UnityEngine.UI;

public class PowerUps : MonoBehaviour {

	public canvas_ui UpdateCoins;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider target){
		// Each coin touched is destroyed and adds one award through canvas_ui.
		if (target.tag == "Coins") {
			Destroy (target.gameObject);
			UpdateCoins.coinsUpdates ();
		}
	}
}
