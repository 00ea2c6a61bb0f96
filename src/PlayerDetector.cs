using UnityEngine;

public class PlayerDetector : MonoBehaviour {

	public static float distance;
}
