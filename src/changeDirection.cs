using UnityEngine;

/// <summary>
/// Holds no behaviour; the empty Start does nothing.
/// </summary>
public class changeDirection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
}
