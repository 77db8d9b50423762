using UnityEngine;

public class offsetscript : MonoBehaviour {
	Renderer rend;
	// Use this for initialization
	void Start () {
		rend = gameObject.GetComponent<MeshRenderer>();

	}
	
	// Update is called once per frame
	void Update () {
		rend.materials[0].mainTextureOffset+= new Vector2( Time.deltaTime,Time.deltaTime);
	}
}
