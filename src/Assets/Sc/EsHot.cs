using UnityEngine;

public class EsHot : MonoBehaviour {
	Rigidbody rg;
	// Use this for initialization
	void Start () {
		rg = GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Speed follows frame time: about 158 units/s at 60 fps, 317 at 30.
		rg.velocity = transform.forward * 9500 * Time.deltaTime;
	}
}
