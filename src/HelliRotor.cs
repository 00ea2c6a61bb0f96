using UnityEngine;

public class HelliRotor : MonoBehaviour {

    public float rotationsPerMinute;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Multiplying RPM by 6 gives degrees per second, since 360 degrees per turn divided by 60
        // seconds is 6. For example, 300 RPM turns 1800 degrees per second.
        transform.Rotate(new Vector3(0, 6.0f * rotationsPerMinute * Time.deltaTime, 0));
	}
}
