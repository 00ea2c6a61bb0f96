using UnityEngine;

public class bar2 : MonoBehaviour {

	// Raised while an enemy winds up an attack on the player.
	public static bool playerHealth;
}
