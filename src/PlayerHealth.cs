/*
 * Tracks player health as the X scale of a bar object. Each collision with a Flesh-tagged object
 * plays the LevelManager's sound, destroys that object, shrinks the bar and spawns a pain-fade
 * overlay. When the bar is no longer wider than 0.1, the hit instead deactivates the sharks,
 * camera and weapons, sends GameOver to LevelManager and deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealth : MonoBehaviour
{
    public GameObject PlayerHealthBar;
    Color PainColor = new Color(1f, 0f, 0f, 2f);	//this color is Opaque -- probably the best to use with the fade-time
    public GameObject painFadeObj;
    public Texture2D painTexture;

    public GameObject All_Sharks_Clones;
    public GameObject FPS_cam;
    
    public GameObject FPS_Weapons;
    public GameObject LevelManager;


    // Use this for initialization
    void Start()
    {

    }

    void DecreaseHealth()
    {

        if (PlayerHealthBar.transform.localScale.x > 0.1f)
        {
            // Each hit takes 0.3 off the X scale, so a bar starting at 1 goes to about 0.7, 0.4
            // and 0.1. Once X is no longer above 0.1, the following hit takes the death branch.
            PlayerHealthBar.transform.localScale -= new Vector3(0.3f, 0, 0);
        }
        else
        {
            Debug.Log("playerDie");
            All_Sharks_Clones.SetActive(false);
            FPS_cam.SetActive(false);
            FPS_Weapons.SetActive(false);
         
            LevelManager.GetComponent<LevelManager>().SendMessage("GameOver");
         
            gameObject.SetActive(false);

        }
    }
    void OnCollisionEnter(Collision cols) // Collision Tag
    {

        if (cols.gameObject.tag.Equals("Flesh"))
        {
            if (LevelManager.GetComponent<AudioSource>() != null)
            {
                LevelManager.GetComponent<AudioSource>().Play();
            }
            Destroy(cols.gameObject);
            DecreaseHealth();
            GameObject go = GameObject.Instantiate(painFadeObj);
            go.GetComponent<PainFade>().FadeIn(PainColor, painTexture, 0.75f);
        }

    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1f);
    }

}
