/*
 * At start, creates an inactive Timer template and one active 12-second copy of it; Update does
 * nothing.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {

    private GameObject timer;    
    private Timer templateTimer;

    
	void Start () {

       timer= new GameObject("timerForgame");
       templateTimer = timer.AddComponent<Timer>();
       timer.SetActive(false);
       gametime(12);
       templateTimer.Start();
        
	}
	
	
	void Update () {
	  
	}

    Timer gametime(int seconds)
    {
        // Cloning the inactive template gives an inactive copy, which is switched on before its
        // duration is set.
        GameObject copy = GameObject.Instantiate(timer, Vector3.zero, Quaternion.identity) as GameObject;
        copy.SetActive(true);
        Timer copyTimer = copy.GetComponent<Timer>();
        copyTimer.SetTimeDuration(seconds);//second time to count
        return copyTimer;


    }
    }
