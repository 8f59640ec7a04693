using UnityEngine;
using UnityEngine.SceneManagement;

public class bgMusic : MonoBehaviour {

    private Scene sceneLoaded;


	// Use this for initialization
	void Start () {
        sceneLoaded = SceneManager.GetActiveScene();

        // Only a copy started in build index 0 persists; copies in later scenes destroy
        // themselves.
        if (sceneLoaded.buildIndex < 1) {
            DontDestroyOnLoad(gameObject);
        }
        else {
            Destroy(gameObject);
        }

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
