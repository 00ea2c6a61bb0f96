using UnityEngine;

/// <summary>
/// Counts a duration from Start and then shows the times-up dialog once.
/// </summary>
public class Timer : MonoBehaviour {

	int duration;
	float startTime;
	bool timesUp;

	public void SetTimeDuration (int seconds) {
		duration = seconds;
	}

	public void Start () {
		startTime = Time.time;
	}

	void Update () {
		if (!timesUp && Time.time - startTime >= duration) {
			timesUp = true;
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_TimesUp ();
		}
	}
}
