/*
 * Builds the result screen from PlayerPrefs state left by the gameplay scene and records level
 * progress. Start restores normal time, shows a rate dialog until the player accepts it once, and
 * shows failure or completion texts depending on "LevelEnd". On completion it can raise the
 * unlocked-level count for the current mode. The button handlers play a click, show the loading
 * panel and change scene, or open a store page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCompleteScript : MonoBehaviour
{

    public GameObject homeButton;
    public GameObject RefreshButton;
    public GameObject NextButton;
    public GameObject RateDialog;
    public GameObject RateDialogYesButton;
    public GameObject RateDialogNoButton;
    public GameObject overText;
    public GameObject CompleteText;
    public GameObject dialogue;
    public GameObject TimesUptext;

    public GameObject Loading;

    public AudioClip clickSound;

    void Start()
    {
        // Resets time in case the previous scene left it paused.
        Time.timeScale = 1f;
		// "rate" becomes 1 only through the Yes button, so declining brings the dialog back on the
		// next visit.
		if (PlayerPrefs.GetInt ("rate") == 1)
		   {
			RateDialog.SetActive (false);
			dialogue.SetActive (true);
		   }
		else
		   {
			RateDialog.SetActive (true);
			dialogue.SetActive (false);
		   }

		// Any value other than "GameOver", including an empty one, counts as a completed level.
		if (PlayerPrefs.GetString("LevelEnd").Equals("GameOver"))
        {
          
            overText.SetActive(true);
            CompleteText.SetActive(false);
            NextButton.SetActive(false);
			// The time-up text is shown only on top of the failure layout.
			if(PlayerPrefs.GetInt("timeUp") == 1)
			{
				TimesUptext.SetActive (true);
			}
        }
        else
        {
         
             overText.SetActive(false);
			TimesUptext.SetActive (false);
            CompleteText.SetActive(true);
         NextButton.SetActive(true);


            if (PlayerPrefs.GetString("Mode").Equals("sharkHunting"))
            {
                // Progress rises only when the level just finished is the highest one unlocked.
                // For example, with 3 unlocked, finishing level 3 gives 4, while replaying level 2
                // leaves it at 3. Values up to 9 are incremented, so the count reaches at most 10,
                // and anything above 9 is set to 10.
                if (PlayerPrefs.GetInt("unlocking_no_pref_fps") == PlayerPrefs.GetInt("Level_fps"))
                {
					if (PlayerPrefs.GetInt ("unlocking_no_pref_fps") <= 9) {
						PlayerPrefs.SetInt ("unlocking_no_pref_fps", PlayerPrefs.GetInt ("unlocking_no_pref_fps") + 1);
						PlayerPrefs.Save ();
					} else {
						PlayerPrefs.SetInt ("unlocking_no_pref_fps", 10);
					}
                }

            }
            else if (PlayerPrefs.GetString("Mode").Equals("scuba"))
            {
                // Same unlocking rule as above, using the scuba keys.
                if (PlayerPrefs.GetInt("unlocking_no_pref_scuba") == PlayerPrefs.GetInt("Level_scuba"))
                {
					if (PlayerPrefs.GetInt ("unlocking_no_pref_scuba") <= 9) {
						PlayerPrefs.SetInt ("unlocking_no_pref_scuba", PlayerPrefs.GetInt ("unlocking_no_pref_scuba") + 1);
						PlayerPrefs.Save ();
					} else {
						PlayerPrefs.SetInt ("unlocking_no_pref_scuba", 10);
					}
                }


            }
           
        }

    }

    public void homeButton_OnClickListener()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        Loading.SetActive(true);
        SceneManager.LoadScene("Home");
    }

    public void RefreshButton_OnClickListener()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        Loading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// AdNetwork.Chartboost_Interstitial_Show is called before the scene change, and the scene then
    /// goes to mode selection, not to a level.
    /// </summary>
    public void NextButton_OnClickListener()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        Loading.SetActive(true);

        AdNetwork.Chartboost_Interstitial_Show();

        SceneManager.LoadScene("ModeSelection");
    }

    /// <summary>
    /// Stores the flag after opening the rating link, so the dialog stays hidden on later result
    /// screens.
    /// </summary>
    public void RateDialogYesButton_YesButton_OnClickListener()
    {
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL(AdNetwork.rateUsLink());
        PlayerPrefs.SetInt("rate", 1);
        PlayerPrefs.Save();
        RateDialog.SetActive(false);
        dialogue.SetActive(true);
    }

    public void RateDialogNoButton_NoButton_OnClickListener()
    {
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        RateDialog.SetActive(false);
        dialogue.SetActive(true);
		
    }

    /// <summary>
    /// Opens a fixed store page without a click sound or loading panel.
    /// </summary>
    public void PopUpButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp");
    }
}
