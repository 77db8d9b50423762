using UnityEngine;

public class offsetscript : MonoBehaviour {
	Renderer anim;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<MeshRenderer>();

	}
	
	// Update is called once per frame
	void Update () {
		anim.materials[0].mainTextureOffset+= new Vector2( Time.deltaTime,Time.deltaTime);
	}
}
