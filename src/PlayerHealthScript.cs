using UnityEngine;

public class PlayerHealthScript : MonoBehaviour {

	// GamePlayButtons ignores clicks once either is set.
	public static bool isGamecomplete, isGameOver;
}
