using UnityEngine;

public class LevelsDuplicate : MonoBehaviour {
    public GameObject[] levels;

    public static int _currentEnemyDeathCount;

    private int[] currentTarget = { 0, 1, 2, 3, 4, 4, 0, 1, 2, 3, 4, 4, 0, 1, 2, 3, 4, 4, 1, 4 };

    public static int targetEnemies = 0;

    void Start() {
        // Levels count from 1: level 1 reads index 0, giving 0; level 20 reads index 19, giving 4.
        targetEnemies = currentTarget[Constants.selectedLevel - 1];
        // Activates just that entry of levels.
        levels[targetEnemies].SetActive(true);
    }

    void Update() {
    }
}
