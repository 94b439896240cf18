using UnityEngine;
using UnityEngine.UI;

public class Ostrzal : MonoBehaviour {
	public Slider health;
	public int life = 100;
	public GameObject bah;
	// Use this for initialization
	void Start () {
		life = 100;
		health.value = life;
	}
	
	// Update is called once per frame
	void Update () {
		health.value = life;
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "BadBullet"){
			// Each hit costs 5, so 20 hits take life from 100 to 0, which SceneMenager.Lose
			// checks.
			life-=5;
			Destroy(col.gameObject);
			Instantiate(bah, col.transform.position, col.transform.rotation);
		}
	}
}
