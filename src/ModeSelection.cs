/*
 * Saves the chosen mode in PlayerPrefs, shows the loading object and stops this object's audio.
 * After 0.4 seconds it shows interstitials and loads GunSelection for sharkHunting, or
 * LevelSelection_scuba for any other mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour
{
	public GameObject Loading_;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
	}

	public void ModeSelection_Btn(string mode)
	{
		PlayerPrefs.SetString ("Mode", mode);
		Loading_.SetActive (true);
		if (GetComponent<AudioSource> () != null) {
			GetComponent<AudioSource> ().Stop ();
				}
		StartCoroutine (delay ());
	}
	IEnumerator delay()
	{
		yield return new WaitForSeconds(0.4f);
		AdNetwork.Show_Interstitials_Iron_nd_AdMob();
		if(PlayerPrefs.GetString("Mode").Equals("sharkHunting"))
		SceneManager.LoadScene ("GunSelection");
		else
		SceneManager.LoadScene ("LevelSelection_scuba");
	
	}

}
