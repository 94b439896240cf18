using UnityEngine;

public class TopMove : MonoBehaviour {
	GameObject dz1;
	GameObject dz2;
	// Use this for initialization
	void Start () {
		dz1 = GameObject.FindGameObjectWithTag ("dz1");
		dz2 = GameObject.FindGameObjectWithTag ("dz2");
	}
	
	// Update is called once per frame
	void Update () {
		// dz1 and dz2 turn equally in opposite directions with mouse X, with no angle limit.
		float ruch = Input.GetAxis ("Mouse X");
		dz1.transform.Rotate (0, 0, ruch);
		dz2.transform.Rotate (0, 0, -ruch);
	}
}
