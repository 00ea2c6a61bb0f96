using UnityEngine;

public class bar : MonoBehaviour {

	// Set while a pause or refill dialog holds the game.
	public static bool gamepaused;
}
