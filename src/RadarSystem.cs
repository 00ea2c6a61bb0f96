using UnityEngine;

/// <summary>
/// The car's radar; GameDialogs turns it on and off with the car controls.
/// </summary>
public class RadarSystem : MonoBehaviour {
}
