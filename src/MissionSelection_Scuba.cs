/*
 * Handles level selection for scuba mode. Start makes sure the unlocked count in
 * unlocking_no_pref_scuba is at least 1 and then hides the lock overlay, the first child, on that
 * many buttons. Pressing a level button stores its number in Level_scuba and loads GamePlay, but
 * only if that level is unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionSelection_scuba : MonoBehaviour {
public GameObject loadingImage;
	public AudioClip clickSound;
	RaycastHit hit;
	Ray myRay;
	public GameObject[] Buttons;
	public int unlocking_no;
	int Button_No;
	// Use this for initialization
	
	int levelNum = 1;
	void Awake ()
	{
		Time.timeScale = 1;
		Button_No = 1;
	}
	// Use this for initialization
	void Start ()
	{
		// GetInt returns 0 for a missing key, so on the first run 1 is stored, which unlocks level
		// 1.
		if (PlayerPrefs.GetInt ("unlocking_no_pref_scuba") == 0) {
			PlayerPrefs.SetInt ("unlocking_no_pref_scuba", 1);
			unlocking_no = PlayerPrefs.GetInt ("unlocking_no_pref_scuba");
		} else {
			unlocking_no = PlayerPrefs.GetInt ("unlocking_no_pref_scuba");
		}
		unlockLevels (unlocking_no);
	}
	public void myBtnUpFunctions (int btn)
	{
		Button_No = btn;
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		// A level is playable when btn is no greater than the unlocked count; with 2 unlocked,
		// pressing btn 3 only plays the click.
		if (PlayerPrefs.GetInt ("unlocking_no_pref_scuba") >= btn) {
			PlayerPrefs.SetInt ("Level_scuba", btn);
			PlayerPrefs.Save ();
			loadingImage.SetActive (true);
			SceneManager.LoadScene ("GamePlay");
		}
		Debug.Log (PlayerPrefs.GetInt ("Level_scuba"));
	}
	
	/// <summary>
	/// Replays the level last saved in Level_scuba; Button_No only gates the load.
	/// </summary>
	public void PlayBtn ()
	{
		if (PlayerPrefs.GetInt ("unlocking_no_pref_scuba") >= Button_No) {
			loadingImage.SetActive (true);
			SceneManager.LoadScene ("GamePlay");
		}
	}
	
	void levelSelect (int level)
	{
		levelNum = level + 1;
		Debug.Log ("(levelSelect)Level Number " + levelNum + " is Clicked ");
	}
	
	void unlockLevels (int num)
	{
		// num counts levels, so num = 3 clears the locks on Buttons[0] through Buttons[2].
		for (int i = 0; i < num; i++) {
			Buttons[i].transform.GetChild (0).gameObject.SetActive (false);
		}
	}
	
	public void BackButton_OnClickListener ()
	{
		loadingImage.SetActive (true);
		SceneManager.LoadScene ("Home");
	}
}
