/*
 * Moves an enemy toward the player at a fixed height and tracks its health as the x scale of a
 * health bar. Awake sets the speed from Level_fps and the damage per hit from the saved gun name.
 * When DecreaseHealth drops the bar under 0.1, the enemy is retagged, reported to LevelManager,
 * switched to rising straight up, and destroyed half a second later.
 */
using UnityEngine;

public class Object_Movement_Basic : MonoBehaviour
{
	public Transform Player;
	public float MoveSpeed, MinDist,MaxDist=10f;
	public float temp__y_Pos;
	public GameObject HealthBar;
	public GameObject LevelManager;
	public GameObject life1,life2;
	private bool IsDie;
	private float GunDamage;
	
	void Awake ()
	{

		IsDie = false;
		// Reads the hunting level, Level_fps. Values outside 1 to 5 keep the MoveSpeed set in the
		// inspector.
		switch (PlayerPrefs.GetInt ("Level_fps")) {
		case 1:
			MoveSpeed=2f;
			break;
		case 2:
			MoveSpeed=2.6f;
			break;
		case 3:
			MoveSpeed=3f;
			break;
		case 4:
			MoveSpeed=3.5f;
			break;
		case 5:
			MoveSpeed=3.5f;
			break;
		}

		// Any gun name other than these three leaves GunDamage at 0, so hits do not shrink the
		// bar.
		switch (PlayerPrefs.GetString ("SelectedCArs")) {
		case "Shotgun":case"M1911":
			GunDamage=0.3f;
			break;
		case "Sniper":
			GunDamage=0.5f;
			break;
		}
	}
	// Use this for initialization
	void Start ()
	{
		Player = GameObject.FindWithTag ("Player").transform;
	}
	
	void Update ()
	{
		transform.LookAt (Player);
		if (IsDie == false) {
			transform.position += transform.forward * MoveSpeed * Time.deltaTime;	
			// Pinning y to temp__y_Pos and zeroing pitch and roll keeps the enemy level even
			// though LookAt tilts it toward the player.
			transform.position = new Vector3 (transform.position.x, temp__y_Pos, transform.position.z);	
			transform.localEulerAngles = new Vector3 (0f, transform.localEulerAngles.y, 0f);
		}
		else
		{
			transform.position+=transform.up*MoveSpeed*Time.deltaTime;
		}
		if (Vector3.Distance (transform.position, Player.position) <= MaxDist) {
		}
		
	}
	
	public void DecreaseHealth ()
	{
		// With a full scale of 1 and Sniper damage of 0.5, the bar goes from 1 to 0.5 to 0, so the
		// second hit kills. Later hits fail this check, so a dead enemy is reported only once.
		if (HealthBar.transform.localScale.x > 0.1f) {
			HealthBar.transform.localScale -= new Vector3 (GunDamage, 0f, 0f);
			Debug.Log ("Health--");
			if (HealthBar.transform.localScale.x == 0f || HealthBar.transform.localScale.x < 0.1f) {
				IsDie = true;
				gameObject.tag = "killedSharks";
				if (LevelManager != null) {
					if(HealthBar.transform.localScale.x < 0.1f)
					{
						LevelManager.GetComponent<LevelManager> ().SendMessage ("Killed_Status");
					}
					
				}
				if(life1!=null||life2!=null)
				{
					if(life1!=null) life1.SetActive(false);
					if(life2!=null) life2.SetActive(false);
				}
				if (transform.root.GetComponent<AudioSource> ()) {
					transform.root.GetComponent<AudioSource> ().Play ();
				}
				Debug.Log ("Die");
				Destroy (this.gameObject,0.5f);
			}
		}
	}
}
