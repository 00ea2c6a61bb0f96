using UnityEngine;

public class GamePlayScript : MonoBehaviour {

    private GameObject timer;    
    private Timer t;

    
	void Start () {

       // This object serves as a template; it is deactivated so that only the clone made in
       // gametime is active.
       timer= new GameObject("timerForgame");
       t = timer.AddComponent<Timer>() as Timer;
       timer.SetActive(false);
       // The returned clone is discarded; Start is then called on the inactive template's Timer.
       gametime(12);
       t.Start();
        
	}
	
	
	void Update () {
	  
	}

    Timer gametime(int t)
    {
        // Clones the inactive template and then activates the copy with a 12-second duration.
        GameObject g = GameObject.Instantiate(timer, Vector3.zero, Quaternion.identity) as GameObject;
        g.SetActive(true);
        Timer gg = g.GetComponent<Timer>();
        gg.SetTimeDuration(t);//second time to count
        return gg;


    }
    }
