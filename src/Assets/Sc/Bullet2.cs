/*
 * Drives a projectile forward every frame and removes it after more than two seconds. Touching a
 * "baza" or "enemy" object destroys the "Bullet2" objects recorded in Start, and touching "co"
 * destroys only this one.
 */
using UnityEngine;

public class Bullet2 : MonoBehaviour {
	Rigidbody rg;
	float time;
	public SceneMenager sm;
	GameObject SM;
	GameObject[] strzaly;
	// Use this for initialization
	void Start () {
		rg = GetComponent<Rigidbody> ();
		SM = GameObject.FindGameObjectWithTag ("SM");
		sm = SM.GetComponent<SceneMenager> ();
		// This list only holds "Bullet2" objects that exist when this one starts, including this
		// projectile itself.
		strzaly = GameObject.FindGameObjectsWithTag ("Bullet2");
	}
	
	// Update is called once per frame
	void Update () {
		rg.velocity = transform.forward * 9500 * Time.deltaTime;
		time += Time.deltaTime;
		if (time > 2) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "baza"){
			foreach(GameObject b in strzaly){
				Destroy(b);
			}
		}
		if(col.gameObject.tag == "Bullet" && col.gameObject.tag == "BadBullet"){
			foreach(GameObject l in strzaly){
				Destroy(l);
			}
		}
		if(col.gameObject.tag == "enemy"){
			foreach(GameObject l in strzaly){
				Destroy(l);
			}
		}
		if(col.gameObject.tag == "co"){
			Destroy(gameObject);
		}
	}		
}
