/*
 * Drives the main menu. Start can wipe saved prefs, then finds the purchase plugin, sets up a
 * top-left banner, preloads three interstitials and shows the banner. Button handlers play the
 * click sound, switch between the play, mission and level panels, open store pages, run the exit
 * dialog and pass on purchases. Most panel changes also show the selection interstitial loaded in
 * Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menus : MonoBehaviour {

	public GameObject missionSelection;
    public GameObject privacyPolicyButton;
    public UnityEngine.UI.Button playBtn;
	public GameObject mission1;
	public GameObject mission2;
	public GameObject mission3;
	public GameObject mission4;
	/// <summary>
	/// When ticked in the Inspector, every saved value, level and mission progress included, is
	/// erased each time the menu loads.
	/// </summary>
	public bool clearPrefs;
    public AudioSource btnClicked;
    private GooglePlugin googlePlugin;
    public GameObject ExitDialogue;
	void Start () {
		if (clearPrefs)
			PlayerPrefs.DeleteAll ();
        
        googlePlugin = (GooglePlugin)FindObjectOfType(typeof(GooglePlugin));
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        // Preloads the interstitials that this menu's buttons show later and that the level HUD
        // shows on pause and on time-out.
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.showBanner();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnplayBtn(){
        btnClicked.Play();
        privacyPolicyButton.SetActive(false);
        playBtn.gameObject.SetActive(false);
		// Hides the play and privacy buttons while mission selection is open; missionSelectionBack
		// brings both back.
		missionSelection.SetActive (true);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
    }
	public void onMission1(){
        btnClicked.Play();
        mission1.SetActive (true);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
    }
	public void onMission2(){
        btnClicked.Play();
        mission2.SetActive (true);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
    }
	public void onMission3(){
        btnClicked.Play();
        mission3.SetActive (true);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
    }
	public void onMission4(){
        btnClicked.Play();
        mission4.SetActive (true);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
    }
    public void more_apps()
    {
        btnClicked.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Publisher");
    }
    public void rate_Us_Link()
    {
        btnClicked.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
    }
    public void OnExitPressed()
    {
        btnClicked.Play();
        ExitDialogue.SetActive(true);
        MoPubAds.showAd(MoPubAds._interstitialOnExit);
    }
    public void OnExitYes()
    {
        btnClicked.Play();
        Application.Quit();
    }
    public void OnExitNo()
    {
 
        btnClicked.Play();
        ExitDialogue.SetActive(false);
    }
    public void missionSelectionBack(){
        privacyPolicyButton.SetActive(true);
        btnClicked.Play();
		missionSelection.SetActive (false);
        playBtn.gameObject.SetActive(true);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
    }
	/// <summary>
	/// Leaving a level grid hides all four mission panels, since any one of them may be open.
	/// </summary>
	public void levelSelectionBack(){
        btnClicked.Play();
		missionSelection.SetActive (true);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
        mission1.SetActive (false);
		mission2.SetActive (false);
		mission3.SetActive (false);
		mission4.SetActive (false);
	}
    public void PurchaseProduct(string key)
    {
        // Passes the button's product key unchanged to the plugin found in Start.
        googlePlugin.BuyProduct(key);
    }
}
