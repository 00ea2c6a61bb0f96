/*
 * While the object tagged Player is between minRange and maxRange, the enemy faces it and steps
 * toward it each frame; outside that band it stays still.
 */
using UnityEngine;

public class EnemyMovement2 : MonoBehaviour {

	Transform target;
	public int maxRange;
	public int minRange;
	
	private Transform myTransform;
	
	void Awake()
	{
		myTransform = transform;
	}

	// Use this for initialization
	void Start () 
	{
		target = GameObject.FindWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Vector3.Distance(myTransform.position,target.transform.position)<=maxRange  && Vector3.Distance(myTransform.position,target.transform.position) >= minRange)
		{
			Debug.Log("enemies close");
			transform.LookAt(target);
			// Translate works in local space, so after LookAt this moves one unit per second
			// straight at the player.
			transform.Translate(Vector3.forward * Time.deltaTime); 
		}
	
	}
}
