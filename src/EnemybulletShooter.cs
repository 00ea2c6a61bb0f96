/*
 * Fires a copy of bullet from the spawner when Return is pressed, at most once per half second,
 * with a velocity of 100 along this object's forward axis.
 */
using UnityEngine;

public class EnemybulletShooter : MonoBehaviour {

    public Transform spawner;
    public Transform bullet;
    float timetofire;
	// Use this for initialization
    void Start()
    {
        timetofire = Time.time;

    }
	// Update is called once per frame
	void Update ()
    {
        // timetofire starts at Time.time, so the first shot can come only after half a second has
        // passed.
        if (Input.GetKeyDown("return") && timetofire + 0.5f < Time.time)
        {
            GameObject Bullet = Instantiate(bullet.gameObject,spawner.transform.position,spawner.transform.rotation) as GameObject;
            Bullet.GetComponent<Rigidbody>().velocity = transform.forward * 100; 
            timetofire = Time.time;
        }
	}


}
