using UnityEngine;

/// <summary>
/// Turns its enemy to face the player; enemyDetector enables it within 5 units.
/// </summary>
public class LookAtTarget : MonoBehaviour {

	Transform target;

	void Start () {
		target = GameObject.FindWithTag("Player").transform;
	}

	void Update () {
		transform.LookAt(target);
	}
}
