/*
 * Tracks the player's health in scuba mode as the x scale of PlayerHealthBar. A collision with an
 * object tagged sharks, at most once a second, costs a bite of health. It also pauses the shark's
 * hoMove, turns the shark toward LookAtObject, plays the bite clip and starts a red pain fade.
 * When the collision ends, the shark's rotation is reset and its movement resumes. GameOver hides
 * the UI and the player's children, then starts coroutines that fade the camera, pause Shark, save
 * LevelEnd as GameOver and load LevelComplete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ScubaHealth : MonoBehaviour
{
	public GameObject PlayerHealthBar;
	public  GameObject painFadeObj;
	public  Texture2D painTexture;
	
	public GameObject LookAtObject;
	public GameObject Game_Controller;
	bool IsHealthDecrease;
	Color PainColor = new Color (1, 0, 0, 2);
	public AudioClip AttackSound_;

	public GameObject PlayerDeath;
	public GameObject MainCanvas;
	public GameObject GeneralCanvas;
	public GameObject Shark;

	// Use this for initialization
	void Start ()
	{
		IsHealthDecrease = true;
	}

	void DecreaseHealth ()
	{
				// From a scale of 1, five bites take the bar to about 0 and the sixth calls
				// GameOver; a single bite never both reduces health and ends the game.
				if (PlayerHealthBar.transform.localScale.x > 0.1f) {
						PlayerHealthBar.transform.localScale -= new Vector3 (0.2f, 0f, 0f);
		
				} else {
						Debug.Log ("playerDie");
						GameOver ();
		
				}
	}
	/// <summary>
	/// IsHealthDecrease limits bites to one per second. HealthDelay sets it back to true after the
	/// pause.
	/// </summary>
	void OnCollisionEnter (Collision cols)
	{
		
		if (cols.gameObject.tag.Equals ("sharks") && IsHealthDecrease) {		
			DecreaseHealth ();
			if (cols.gameObject.GetComponent<hoMove> ()) {
				cols.gameObject.GetComponent<hoMove> ().Pause ();
			}
			cols.gameObject.transform.LookAt (LookAtObject.transform);
			// The bite clip only plays when the shark's Animation holds it.
			if (cols.gameObject.GetComponent<Animation> () && cols.gameObject.GetComponent<Animation> ().GetClip ("PA_SharkBiteClip")) {
				cols.gameObject.GetComponent<Animation> ().Play ("PA_SharkBiteClip");
			}
			GameObject painFadeInstance = Instantiate (painFadeObj);
			painFadeInstance.GetComponent<PainFade> ().FadeIn (PainColor, painTexture, 0.75f);
			StartCoroutine (HealthDelay ());

			
			// The attack sound plays through the main camera's AudioSource, and only when this
			// object has its own AudioSource that is currently silent.
			if (GetComponent<AudioSource> () != null&&AttackSound_!=null && !GetComponent < AudioSource > ().isPlaying)
			{
				Camera.main.GetComponent<AudioSource> ().PlayOneShot (AttackSound_);
			}
			// The flag is cleared after HealthDelay has started; because that coroutine first
			// waits a second, it sets the flag back to true one second later.
			IsHealthDecrease = false;
			
			
		}
		
	}
	IEnumerator HealthDelay ()
	{
		yield return new WaitForSeconds (1f);
		IsHealthDecrease = true;
	}
	void OnCollisionExit (Collision cols)
	{

		if (cols.gameObject.tag.Equals ("sharks")) {
			cols.gameObject.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
			if (cols.gameObject.GetComponent<hoMove> ()) {
				cols.gameObject.GetComponent<hoMove> ().Resume ();
			}
		}
		
	}
	IEnumerator Delay ()
	{
		yield return new WaitForSeconds (1f);	
	}
	IEnumerator DelayDeath ()
	{
		yield return new WaitForSeconds (4f);
		iTween.CameraFadeAdd ();
		
		iTween.CameraFadeTo (1.0f, 1f);
	}
	IEnumerator LoadGameOver ()
	{
		yield return new WaitForSeconds (4.4f);
		PlayerPrefs.SetString ("LevelEnd", "GameOver");
		PlayerPrefs.Save ();
		
		SceneManager.LoadScene ("LevelComplete");
		
		Debug.Log ("over");
		
	}
	IEnumerator StopShark ()
	{
		yield return new WaitForSeconds (1.35f);
		Shark.GetComponent<hoMove> ().Pause ();
	}
	public void GameOver ()
	{
		
		MainCanvas.SetActive (false);
		GeneralCanvas.SetActive (false);
		PlayerDeath.SetActive (true);

		foreach(Transform child in this.transform)
		{
			child.gameObject.SetActive(false);
		}
		// The parent's child at index 1 is hidden too, so the parent needs at least two children.
		this.transform.parent.transform.GetChild(1).gameObject.SetActive(false);
		iTween.CameraFadeAdd ();
		
		iTween.CameraFadeFrom (1f, 1f);
		StartCoroutine (DelayDeath ());
		StartCoroutine (StopShark ());
		StartCoroutine (LoadGameOver ());
	}
}
