/*
 * Enables the child at index "Level_scuba" minus one (level 1 is child 0) and sets the scuba
 * objective text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelActivator : MonoBehaviour
{
    public Text ObjectiveText;

      void Awake()
		{ 
			this.transform.GetChild(PlayerPrefs.GetInt("Level_scuba")-1).gameObject.SetActive(true);
		}





	// Use this for initialization
	void Start ()
    {
		ObjectiveText.text = "-> Reach at indicated point in the Sea!\n-> Follow the Map!!!\n-> Enjoy the Scuba Diving!!!";
    }

  
}
