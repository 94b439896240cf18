/*
 * Fires on a left mouse click only when more than two seconds have passed since the last shot and
 * SceneMenager.letShot is set. Each shot spawns pocisk and shot at this transform and restarts the
 * timer.
 */
using UnityEngine;

public class Strzel : MonoBehaviour {
	public GameObject pocisk;
	float time;
	public GameObject shot;
	SceneMenager sm;
	GameObject SM;
	// Use this for initialization
	void Start () {
		SM = GameObject.FindGameObjectWithTag ("SM");
		sm = SM.GetComponent<SceneMenager> ();
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if (Input.GetMouseButtonDown(0) && time > 2 && sm.letShot) {
			Instantiate (pocisk, transform.position, transform.rotation);
			Instantiate (shot, transform.position, transform.rotation);
			time = 0;
		}
	}
}
