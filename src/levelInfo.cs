using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
public class levelInfo : MonoBehaviour {

	public GameObject Loading;
	public GameObject openState;
	public GameObject closedState;
    
    public int levelNumb;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Needs a menus object in the scene. Records this button's level for later scenes, then loads
	/// vehicle selection.
	/// </summary>
	public void StartGame(){
        FindObjectOfType<menus>().btnClicked.Play();
        Constants.selectedLevel = levelNumb;
		Loading.SetActive (true);
		SceneManager.LoadScene ("SelectCar");
	}

}
