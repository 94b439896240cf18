/*
 * Places a tank at a random X and Z, then moves it toward lower Z at speed units per second and
 * stops it at 68. A hit from "Bullet1" or "Bullet2" scores one point, removes both objects and
 * spawns bam. Touching "colider" turns on enemy fire through letShot, and SceneMenager.destroy
 * removes the tank.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour {
	Vector3 pos;
	public int speed;
	public SceneMenager sm;
	float Xpos, Zpos;
	float turn1 = 15f;
	float turn2 = -15f;
	public GameObject lufa;
	public GameObject bam;
	public GameObject Enemy;
	GameObject SM;
	Strzel shott;
	Strzel shott1;
	public GameObject player;
	public GameObject player1;
	// Use this for initialization
	void Start () {
		SM = GameObject.FindGameObjectWithTag ("SM");
		sm = SM.GetComponent<SceneMenager> ();
		// The X chosen in the range 54–204 decides the barrel in CheckPos: 162–200 angles it one
		// way, 50–90 angles it the other way, and any other X leaves lufa untouched.
		Xpos = Random.Range (54f, 204f);
		Zpos = Random.Range (145f, 234f);
		CheckPos ();
		pos = new Vector3 (Xpos, transform.position.y, Zpos);
	}
	
	// Update is called once per frame
	void Update () {
		CheckPos ();
		pos.z -=  speed * Time.deltaTime;
		pos.z = Mathf.Clamp (pos.z, 68, 500f);
		transform.position = pos;
		if (sm.destroy){
			Object.Destroy(gameObject);
		}
	}
	void CheckPos(){
		if(Xpos <= 200f && Xpos >= 162f){
			lufa.transform.eulerAngles = new Vector3 (270, 90, turn1);
			if(turn1 < 40f){
				// At 0.5 degrees per second the angle takes 50 seconds to go from 15 to 40.
				turn1 += 0.5f * Time.deltaTime;
			}
		}
		if(Xpos >= 50f && Xpos < 90f){
			lufa.transform.eulerAngles = new Vector3 (270, 90, turn2);
			if(turn2 > -40f){
				turn2 -= 0.5f * Time.deltaTime;
			}
		}
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Bullet1"){
			sm.ChangePkt(1);
			Destroy(gameObject);
			Destroy(col.gameObject);
			Instantiate(bam, transform.position, transform.rotation);
		}
		if(col.gameObject.tag == "Bullet2"){
			sm.ChangePkt(1);
			Destroy(gameObject);
			Destroy(col.gameObject);
			Instantiate(bam, transform.position, transform.rotation);
		}
		if (col.gameObject.tag == "colider"){
			sm.letShot = true;
		}
	}
}
