/*
 * Turns a trigger into one step of a checkpoint chain. When an object tagged Player enters, it
 * activates NextTarget and asks the GameController to show the next-objective message. It then
 * hides its own renderer, disables its BoxCollider if it has one, and deactivates its children. If
 * isLatTraget is set, it also freezes the player's rigidbody and sends LevelCompleted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelObjectives : MonoBehaviour {

    public GameObject NextTarget;
    /// <summary>
    /// This flag is checked separately from NextTarget, so one trigger can both reveal a next
    /// target and complete the level.
    /// </summary>
    public bool isLatTraget=false;
    // Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (NextTarget != null)
            {
                NextTarget.SetActive(true);
                GameObject.Find("GameController").GetComponent<GameController>().SendMessage("NextObjective_Message_Display");
                Debug.Log("showmessage");
            }
            else
            {
                // With no next target, making the player's parent rigidbody kinematic stops the
                // player's physics movement at this point.
                col.GetComponentInParent<Rigidbody>().isKinematic = true;
            }

            this.gameObject.GetComponent<Renderer>().enabled = false;

            if (this.gameObject.GetComponent<BoxCollider>())
            {
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            foreach (Transform child in this.transform)
            {
                if (child.gameObject != null)
                {
                    child.gameObject.SetActive(false);
                }
            }
            if (isLatTraget)
            {
                col.GetComponentInParent<Rigidbody>().isKinematic = true;

                Debug.Log("levelcompletd");
                GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelCompleted");
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("LevelEnd");
        Debug.Log("Completed");
    }
}
