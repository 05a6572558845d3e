/*
 * Counts down a per-level time limit on a UI Text and reports failure when time runs out. Start
 * clears LevelEnd and timeUp, then chooses the minutes from Mode and the level number. Update
 * draws the minutes and seconds every frame; at 0 : 0 it saves GameOver and timeUp 1 and sends
 * MissionFailMessage to the game controller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{

		private float minutes, seconds, centiseconds;
		public GameObject Game_Contrller;
		// Use this for initialization
		void Start ()
		{
				Time.timeScale = 1;

				PlayerPrefs.SetString ("LevelEnd", string.Empty);
				PlayerPrefs.Save ();

				PlayerPrefs.SetInt ("timeUp", 0);
				PlayerPrefs.Save ();

		if (PlayerPrefs.GetString ("Mode").Equals ("sharkHunting")) {
			
			// The level is matched as text; for example, Level_fps 5 gives 4 minutes. Levels or
			// modes not listed leave minutes at 0.
			switch(PlayerPrefs.GetInt ("Level_fps").ToString ())
			{
			case "1":
				minutes=1;
				break;
			case "2":
			case"3":
				minutes=3;
				break;
			case "4":
			case "5":
			case"6":
			case"7":
			case "8": case"9":	case "10":
				minutes=4;
				break;
				
			}
		
		} else if (PlayerPrefs.GetString ("Mode").Equals ("scuba")) {
			// For scuba, level 1 gets 2 minutes, levels 2 to 5 get 4 and levels 6 to 10 get 5.
			switch(PlayerPrefs.GetInt ("Level_scuba").ToString ())
			{
			case "1":
				minutes=2;
				break;
			case "2":
			case"3":
			case"4":
			case"5":
				minutes=4;
				break;
			case "6":case"7":	case "8": case"9":	case "10":
				minutes=5;
				break;
				
			}
		}
		
				
		}

		// Update is called once per frame
		void Update ()
		{
				// centiseconds drains 100 per second, so seconds drop about once a second. At 0
				// seconds a minute is taken and seconds restart at 59, so 1 minute first shows "0
				// : 59".
				if (centiseconds <= 0) {
						if (seconds <= 0) {
								minutes--;
								seconds = 59;
						} else if (seconds >= 0) {
								seconds--;
						}
						centiseconds = 100;

				}

				centiseconds -= Time.deltaTime * 100;

				gameObject.GetComponent<UnityEngine.UI.Text> ().text = string.Format ("{0} : {1}", minutes, seconds);

				// This runs every frame during the second the display reads 0 : 0, so
				// MissionFailMessage is sent several times.
				if (minutes == 0 && seconds == 0) {
						PlayerPrefs.SetString ("LevelEnd", "GameOver");
						PlayerPrefs.SetInt ("timeUp", 1);
						PlayerPrefs.Save ();
						Game_Contrller.GetComponent<GameController> ().SendMessage ("MissionFailMessage");

				}
		}
	
		IEnumerator TimesUp_Delay ()
		{
				yield return new WaitForSeconds (3);
				SceneManager.LoadScene ("LevelComplete");
		}
}
