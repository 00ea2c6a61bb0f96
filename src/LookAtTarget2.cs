using UnityEngine;

/// <summary>
/// Turns the player to face the enemy that enemyDetector sets as target.
/// </summary>
public class LookAtTarget2 : MonoBehaviour {

	public Transform target;

	void Update () {
		if (target) {
			transform.LookAt(target);
		}
	}
}
