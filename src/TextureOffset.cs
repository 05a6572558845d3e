using UnityEngine;

public class TextureOffset : MonoBehaviour {
	private Renderer rend;
	public float scrollSpeed = 0.1f;
	private float offset;
	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();

	}
	
	// Update is called once per frame
	void Update ()
	{
		// The offset follows Time.time rather than adding up. At speed 0.1 it reaches 0.4 after 4
		// seconds.
		if (offset < 0.4f) {
			offset = Time.time * scrollSpeed;
			rend.material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
			Debug.Log ("inside" + offset);
						} else {
			offset=0;
		}
	}
}
