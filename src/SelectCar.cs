using UnityEngine;

public class SelectCar : MonoBehaviour {

	// Index into SmoothFollow.Cars of the vehicle picked on this screen.
	public static int selectedCar;
}
