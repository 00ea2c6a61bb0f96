using UnityEngine;

/// <summary>
/// Sits on the main camera; GameDialogs turns it on when the mission starts.
/// </summary>
public class TimeController : MonoBehaviour {

	public static bool isGamePaused;
	// Enemies killed, counted by enemyDetector.
	public static int enemyCounter;
	// While true, punches and kicks do nothing.
	public static bool spiderIsFlying;
}
