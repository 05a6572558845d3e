/*
 * Sets up the gameplay scene for the mode saved in PlayerPrefs and drives its dialogs, pause state
 * and end-of-level transitions. Awake enables the shark-hunting (FPS) or scuba player objects and
 * shows each mode's tutorial only on its first run. The UI then moves from tutorial to objective
 * dialog to main canvas. Pause and resume toggle Time.timeScale and the Timer component together.
 * Each ending hides the controls, shows FailDialouge, and after two seconds loads "LevelComplete",
 * which reads the "LevelEnd" key written here.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Threading;
using UnityEngine.EventSystems;

public class GameController : MonoBehaviour
{

    private int currentCameraIndex;
    public GameObject MainCanves;

    public GameObject PauseDialogue;
    public GameObject ObjectiveDialouge;
    public GameObject FailDialouge;
    public GameObject Timeee;

    public GameObject Timebar;
    GameObject Current_Bus;

    public GameObject GeneralCanvas;

    public GameObject Scuba_Player;
    public GameObject[] Scuba_Player_Objects;
    
    public GameObject FPS_Player;
    public GameObject[] FPS_Player_Objects;
    
     
    public GameObject map_;
   
    public GameObject Toturial_shark;
    public GameObject Toturial_scuba;

    /// <summary>
    /// "Mode" must be exactly "sharkHunting" or "scuba". Any other value, including an empty one,
    /// enables neither player.
    /// </summary>
    void Awake()
    {


        if (PlayerPrefs.GetString("Mode").Equals("sharkHunting"))
        {
            FPS_Player.SetActive(true);
            for (int i = 0; i < FPS_Player_Objects.Length; i++)
            {
                FPS_Player_Objects[i].gameObject.SetActive(true);
            }

            // The map is hidden only in shark-hunting mode.
            map_.SetActive(false);
            // The flag is set to 1 as soon as the tutorial is first shown. Later runs skip it and
            // open straight on the objective dialog with the main canvas hidden.
            if (PlayerPrefs.GetInt("tutorial_shark") == 1)
            {
                Toturial_shark.SetActive(false);
                ObjectiveDialouge.SetActive(true);
                MainCanves.SetActive(false);

            }
            else
            {
                Toturial_shark.SetActive(true);
                ObjectiveDialouge.SetActive(false);
                PlayerPrefs.SetInt("tutorial_shark", 1);
                PlayerPrefs.Save();

            }
        }


            //scuba
		else if (PlayerPrefs.GetString("Mode").Equals("scuba"))
            {
            Scuba_Player.SetActive(true);
            for (int i = 0; i < Scuba_Player_Objects.Length; i++)
            {
                Scuba_Player_Objects[i].gameObject.SetActive(true);
            }
            
            if (PlayerPrefs.GetInt("tutorial_scuba") == 1)
            {
                Toturial_scuba.SetActive(false);
                ObjectiveDialouge.SetActive(true);
                MainCanves.SetActive(false);

            }
            else
            {
                Toturial_scuba.SetActive(true);
                ObjectiveDialouge.SetActive(false);
                PlayerPrefs.SetInt("tutorial_scuba", 1);
                PlayerPrefs.Save();

            }
            }

        
        }

    // Use this for initialization
    void Start()
    {
        // Clears the time-up flag each time the scene starts, so a value from an earlier run does
        // not reach the result screen.
        PlayerPrefs.SetInt("timeUp", 0);
        PlayerPrefs.Save();
    }

    public void ActiveBusOn()
    {
 
    }
   
    

    /// <summary>
    /// Hides both tutorials whichever mode is active, so one button handler serves both.
    /// </summary>
    public void TutorialCancel_Button_Click()
    {
        ObjectiveDialouge.SetActive(true);
        Toturial_scuba.SetActive(false);
        Toturial_shark.SetActive(false);
        
     
    }

    public void ObjectiveDialogueOk_Button_Click()
    {
        MainCanves.SetActive(true);
        ObjectiveDialouge.SetActive(false);
        GeneralCanvas.SetActive(true);
        

    }

    public void switchcamra()
    {
    }



    /// <summary>
    /// Time.timeScale 0 freezes physics and scaled time. The Timer component is disabled separately
    /// so that it also stops, and ResumeBtn restores both.
    /// </summary>
    public void PauseBtn()
    {
        GetComponent<AudioSource>().Play();
        PauseDialogue.SetActive(true);
        Timeee.GetComponent<Timer>().enabled=false;
        Time.timeScale = 0f;

        print("pause");
        AdNetwork.Game_Over_Pause_Ads();


    }

    public void ResumeBtn()
    {
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
       
        PauseDialogue.SetActive(false);
        Timeee.GetComponent<Timer>().enabled=true;
        

    }

    /// <summary>
    /// Time.timeScale carries over between scene loads, so it is set back to 1 before leaving, in
    /// case this is pressed from the pause dialog.
    /// </summary>
    public void HomeBtn()
    {
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
        SceneManager.LoadScene("Home");
    }

    public void RestartBtn()
    {
        GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
        SceneManager.LoadScene("GamePlay");
    }


	/// <summary>
	/// Relies on the dialog's child order. Child 1 is hidden, and the message goes into the Text on
	/// child 1 of child 0. The dialog closes again after one second.
	/// </summary>
	public void NextObjective_Message_Display()
	{
		
		ObjectiveDialouge.SetActive (true);
		ObjectiveDialouge.transform.GetChild (1).gameObject.SetActive (false);
		ObjectiveDialouge.transform.GetChild (0).transform.GetChild (1).GetComponent<Text>().text = "-> Reach at Next indicated point!\n  Follow the Map!!!";
		StartCoroutine (Delay_for_Message ());
		
	}

    /// <summary>
    /// Writes the message into the first Text found under FailDialouge. The scene change is delayed
    /// by two seconds so the message can be read.
    /// </summary>
    public void LevelCompleted()
    {

		MainCanves.SetActive (false);
		GeneralCanvas.SetActive (false);
        FailDialouge.SetActive(true);
		FailDialouge.GetComponentInChildren<Text>().text = "-> Congratulations!!!\nMission Completed...";
        StartCoroutine(LevelCompleteDelay());
	
    }

    public void LevelFailed()
    {
		MainCanves.SetActive (false);
		GeneralCanvas.SetActive (false);
        FailDialouge.SetActive(true);
        StartCoroutine(Delay());
    }


	/// <summary>
	/// WaitForSeconds counts scaled time, so these coroutines stall while Time.timeScale is 0.
	/// </summary>
	IEnumerator Delay_for_Message()
	{
		
		yield return new WaitForSeconds (1);
		ObjectiveDialouge.SetActive (false);
	}

	/// <summary>
	/// Writes "GameOver" so the result screen shows the failure texts and hides its Next button.
	/// </summary>
	IEnumerator Delay()
	{
		 
		yield return new WaitForSeconds (2);
		PlayerPrefs.SetString("LevelEnd", "GameOver");
		PlayerPrefs.Save ();
		SceneManager.LoadScene ("LevelComplete");
	}

    IEnumerator LevelCompleteDelay()
    {
      
        yield return new WaitForSeconds(2);
        PlayerPrefs.SetString("LevelEnd", "complete");
        PlayerPrefs.Save();
        SceneManager.LoadScene("LevelComplete");
    }

    /// <summary>
    /// Shows the time-up message. Its coroutine writes no "LevelEnd" value, so the result screen
    /// reads whichever value was saved last.
    /// </summary>
    public void MissionFailMessage()
    {
		GeneralCanvas.SetActive (false);
		MainCanves.SetActive (false);
        FailDialouge.SetActive(true);
		FailDialouge.GetComponentInChildren<Text>().text = "-> Time's Up!!!\nMission Failed...";
		StartCoroutine(DelayFail());


    }

	IEnumerator DelayFail()
	{
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene("LevelComplete");
	}

	/// <summary>
	/// Hides only GeneralCanvas; MainCanves is left as it is.
	/// </summary>
	public void HideAllControls()
	{
		
		GeneralCanvas.SetActive (false);
	}

}
