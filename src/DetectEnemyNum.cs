using UnityEngine;

/// <summary>
/// The enemy fought: distanceMeter sets it when its enemy comes within reach.
/// </summary>
public class DetectEnemyNum : MonoBehaviour {

	// Slot of the enemy fought, from 1; never 0, since enemyDetector indexes enemyTag - 1.
	public static int enemyTag = 1;
	public static bool anicontroller;
	public static bool isCar;
	public static Transform target;
	public static int carCounter;
}
