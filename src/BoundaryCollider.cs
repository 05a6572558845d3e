/*
 * Destroys any object tagged "Flesh" or "killedSharks" that enters this trigger; other objects
 * pass through untouched.
 */
using UnityEngine;

public class BoundaryCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter(Collider cols) {
			

		if (cols.gameObject.tag.Equals("Flesh")|| cols.gameObject.tag.Equals("killedSharks"))
		{
			Destroy(cols.gameObject);
		}
	



	}
}
