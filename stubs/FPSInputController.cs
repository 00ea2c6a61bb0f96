// Stand-in for the first-person input script of Unity's Standard Assets (outside code): HelliFollow
// only turns it on, so it has no members.
using UnityEngine;

public class FPSInputController : MonoBehaviour {
}
