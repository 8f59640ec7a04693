/*
 * Runs the in-level HUD. Each frame it counts the level timer down, and once the timer runs out it
 * shows the fail panel with an interstitial. It adds coins on pickup, and its button handlers
 * pause, resume, restart, respawn or leave the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class canvas_ui : MonoBehaviour {

	public GameObject Loading;
	public Text timer; 
	public float levelTimer;
	public GameObject LevelFail;
	public  Text LevelnoText;
	public Text CoinsText;
	public int coin ;
	public GameObject Hide;
    public GameObject pausePanelBtn;
	public GameObject controls;
	/// <summary>
	/// Each pickup adds this amount, so three pickups starting from zero give 300.
	/// </summary>
	private int UpdateCoins = 100;
	

	void Start () {
		
		LevelnoText.text ="Level : "+Constants.selectedLevel ;
		MoPubAds.hideBanner();
	}
	
	// Update is called once per frame
	void Update () {
		timeSet ();
	}
	public void coinsUpdates ()
	{
		coin = coin + UpdateCoins;
		CoinsText.text = "Coin: "+ coin.ToString ();
		// Stores the running total under the "Coin" key, replacing whatever was saved there
		// before.
		PlayerPrefs.SetInt ("Coin", coin);
	}
	void timeSet(){
		if(levelTimer > 0){
			levelTimer = levelTimer - Time.deltaTime;
			// F0 rounds to whole seconds, so 12.6 shows as 13.
			timer.text = "Time: " + levelTimer.ToString ("F0");
		}else{
			LevelFail.SetActive (true);
			Hide.SetActive (false);
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
	}
	public void PauseButton ()
    {
        MoPubAds.showBanner();
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        pausePanelBtn.SetActive(true);
        // A time scale of zero also makes Time.deltaTime zero, so the level timer stops while
        // paused.
        Time.timeScale = 0f;
		Hide.SetActive (false);
	}
	public void GoToMenu (){
		// Time scale survives scene loads, so each exit path resets it to 1 before loading.
		Time.timeScale = 1f;
		Application.LoadLevel("menuScene");		
	}
	public void ResumeGame () {
        MoPubAds.hideBanner();
	    Time.timeScale =1f;
        pausePanelBtn.SetActive(false);
        Hide.SetActive(true);
	}
	public void RestartGame ()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        Time.timeScale = 1f;
		Loading.SetActive (true);
		Application.LoadLevel (Application.loadedLevel);
	}
	public void Respawn (){
		Time.timeScale =1f;
		Application.LoadLevel (Application.loadedLevel);

	}
	public void Next(){
		Time.timeScale = 1f;
        Loading.SetActive(true);
        Constants.selectedLevel++;

		SceneManager.LoadScene ("SelectCar");	
	}

}
