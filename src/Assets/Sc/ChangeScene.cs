/*
 * Runs the start menu. On load it destroys every "enemy" object. Click(1) hides the menu panels,
 * resets the shared score and wave flags in SceneMenager, and starts raising the camera. Update
 * lifts the camera 15 units per second until it passes y 45, then sets pozwala so SceneMenager
 * swaps in the game UI.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {
	CmMove CM;
	GameObject cameraa;
	Vector3 pos;
	bool go;
	public SceneMenager sm;
	GameObject SM;
	GameObject sc;
	public GameObject Pal;
	public GameObject lev;
	public GameObject bas;
	GameObject[] enemys;
	public bool oh;
	public bool druga;
	// Use this for initialization
	void Start () {
		oh = false;
		druga = false;
		enemys = GameObject.FindGameObjectsWithTag ("enemy");
		cameraa = GameObject.FindGameObjectWithTag ("cam");
		SM = GameObject.FindGameObjectWithTag ("SM");
		sm = SM.GetComponent<SceneMenager> ();
		CM = cameraa.GetComponent<CmMove>();
		pos = cameraa.transform.position;
		go = false;
		foreach(GameObject enem in enemys){
			Destroy(enem);
		}
		
	}
	public void Click(int numer){
		if(numer == 1){
			Cursor.visible = false;
			go = true;
			druga = true;
			// Setting the score to 0 while j is true is what lets SceneMenager.Fala start the
			// first wave.
			sm.pkt = 0;
			sm.j = true;
			sm.d = true;
			sm.t = true;
			Pal.SetActive(false);
			lev.SetActive(false);
			bas.SetActive(false);
		}
	}
	public void leave(){
		Application.Quit ();
	}
	// Update is called once per frame
	void Update () {
		// pos is a copy taken in Start, so the camera is lifted from its start height.
		if (pos.y < 45 && go) {
			pos.y += 15*Time.deltaTime;
			cameraa.transform.position = pos;
		}else if(pos.y > 45){
			oh = true;
			sm.pozwala = true;
			go = false;
		}
	}
}
