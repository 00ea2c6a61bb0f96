/*
 * Turns an enemy toward the object tagged Player each frame and walks it forward when close. The
 * branches split the distance against range2, range and stop; every branch rotates, but only the
 * middle one moves.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {

	Transform target;
	float moveSpeed = 3;
	float rotationSpeed = 3;
	float range = 10;
	float range2 = 10;
	float stop;
	Transform myTransform;

	void Awake()
	{
		myTransform = transform;
	}

	// Use this for initialization
	void Start () {
		target = GameObject.FindWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		float dist = Vector3.Distance(myTransform.position,target.position);

		if (dist <= range2 && dist >= range) 
		{		
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target.position - myTransform.position),rotationSpeed * Time.deltaTime);

		} 
		else if (dist <= range && dist > stop) 
		{
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target.position - myTransform.position),rotationSpeed * Time.deltaTime);
			// Movement follows the enemy's own forward axis after the partial turn, so it heads
			// toward the player only as the rotation catches up. At moveSpeed 3 that is 3 units
			// per second.
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		} 
		else if (dist <= stop) 
		{
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target.position - myTransform.position),rotationSpeed * Time.deltaTime);
		}
	}
}
