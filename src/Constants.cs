using UnityEngine;

/// <summary>
/// Choices carried from the menus into the gameplay scene.
/// </summary>
public class Constants {

	public static int selectedLevel = 1;
	public static int selectedMission = 1;
}
