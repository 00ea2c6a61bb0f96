/*
 * Runs the in-game dialogs and on-screen controls. Update casts a ray from Cam under each mouse
 * press and acts on the name of the object it hits, while the public Dia_ and Btn_ methods show
 * the result, pause and refill panels and load scenes. Opening a dialog hides the controls through
 * DisableVehControls; the result dialogs also set TimeController.isGamePaused and show an
 * interstitial ad. The static isCar flag picks between the on-foot and the car controls, and
 * btn_character switches back to on foot. Pause and refill both zero Time.timeScale, so the code
 * that closes them must set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameDialogs : MonoBehaviour {

    int cash;
    public GameObject success, failed, refill, tank_ins, timesup, gameover, paused, allBG, BtnCharacter, BtnPunch;//gameObeject is used to inactive or actve objects.
    public GameObject joyStick, player, gas, back, right, left, handbreak;
    public GameObject carCam, characterPos, car, gameUI;
    public GameObject MD;
    public TextMesh timesuccess, timefail, tmcash;

    private int[] timeToCompleteLevels = { 0, 0, 0, 10, 160, 140, 120, 100, 120, 130, 145, 150, 165 };
    public static bool restartcar;
    public static bool isCar;
    public GameObject jet, joystickcontrols, btn_Paused;
    public Camera Cam;
    public GameObject boxparent;
    RaycastHit hit;
    public static bool refillChecker;
    public GameObject loading;

	// Use this for initialization
	void Start ()
    {
        Time.timeScale = 1;
        GoogleMobileAdsDemoScript.RequestInterstitial();
        refillChecker = false;
        isCar = false;
        btn_Paused = GameObject.Find("controllers/pause");
	}
	
	// Update is called once per frame
	void Update () 
    {
        // restartcar is cleared at the start of every frame, so the true set by Btn_Restart lasts
        // only until this component's next Update.
        restartcar=false;
        Ray ray = Cam.ScreenPointToRay(Input.mousePosition);

        // Each check below compares the name of the GameObject whose collider the ray hit, so
        // renaming a button in the scene disconnects it.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.name == "Button_refill")
            {
                // Dia_refill zeroes Time.timeScale even when hiding, so the scale is restored to 1
                // only after that call.
                bar.gamepaused = false;
                Dia_refill(false);
                Time.timeScale = 1;
                refillChecker = true;
                print("refill");
                if (GameObject.FindWithTag("chunks"))
                {
                }
                TimeController.isGamePaused = false;
            }
            if (hit.collider.gameObject.name == "Button_resume")
            {
                // Dia_Paused sets Time.timeScale to 0 even when closing, so the time scale is
                // restored after it.
                transform.GetComponent<TimeController>().enabled = true;
                Dia_Paused(false);
                if (GameObject.FindWithTag("chunks"))
                {
                }
                TimeController.isGamePaused = false;
                Time.timeScale = 1;
            }
            if (hit.collider.gameObject.name == "Button_restart")
            {
                playerControll.gunCanSelectable = false;
                // Statics keep their value across scene loads, so gunCanSelectable is cleared
                // before the current scene reloads.
                Application.LoadLevel(Application.loadedLevel);
            }
            if (hit.collider.gameObject.name == "Button_main")
            {
                playerControll.gunCanSelectable = false;
                Application.LoadLevel(0);
            }
            if (hit.collider.gameObject.name == "Button_next")
            {
                playerControll.gunCanSelectable = false;
                Application.LoadLevel(Application.loadedLevel + 1);
            }
            if (hit.collider.gameObject.name == "Button_Exit")
            {
                // WaitForSeconds in Delay counts scaled time, so the scale must be 1 here or the
                // quit would never come while the game is paused.
                Time.timeScale = 1;
                print("ssssssssss");
                StartCoroutine("Delay");
            }
            if (hit.collider.gameObject.name == "play")
            {
                // Starting play hides MD, re-enables the TimeController on the main camera and
                // shows the on-foot controls and the game UI.
                MD.SetActive(false);
                GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
                joyStick.SetActive(true);
                BtnPunch.SetActive(true);
                player.SetActive(true);
                gameUI.SetActive(true);
            }
            if (hit.collider.gameObject.name == "home")
            {
                Application.LoadLevel(0);
            }
        }
	}

    public static bool ads = false;
    public void ShowAdd()
    {
        GoogleMobileAdsDemoScript.ShowInterstitial();
        if (btn_Paused)
        {
            btn_Paused.SetActive(false);
        }
    }

    public void Dia_Success()
    {
        TimeController.isGamePaused = true;
        // GetInt returns 0 for a missing key, so the first win stores 100.
        PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
        success.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
        // LevelOpen stores the build index minus one and is only ever raised: finishing build
        // index 5 stores 4 unless a higher value is already saved.
        if (PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel - 1)
        {
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel - 1);
        }
        print("LevelOpen..... = " + PlayerPrefs.GetInt("LevelOpen"));
    }

    public void Dia_Failed()
    {
        TimeController.isGamePaused = true;
        failed.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }

    public void Dia_Paused(bool show)
    {
        // Both the open and close paths freeze time; callers that close the dialog must restore
        // Time.timeScale.
        bar.gamepaused = show;
        Time.timeScale = 0;
        paused.SetActive(show);
        allBG.SetActive(show);
        DisableVehControls(!show);
    }
    /// <summary>
    /// Like Dia_Paused, both paths set Time.timeScale to 0; the Button_refill handler restores it
    /// after closing.
    /// </summary>
    public void Dia_refill(bool show)
    {
        bar.gamepaused = show;
        Time.timeScale = 0;
        refill.SetActive(show);
        allBG.SetActive(show);
        DisableVehControls(!show);
    }

    public void Dia_GameOver()
    {
        TimeController.isGamePaused = true;
        gameover.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }
    public void Dia_TimesUp() 
    {
        TimeController.isGamePaused = true;
        timesup.SetActive(true);
        allBG.SetActive(true);         
        DisableVehControls(false);
        ShowAdd();
    }

    /// <summary>
    /// Passing true shows the controls and false hides them. isCar decides whether the on-foot set
    /// or the car set is touched, so it must match the current mode before a dialog opens.
    /// </summary>
    public void DisableVehControls(bool show) 
    {
        if (!isCar)
        {
            if (player)
            {
                player.SetActive(show); //for character
            }
            joyStick.SetActive(show);
            BtnPunch.SetActive(show);
        }
        else 
        {
            BtnCharacter.SetActive(show);
            car.GetComponent<RadarSystem>().enabled = show;
            gas.GetComponent<Image>().enabled = show;
            back.GetComponent<Image>().enabled = show;
            left.GetComponent<Image>().enabled = show;
            right.GetComponent<Image>().enabled = show;
            handbreak.GetComponent<Image>().enabled = show;
        }
    }
    IEnumerator Delay()
    {
        // Gives the exit three seconds, as enemyDetector's delay waits, before quitting.
        yield return new WaitForSeconds(3);
        Application.Quit();
    }
    public void Btn_Main()
    {
        Application.LoadLevel(0);
    }
    public void Btn_Restart()
    {
        // restartcar is static, so it stays true across the reload until the next Update of a
        // GameDialogs clears it.
        restartcar = true;
        Application.LoadLevel(Application.loadedLevel);
        loading.SetActive(true);
    }

    public void Btn_Next()
    {
        // Unlike the Button_next click, this always loads build index 2.
        Application.LoadLevel(2);
        print("Application");
    }

    /// <summary>
    /// Does the same as the Button_resume click except that the TimeController is not re-enabled;
    /// timeScale goes back to 1 after Dia_Paused has zeroed it.
    /// </summary>
    public void Btn_Resume()
    {
        Dia_Paused(false);       
        TimeController.isGamePaused = false;
        Time.timeScale = 1;
    }

    public void btn_character()
    {
        isCar = false;
        // The collider is found by child position 1, 2, 0, 0 under the car, so reordering the
        // car's children breaks this lookup.
        car.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
        BtnCharacter.SetActive(false);
        // A kinematic Rigidbody no longer moves under physics, which leaves the car parked where
        // the player steps out at characterPos.
        car.GetComponent<Rigidbody>().isKinematic = true;
        car.GetComponent<RadarSystem>().enabled = false;
        player.transform.position = characterPos.transform.position;
        carCam.SetActive(false);
        gameUI.transform.GetChild(0).gameObject.SetActive(false);
        gas.GetComponent<Image>().enabled = false;
        back.GetComponent<Image>().enabled = false;
        left.GetComponent<Image>().enabled = false;
        right.GetComponent<Image>().enabled = false;
        handbreak.GetComponent<Image>().enabled = false;
        player.SetActive(true);
        BtnPunch.SetActive(true);
        joyStick.SetActive(true);
    }
    
}
