using UnityEngine;

/// <summary>
/// Measures its enemy's distance to the player into the static slot that enemyDetector reads:
/// slot i + 1 for Enemies[i]. Within reach (under 1.5) it makes its enemy the one fought.
/// </summary>
public class distanceMeter : MonoBehaviour {

	// Out of reach until measured, as enemyDetector's own distance starts, so no attack fires early.
	public static float distance1 = 20f;
	public static float distance2 = 20f;
	public static float distance3 = 20f;
	public static float distance4 = 20f;
	public static float distance5 = 20f;
	public static float distance6 = 20f;
	public static float distance7 = 20f;
	public static float distance8 = 20f;
	public static float distance9 = 20f;
	public static float distance10 = 20f;
	public static float distance11 = 20f;
	public static float distance12 = 20f;
	public static float distance13 = 20f;
	public static float distance14 = 20f;
	public static float distance15 = 20f;
	public static float distance16 = 20f;
	public static float distance17 = 20f;
	public static float distance18 = 20f;
	public static float distance19 = 20f;
	public static float distance20 = 20f;

	enemyDetector detector;
	int slot;

	void Awake () {
		detector = FindObjectOfType<enemyDetector> ();
		slot = System.Array.IndexOf (detector.Enemies, gameObject) + 1;
		// A new level starts its enemy out of reach, not at the distance the last level left.
		Write (20f);
	}

	void Update () {
		float d = Vector3.Distance (transform.position, detector.player.transform.position);
		Write (d);
		// An enemy in reach is fought unless the one fought is still there and in reach, so a
		// second enemy does not take over while the first is fought or dying.
		if (d < 1.5f && (!DetectEnemyNum.target || enemyDetector.distance >= 1.5f)) {
			DetectEnemyNum.enemyTag = slot;
			DetectEnemyNum.target = transform;
		}
	}

	void Write (float d) {
		if (slot == 1) distance1 = d;
		if (slot == 2) distance2 = d;
		if (slot == 3) distance3 = d;
		if (slot == 4) distance4 = d;
		if (slot == 5) distance5 = d;
		if (slot == 6) distance6 = d;
		if (slot == 7) distance7 = d;
		if (slot == 8) distance8 = d;
		if (slot == 9) distance9 = d;
		if (slot == 10) distance10 = d;
		if (slot == 11) distance11 = d;
		if (slot == 12) distance12 = d;
		if (slot == 13) distance13 = d;
		if (slot == 14) distance14 = d;
		if (slot == 15) distance15 = d;
		if (slot == 16) distance16 = d;
		if (slot == 17) distance17 = d;
		if (slot == 18) distance18 = d;
		if (slot == 19) distance19 = d;
		if (slot == 20) distance20 = d;
	}
}
