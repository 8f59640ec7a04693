/*
 * Wraps PlayerPrefs in static getters and setters, with one key constant per saved value: level
 * and mission progress, reward coins, rating and ad-removal flags, weapon unlocks, sound and music
 * toggles, and a first-run flag. Getters supply defaults when a key is absent, so a fresh install
 * starts at level 1, mission 1 and 100 reward coins, with sound and music on and every flag off.
 * No method here calls PlayerPrefs.Save, so these writes rely on Unity saving prefs when the
 * application quits.
 */
using UnityEngine;

public class gameData : MonoBehaviour {

	public const string currentLevel = "currentLevel";
    public const string TotalReward = "TotalReward";
    public const string rateUs = "rateUs";
    public const string RemoveAds = "RemoveAds";
    public const string Sound = "Sound";
    public const string Music = "Music";
    public const string pistolStatus = "pistolStatus";
    public const string rifleStatus = "rifleStatus";
    public const string currentMission = "currentMission";
    public const string firstTime = "firstTime";

    public static int GetFirstTimeStatus()
    {
        // Returns 0 until SetFirstTimeStatus has stored 1; nothing in this class resets it.
        return PlayerPrefs.GetInt(gameData.firstTime, 0);
    }
    public static void SetFirstTimeStatus()
    {
        PlayerPrefs.SetInt(gameData.firstTime, 1);
    }
    public static int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt(gameData.currentLevel, 1);
    }
    public static void SetCurrentLevel(int value)
    {
        // Values above 20 are dropped without notice, so the stored level never passes 20; smaller
        // values, including zero or negatives, are not checked.
        if (value <= 20)
        {
            PlayerPrefs.SetInt(gameData.currentLevel, value);
        }
    }
    public static int GetCurrentMission()
    {
        return PlayerPrefs.GetInt(gameData.currentMission, 1);
    }
    public static void SetCurrentMission(int value)
    {
        // Missions use the same kind of cap: 5 and above are ignored, so a value written here is
        // at most 4.
        if (value <= 4)
        {
            PlayerPrefs.SetInt(gameData.currentMission, value);
        }
    }
    public static int GetRewardCoin()
    {
        // Reward coins default to 100 and use their own key, separate from the "Coin" key that
        // canvas_ui writes.
        return PlayerPrefs.GetInt(gameData.TotalReward, 100);
    }
    public static void SetRewardCoin(int value)
    {
        PlayerPrefs.SetInt(gameData.TotalReward, value);
    }
    public static void SetRifleEnabled()
    {
        PlayerPrefs.SetInt(gameData.rifleStatus, 1);
    }
    public static int GetRifleEnabled()
    {
        return PlayerPrefs.GetInt(gameData.rifleStatus, 0);
    }
    public static void SetPistolEnabled()
    {
        PlayerPrefs.SetInt(gameData.pistolStatus, 1);
    }
    public static int GetPistolEnabled()
    {
        return PlayerPrefs.GetInt(gameData.pistolStatus, 0);
    }
    public static int GetRateUsStatus()
    {
        return PlayerPrefs.GetInt(gameData.rateUs, 0);
    }
    public static void SetRateUs()
    {
        PlayerPrefs.SetInt(gameData.rateUs, 1);
    }
    public static int GetRemoveAdsStatus()
    {
        return PlayerPrefs.GetInt(gameData.RemoveAds, 0);
    }
    public static void SetRemoveAdsStatus()
    {
        PlayerPrefs.SetInt(gameData.RemoveAds, 1);
    }
    public static int GetSoundStatus()
    {
        return PlayerPrefs.GetInt(gameData.Sound, 1);
    }
    public static void SetSoundStatus(int value)
    {
        PlayerPrefs.SetInt(gameData.Sound, value);
    }
    public static int GetMusicStatus()
    {
        return PlayerPrefs.GetInt(gameData.Music, 1);
    }
    public static void SetMusicStatus(int value)
    {
        PlayerPrefs.SetInt(gameData.Music, value);
    }
}
