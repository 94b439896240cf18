/*
 * After a one-second delay and then every six seconds, spawns pocisk at this transform, but only
 * while SceneMenager.letShot is set. A hit from a "Bullet1" or "Bullet2" object destroys it.
 */
using UnityEngine;

public class EnemyShot : MonoBehaviour {
	public GameObject pocisk;
	GameObject menager;
	SceneMenager sm;
	// Use this for initialization
	void Start () {
		menager = GameObject.FindGameObjectWithTag ("SM");
		sm = menager.GetComponent<SceneMenager> ();
		InvokeRepeating ("Make", 1, 6);
	}
	void Make(){
		if (sm.letShot) {
			Instantiate (pocisk, transform.position, transform.rotation);
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Bullet1" || col.gameObject.tag == "Bullet2") {
			Destroy (gameObject);
		}
	}
}
