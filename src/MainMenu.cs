/*
 * Handles the main menu buttons, each of which first plays the click sound through the main
 * camera's AudioSource. Awake sets Time.timeScale back to 1 so the menu runs even if an earlier
 * scene was left paused. Play shows an interstitial and then loads ModeSelection; the other
 * buttons open a link or a mail form, quit the application, or reload the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

	public AudioClip clickSound;
	// Use this for initialization
	void Awake ()
	{
		Time.timeScale = 1;
	}
	void Start ()
	{
	}
	public void PlayButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		AdNetwork.Chartboost_Interstitial_Show ();
		Application.LoadLevel ("ModeSelection");
	}
	//Event handler for More button
	public void MoreButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		Application.OpenURL (AdNetwork.moreAppsLink()); // for more applicaiton

		
	}
	//Event handler for feedback button

	public void FeedbackButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		
		SendFeedbackMail ();
	}
	
	//event handlers for EXIT dailog buttons
	public void Exit_YesButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
		Application.Quit ();
	}
	
	public void Exit_NoButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
	}

	
	public void SendFeedbackMail ()
	{
		Application.OpenURL ("mailto:feedback@lansavio.example?subject=Shark%20Hunting%20Feedback");
	}
	public void Privacy()
	{
		Application.OpenURL ("http://lansavio.example/privacy.html");
	}

	public void POpUpCross ()
	{
	
	}
	
	public void Refresh ()
	{
		// Reloads by the current level index, which restarts the menu scene from scratch.
		Application.LoadLevel (Application.loadedLevel);
	}
}
