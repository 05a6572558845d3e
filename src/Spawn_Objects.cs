/*
 * Spawns objects on a timer whose pace depends on the saved level. Awake turns the Level_fps
 * PlayerPrefs value into a first delay and a repeat interval. Start schedules Spawn_Sharks with
 * those values, and each call clones a random Spawner_Objs entry at a random spawn point and
 * parents it under Clones_Parent.
 */
using UnityEngine;

public class Spawn_Objects : MonoBehaviour {

    public Transform[] Object_Transforms;

    public GameObject[] Spawner_Objs;

    public GameObject Clones_Parent;

    float time_ , rate_;

	// Use this for initialization


    void Awake()
    {
        // Level 1 repeats every 4 s, levels 2 to 5 every 3 s and levels 6 to 10 every 2.7 s, each
        // after a 1 s first delay; any other value leaves both fields at 0.
        switch (PlayerPrefs.GetInt("Level_fps"))
        {
            case 1:
                time_ = 1;
                rate_ = 4;
                break;

            case 2:
                time_ = 1;
                rate_ = 3;
                break;

            case 3:
                time_ = 1;
                rate_ = 3;
                break;

            case 4:
                time_ = 1;
                rate_ = 3;
                break;

            case 5:
                time_ = 1;
                rate_ = 3;
                break;


            case 6:
                time_ = 1;
                rate_ = 2.7f;
                break;

            case 7:
                time_ = 1;
                rate_ = 2.7f;
                break;

            case 8:
                time_ = 1;
                rate_ = 2.7f;
                break;

            case 9:
                time_ = 1;
                rate_ = 2.7f;
                break;

            case 10:
                time_ = 1;
                rate_ = 2.7f;
                break;

        }
    }

	void Start ()
    {
        InvokeRepeating("Spawn_Sharks", time_, rate_);
	}
	

    public void Spawn_Sharks()
    {
        // Random.Range with int arguments excludes its upper bound, so the index always falls
        // inside the array.
        Transform Spawn_Transform = Object_Transforms[Random.Range(0, Object_Transforms.Length)];
        GameObject Spawners_ = Spawner_Objs[Random.Range(0, Spawner_Objs.Length)];

        GameObject Clone_ = Instantiate(Spawners_, Spawn_Transform.transform.position, Spawn_Transform.transform.rotation);
        Clone_.gameObject.SetActive(true);
        Clone_.transform.parent = Clones_Parent.transform;

    }
}
