/*
 * Reacts to completed in-app purchases by product id: the four set products only log a message,
 * the remove-ads product records its effect, and unknown ids are logged. A null product does
 * nothing.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Holoville.HOTween;
public class PurchaseResults : MonoBehaviour
{
	public GameObject Purhase_Dialogue;
	public GameObject Success_Dialogue;
	public RectTransform Purchase_Dialogue_Anim;
	// Use this for initialization
	void Start()
	{
		
	}

	public void Fulfill(Product product)
	{

		if (product != null) {

			switch (product.definition.id) {
				
			case "com.melnovia.setone":
				Debug.Log ("You Got Money1!");
				break;
			case "com.melnovia.settwo":
				Debug.Log ("You Got Money1!");
				break;
			case "com.melnovia.setthree":
				Debug.Log ("You Got Money1!");
				break;
			case "com.melnovia.setfour":
				Debug.Log ("You Got Money1!");
				break;
			case "com.shark.hunting.deep.one.removeads":
				Debug.Log ("No ads!!!!");
				PlayerPrefs.SetInt ("removeAds", 1);
				// Writes the removeAds flag to disk now instead of waiting for PlayerPrefs' usual
				// save.
				PlayerPrefs.Save ();	
				AdNetwork.hideAdmob ();
				break;
			default:
				Debug.Log ("Unrecognized productId \"" + product.definition.id + "\"");
				break;
			}
		}
	}
	public void Play_Purchase_Dialogue_Anim()
	{
		
	}
}
