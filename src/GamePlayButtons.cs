/*
 * Handles taps on the pause menu. A ray from this object's camera picks the object under the tap:
 * the pause button toggles the pause dialog, and the dialog's buttons resume, restart or go to the
 * menu. Pausing sets Time.timeScale and AudioListener.volume to 0 and the static isGamePaused flag
 * to true; resume, restart and main set them back.
 */
using UnityEngine;

public class GamePlayButtons : MonoBehaviour {

  RaycastHit hit;
  public GameObject pauseButton;
  public AudioClip buttonClick;
  Camera Cam;
  public GameObject dia_pause, dia_missionfailed, dia_missioncomp;
  public GameObject button_res, button_rest, button_main, button_levels;

  public static bool isGamePaused;

	// Use this for initialization
	void Start () {

    Cam = transform.GetComponent<Camera>();
    isGamePaused = false;
	}
	
	// Update is called once per frame
	void Update () {

    Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
    // No tap is handled once PlayerHealthScript reports the game complete or over.
    if (!PlayerHealthScript.isGamecomplete && !PlayerHealthScript.isGameOver ) 
    {
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {

            // The click sound plays for any collider hit, even one that is not a button.
            GetComponent<AudioSource>().PlayOneShot(buttonClick);
            if (hit.collider.gameObject == pauseButton)
            {
                // A second tap on pause closes the open dialog and does the same as the resume
                // button.
                if (dia_pause.activeInHierarchy)
                {
                    dia_pause.SetActive(false);
                    button_main.SetActive(false);
                    button_res.SetActive(false);
                    button_rest.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                    isGamePaused = false;

                    print("paused not started");

                }
                else if (!dia_pause.activeSelf)
                {
                    dia_pause.SetActive(true);
                    button_main.SetActive(true);
                    button_res.SetActive(true);
                    button_rest.SetActive(true);
                    Time.timeScale = 0;
                    isGamePaused = true;
                    // Pausing mutes all audio; pause again, resume, restart and main menu set the
                    // volume back to 1, since it is not tied to the scene.
                    AudioListener.volume = 0;

                    print("paused started");
                }

            }

            if (hit.collider.gameObject == button_res)
            {

                Time.timeScale = 1;
                AudioListener.volume = 1;
                isGamePaused = false;
                dia_pause.SetActive(false);
                button_main.SetActive(false);
                button_res.SetActive(false);
                button_rest.SetActive(false);
            }
            if (hit.collider.gameObject == button_rest)
            {

                Time.timeScale = 1;
                AudioListener.volume = 1;
                // Time.timeScale is static as well, so it is reset before the reload or the new
                // scene would start frozen.
                Application.LoadLevel(Application.loadedLevel);

            }
            if (hit.collider.gameObject == button_main)
            {

                Time.timeScale = 1;
                AudioListener.volume = 1;
                Application.LoadLevel(0);

            }
            // Any object tagged levels loads build index 2 without resetting time or volume.
            if (hit.collider.gameObject.tag == "levels")
            {
                Application.LoadLevel(2);
            }



        }
    }
	
	}
}
