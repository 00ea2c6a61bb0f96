/*
 * On a collision, re-enables the FPSInputController on target and makes this body kinematic; three
 * seconds later it turns off the HelliRotor on target2. After the collision a volume value fades
 * each frame.
 */
using UnityEngine;
using System.Collections;

public class HelliFollow : MonoBehaviour {


    public Transform target, target2, enemy, mySelf;
    public float speed;
    public bool isFollow;
    float distance;
    bool colCheck;
    public bool checkCol, fadeOutMusicCheck;
    float audio1Volume = 1f;    //music


    public bool IsFollow {
        get { return isFollow; }
        set { isFollow = value; }
    }
    // Use this for initialization
    void Start () {
        mySelf = transform;
       
    }
	
	// Update is called once per frame
	void Update () { 

        if (fadeOutMusicCheck)
        {
            FadeOut();
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (!colCheck)
        {
            

            target.gameObject.GetComponent<FPSInputController>().enabled = true;
            fadeOutMusicCheck = true;
            // The coroutine is started by name with 3 as its argument, so renaming HelliFanOff
            // breaks this call.
            StartCoroutine("HelliFanOff", 3f); 
            gameObject.GetComponent<Rigidbody>().isKinematic = true;

        }
    }

    IEnumerator HelliFanOff(float t)
    {
        yield return new WaitForSeconds(t);
        target2.gameObject.GetComponent<HelliRotor>().enabled = false;
    }

    void FadeOut()
    {
        if (audio1Volume > 0.1f)
        {
            // At 0.2 per second the value falls from 1 to 0.1 in about 4.5 seconds, then the fade
            // stops.
            audio1Volume = audio1Volume - 0.2f * Time.deltaTime;
        }
        else
        {
            fadeOutMusicCheck = false;
        }
    }

}
