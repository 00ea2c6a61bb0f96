/*
 * Moves this object toward target at speed units per second. On the first collision while checkCol
 * is false, it shows the hidden enemies, starts fading hellisound and sets IsFollow on the
 * helicopter's HelliFollow.
 */
using UnityEngine;

public class HelliTarget : MonoBehaviour {

    public Transform target, enmeies;
    public float speed;
    public AudioSource hellisound; 

    public bool checkCol, fadeOutMusicCheck;
    float audio1Volume = 1f;

    public Transform hellicopter;

	// Use this for initialization
	void Start () {

        if (enmeies)
        {
            enmeies.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
    void Update()
    {
        float step = speed * Time.deltaTime; 
        // MoveTowards never passes the target, so the object comes to rest exactly on it.
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);

        if (fadeOutMusicCheck)
        {
            FadeOut();
        }
    }

     void OnCollisionEnter(Collision col)
    {
        Debug.Log("hit");
        // checkCol latches true, so later collisions have no effect.
        if (!checkCol)
        {
            checkCol = true;
           
            fadeOutMusicCheck = true;

            if (enmeies)
            {
                enmeies.gameObject.SetActive(true); 
            }
            if (hellicopter)
            {
                hellicopter.gameObject.GetComponent<HelliFollow>().IsFollow = true; 
            }
        }
    }


    void FadeOut()
    { 
        if(audio1Volume > 0.1f)
        {
            // The volume drops by 0.2 per second from 1 and reaches 0.1 after about 4.5 seconds.
            audio1Volume = audio1Volume - 0.2f * Time.deltaTime;
            hellisound.volume = audio1Volume;
        }
        else
        {
            fadeOutMusicCheck = false;
        }
    }
}
