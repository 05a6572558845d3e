/*
 * Shows one selectable entry at a time from two parallel arrays, a camera object and an image,
 * both indexed by the same counter. Next wraps round to the first entry and Previous stops at it,
 * and both play a click on the main camera's AudioSource. Play stores the active camera object's
 * name in PlayerPrefs and then loads the level selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class CarSelectionScript : MonoBehaviour
{
    /// <summary>
    /// Shared index into CarSelectionCamra and GunImages. It starts at 0, so the scene has to open
    /// with entry 0 active, because each step switches off only the neighbouring entry.
    /// </summary>
    private int CurrentGunIndex = 0;

	public GameObject[] CarSelectionCamra;
	public GameObject Loading_image;
	public GameObject MainCameraa;


	public AudioClip clickSound;


    public GameObject MainCanves;
    public GameObject guns;
    public GameObject[] GunImages;

    // Use this for initialization

    void Start()
    {
        Time.timeScale = 1;       
    }


    /// <summary>
    /// Increments first and then checks the bound. For example, with three cameras at index 2 the
    /// increment gives 3, which fails the test, so every entry is hidden and entry 0 is shown.
    /// </summary>
    public void Next_SwitchCar()
    {

        CurrentGunIndex++;

        if (CurrentGunIndex < CarSelectionCamra.Length)
        {
			CarSelectionCamra[CurrentGunIndex].gameObject.SetActive(true);
			CarSelectionCamra[CurrentGunIndex - 1].gameObject.SetActive(false);
            GunImages[CurrentGunIndex].gameObject.SetActive(true);
			GunImages[CurrentGunIndex - 1].gameObject.SetActive(false);    
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        }
        else
        {
			// GunImages is indexed with the camera array's length, so it must hold at least as
			// many elements.
			for (int i = 0; i < CarSelectionCamra.Length; i++)
			{
				CarSelectionCamra[i].gameObject.SetActive(false);
				GunImages[i].gameObject.SetActive(false);
			}
            CurrentGunIndex = 0;
			CarSelectionCamra[CurrentGunIndex].gameObject.SetActive(true);
            GunImages[CurrentGunIndex].gameObject.SetActive(true);
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        }

		Debug.Log ("naaaaaa" + CarSelectionCamra[CurrentGunIndex].gameObject.name);

    }



    /// <summary>
    /// Stops at 0 instead of wrapping, so pressing it on the first entry changes nothing and plays
    /// no click.
    /// </summary>
    public void Previous_SwitchCar()
    {
        if (CurrentGunIndex > 0)
        {
            CurrentGunIndex--;
			CarSelectionCamra[CurrentGunIndex].gameObject.SetActive(true);
			CarSelectionCamra[CurrentGunIndex + 1].gameObject.SetActive(false);
            GunImages[CurrentGunIndex].gameObject.SetActive(true);
			GunImages[CurrentGunIndex + 1].gameObject.SetActive(false);
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
			
        }

    }
		

    /// <summary>
    /// The saved value is the GameObject's name, so renaming a camera object changes what gets
    /// stored under "SelectedCArs".
    /// </summary>
    public void Play_Btn_Selection()
    {
		PlayerPrefs.SetString("SelectedCArs", CarSelectionCamra[CurrentGunIndex].gameObject.name);
		PlayerPrefs.Save();
		Debug.Log ("naaaaaa" + CarSelectionCamra[CurrentGunIndex].gameObject.name);
		Loading_image.SetActive (true);
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (clickSound);
        guns.SetActive(false);
        Loading_image.SetActive(true);
		SceneManager.LoadScene ("LevelSelection_fps");
    }
   
	public void Goes_Free_Mode()
	{

		Application.LoadLevel ("FreeMode");
		Loading_image.SetActive (true);
	}

	public void Goes_Career_Mode()
	{

		Application.LoadLevel ("SceneChooseScreen");
		Loading_image.SetActive (true);
	}

	public void LockDialogue_Btn()
	{
		
        if (CurrentGunIndex == 1)
        {
			if (PlayerPrefs.GetString ("Comp_Lock").Equals ("Comp_Azad"))
            {
            }
        }
		else if(CurrentGunIndex == 2)
        {
			if (PlayerPrefs.GetString ("Carotourus_Lock").Equals ("carotourus_azad"))
            {
            }
        }
    }

	public void Cancel_Btn()
	{
		 

	}

	

}
