using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionSelection_fps : MonoBehaviour {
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
	void OnApplicationQuit ()
	{
	}
	// Use this for initialization
	void Start ()
	{
		// GetInt returns 0 for a missing key, so the first run stores 1 and only level 1 starts
		// unlocked.
		if (PlayerPrefs.GetInt ("unlocking_no_pref_fps") == 0) {
			PlayerPrefs.SetInt ("unlocking_no_pref_fps", 1);
			unlocking_no = PlayerPrefs.GetInt ("unlocking_no_pref_fps");
		} else {
			unlocking_no = PlayerPrefs.GetInt ("unlocking_no_pref_fps");
		}
		unlockLevels (unlocking_no);
	}
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			SceneManager.LoadScene ("Home");
		}
	}
	/// <summary>
	/// btn is the 1-based level number. Locked levels do nothing but still update Button_No for
	/// PlayBtn.
	/// </summary>
	public void myBtnUpFunctions (int btn)
	{
		Button_No = btn;
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		if (PlayerPrefs.GetInt ("unlocking_no_pref_fps") >= btn) {
			PlayerPrefs.SetInt ("Level_fps", btn);
			PlayerPrefs.Save ();
			loadingImage.SetActive (true);
			SceneManager.LoadScene ("GamePlay");
		}
		Debug.Log (PlayerPrefs.GetInt ("Level_fps"));
	}
	
	/// <summary>
	/// Loads whatever Level_fps was last saved; Button_No only gates the load.
	/// </summary>
	public void PlayBtn ()
	{
		if (PlayerPrefs.GetInt ("unlocking_no_pref_fps") >= Button_No) {
			loadingImage.SetActive (true);
			SceneManager.LoadScene ("GamePlay");
		}
	}
	
	void levelSelect (int level)
	{
		levelNum = level + 1;
		Debug.Log ("(levelSelect)Level Number " + levelNum + " is Clicked ");
	}
	
	/// <summary>
	/// Child 0 of each button is its lock overlay. The first num overlays are hidden; num above
	/// Buttons.Length throws IndexOutOfRangeException.
	/// </summary>
	void unlockLevels (int num)
	{
		for (int i = 0; i < num; i++) {
			Buttons[i].transform.GetChild (0).gameObject.SetActive (false);
		}
	}
	
	public void BackButton_OnClickListener ()
	{
		loadingImage.SetActive (true);
		SceneManager.LoadScene ("Home");
		if (Application.platform == RuntimePlatform.Android) {
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
		}
	}
}
