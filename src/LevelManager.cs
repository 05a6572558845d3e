/*
 * Counts kills toward a per-level target and runs both level endings. Start reads Level_fps from
 * PlayerPrefs to choose the target and fills the objective text. Each killed enemy reaches
 * Killed_Status through SendMessage; once the count meets the target, it shows the dialogue, hides
 * the controls and, after two seconds, saves LevelEnd as complete and loads LevelComplete.
 * GameOver hides the canvases, shows the death object and starts four timed coroutines that pause
 * the shark, fade the camera, save GameOver and load the same scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
	private int totalKilled;
	public Text Total_Killed;
	private int Target;
	public Text Target_text;
	public GameObject PlayerDeath;
	public GameObject MainCanvas;
	public GameObject GeneralCanvas;
	public GameObject Shark;
	public Text ObjectiveText;
	public GameObject FailDialogue_;
	public GameObject Game_Contrller;


	// Use this for initialization
	void Start ()
	{
		totalKilled = 0;
		// Levels 1 to 10 map to rising targets; for example, level 3 needs 15 kills. Any other
		// value leaves Target at 0, so the first kill already meets it.
		switch (PlayerPrefs.GetInt("Level_fps"))
		{
		case 1:
			Target=3;
			break;
		case 2:
			Target=10;
			break;
		case 3:
			Target=15;
			break;
		case 4:
			Target=20;
			break;
		case 5:
			Target=25;
			break;
		case 6:
			Target=30;
			break;
		case 7:
			Target=33;
			break;
		case 8:
			Target=35;
			break;
		case 9:
			Target=37;
			break;
		case 10:
			Target=40;
			break;
		}

		Target_text.text = Target.ToString ();
		ObjectiveText.text = "-> Shoot " + Target + " Sharks or Killer Whales\n    to Save yourself!!!" + "\n-> Beware of Attacking Sharks &\n    Whales!";
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void Killed_Status()
	{
		totalKilled++;
		Total_Killed.text = totalKilled.ToString ();
		// Each kill at or past the target enters this block again and starts another Delay.
		if(totalKilled>=Target)
		{
			FailDialogue_.SetActive(true);
			FailDialogue_.GetComponentInChildren<Text>().text = "-> Congratulations!!!\nMission Completed...";
			Game_Contrller.GetComponent<GameController>().SendMessage("HideAllControls");
			StartCoroutine(Delay());
		}
		Debug.Log ("killing--Status");
	}
	IEnumerator Delay ()
	{
		yield return new WaitForSeconds (2f);
		
		// The key is saved before the load so it is on disk when LevelComplete starts; Timer.Start
		// clears it at the start of each level.
		PlayerPrefs.SetString ("LevelEnd", "complete");
		PlayerPrefs.Save ();
		
		SceneManager.LoadScene ("LevelComplete");
		Debug.Log ("Completed");


	}
	IEnumerator DelayDeath ()
	{
		yield return new WaitForSeconds (3.9f);
		iTween.CameraFadeAdd ();

		iTween.CameraFadeTo (1.0f, 1f);
	}
	IEnumerator LoadGameOver ()
	{
				yield return new WaitForSeconds (4.1f);
				FailDialogue_.SetActive (true);
				PlayerPrefs.SetString ("LevelEnd", "GameOver");
				PlayerPrefs.Save ();

				Debug.Log ("over");

	}
	IEnumerator LoadGameOverLoadLevel ()
	{
		yield return new WaitForSeconds (4.8f);
		SceneManager.LoadScene ("LevelComplete");
	}
	IEnumerator StopShark ()
	{
		yield return new WaitForSeconds (1.35f);
		Shark.GetComponent<hoMove> ().Pause ();
	}
	/// <summary>
	/// The coroutines start together, so their waits count from this call: the shark pauses at 1.35
	/// s, the fade-out begins at 3.9 s, the dialogue and GameOver record come at 4.1 s and the
	/// scene loads at 4.8 s.
	/// </summary>
	public void GameOver ()
	{

		MainCanvas.SetActive (false);
		GeneralCanvas.SetActive (false);
		PlayerDeath.SetActive (true);
		iTween.CameraFadeAdd ();

		iTween.CameraFadeFrom (1f, 1f);
		StartCoroutine (DelayDeath ());
		StartCoroutine (StopShark ());
		StartCoroutine (LoadGameOver ());
		StartCoroutine (LoadGameOverLoadLevel ());
	}
}
