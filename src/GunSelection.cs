/*
 * Runs the gun selection screen. Left and right taps step through Guns and show one at a time, buy
 * unlocks the shown gun when the saved Score exceeds its price in gunPoints, and Select moves to
 * the next scene. Unlocks are saved as PlayerPrefs keys made of Gun plus the index, which Update
 * reads each frame to set the lock state. On Android a Java exit dialog is shown when Escape is
 * released.
 */
using UnityEngine;

public class GunSelection : MonoBehaviour {

    public TextMesh txTotalSocre;
    public GameObject Locked;  
    public GameObject[] Guns;

    private int Currentindex;    
    private bool IscurrentGunLocked;
    private int Totalscore;
    private int[] gunPoints;
    private int selectedGun;

    public GameObject right, left;
    RaycastHit hit;
    public GameObject Select, buyButton,backButton;

    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    public AudioClip buttonClick;
	// Use this for initialization
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            // The exit dialog is created once here; Update only calls ShowExitDialog, so this must
            // run first on Android.
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");

        }
        Time.timeScale = 1;
        txTotalSocre.text="Total Score = "+PlayerPrefs.GetInt("Score").ToString();        
        Totalscore = PlayerPrefs.GetInt("Score");
        // Prices are indexed by gun: gun 0 is free and gun 1 needs a score above 2500. CheckLocked
        // indexes this array with the gun index, so it needs an entry for every gun in Guns.
        gunPoints=new int[]{0,2500};
        IscurrentGunLocked = false;
        Currentindex = 0;
        // selectedGun is still 0 here, so this always marks gun 0 as unlocked.
        PlayerPrefs.SetInt("Gun" + selectedGun, 1);
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
        if (Input.GetKeyUp(KeyCode.Escape))
        {
          
           if(Application.platform == RuntimePlatform.Android)
            exitClassObject.Call("ShowExitDialog");
            
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            GetComponent<AudioSource>().PlayOneShot(buttonClick);
            if (hit.collider.gameObject == left)
            {
                // Gun Pass records the last arrow pressed, 0 for left and 1 for right, even when
                // the index cannot move.
                PlayerPrefs.SetInt("Gun Pass", 0);
                 if (Currentindex > 0)
                    {
                        // The current gun is hidden before the index changes, so only one gun
                        // stays active.
                        Guns[Currentindex].SetActive(false);
                        Currentindex--;
                        Guns[Currentindex].SetActive(true);
                        selectedGun = Currentindex;
                    }
            }
            if (hit.collider.gameObject == right)
            {
                PlayerPrefs.SetInt("Gun Pass", 1);
                if (Currentindex < Guns.Length-1)
                {
                    Guns[Currentindex].SetActive(false);
                    Currentindex++;
                    Guns[Currentindex].SetActive(true);
                    // Always true after the increment, so selectedGun follows the shown gun.
                    if (Currentindex > 0)
                    {
                        selectedGun = Currentindex;
                    }
                }
            }

            // Select loads the next build index whether or not the shown gun is unlocked.
            if (hit.collider.gameObject == Select)
            {
                
                    Application.LoadLevel(Application.loadedLevel+1);
                
            }

            if (hit.collider.gameObject == buyButton)
            {

                CheckLocked(selectedGun);
                Debug.Log(selectedGun);
            }
            if (hit.collider.gameObject == backButton)
            {
                Application.LoadLevel(0);
            }
            
        }
        // Each frame the saved flag for selectedGun sets the lock state; Locked is only ever
        // hidden here.
        if (PlayerPrefs.GetInt("Gun" + selectedGun) == 1)
        {
            Locked.SetActive(false);
            IscurrentGunLocked = false;
        }
        else
        {
            IscurrentGunLocked = true;
        }
	}
    private void CheckLocked(int current)
    {     
        // Unlocking needs a strictly higher score and never applies to gun 0: with a Totalscore of
        // 3000, gun 1 (price 2500) unlocks, while a score of exactly 2500 leaves it locked.
        if (Totalscore > gunPoints[current] && current > 0)
        {
            Debug.Log("here");
            IscurrentGunLocked = false;
            // Writes the key for selectedGun, which equals current at the only call site.
            PlayerPrefs.SetInt("Gun" + selectedGun, 1);
        }
        else
        {
            IscurrentGunLocked = true;
        }
    }
}
