using UnityEngine;

public class playerControll : MonoBehaviour {

	public static bool gunCanSelectable;
}
