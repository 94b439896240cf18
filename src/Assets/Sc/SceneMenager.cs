/*
 * Holds the central game state: the score pkt, the wave flags j, d and t, letShot, destroy, and
 * the camera flags that other scripts read or set. Each Update starts waves when the score reaches
 * set values, refreshes the labels and checks for a win or a loss. It then moves the camera down
 * to the restart menu or back up into play. Ending a round sets destroy, which makes each
 * EnemyMove destroy its object, and zresetuj reads keys to restart or quit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SceneMenager : MonoBehaviour {
	EnemyShot es;
	public Text pktt;
	public int pkt;
	public GameObject tankE;
	public Text wave;
	public bool j,d,t,w;
	public Text won;
	public Text pkttt;
	public Text lif;
	public GameObject wonb, pktttb, lifb;
	Ostrzal ost;
	int zycie;
	GameObject tower;
	GameObject[] enemys;
	public bool destroy;
	public GameObject lightt;
	public bool rusz;
	public bool pozwala;
	public GameObject zycieO;
	public Slider zycieOO;
	private string fala = "jeden";
	public GameObject Pal;
	public GameObject lev;
	public GameObject pktttt;
	public GameObject baseD;
	public GameObject cam;
	Vector3 CamPos;
	bool lowerCam, camLowered;
	public bool let;
	GameObject dz1;
	GameObject dz2;
	public GameObject bas;
	ChangeScene cs;
	GameObject scenaa;
	bool raiseCam;
	public Text textR;
	public Text textL;
	public Text choose;
	public bool letShot;
	public Text pierw;
	public Text drug;
	// Use this for initialization
	void Start () {
		Cursor.visible = true;
		letShot = false;
		raiseCam = false;
		scenaa = GameObject.FindGameObjectWithTag ("sc");
		cs = scenaa.GetComponent<ChangeScene> ();
		let = true;
		camLowered = false;
		lowerCam = false;
		CamPos = cam.transform.position;
		baseD.SetActive (true);
		pktttt.SetActive (false);
		pktt.text = string.Empty;
		// A score of -5 keeps Fala from starting a wave until ChangeScene.Click sets the score to
		// 0.
		pkt = -5;
		zycieO.SetActive (false);
		pozwala = false;
		enemys = GameObject.FindGameObjectsWithTag("enemy");
		tower = GameObject.FindGameObjectWithTag ("baza");
		ost = tower.GetComponent<Ostrzal> ();
		j = true;
		d = true;
		t = true;
		Fala ();
		destroy = false;
		dz1 = GameObject.FindGameObjectWithTag ("dz1");
		dz2 = GameObject.FindGameObjectWithTag ("dz2");
		
	}
	// Update is called once per frame
	void Update () {
		Fala ();
		CamPos = cam.transform.position;
		pkttt.text = "Pkt:" + pkt.ToString ();	
		pktt.text = "Pkt:" + pkt.ToString ();	
		lif.text = "Health:" + zycie.ToString ();	
		// zycie is read from the tower after Win, so Lose sees this frame's life, while the health
		// label above shows the previous frame's value.
		Win ();
		zycie = ost.life;
		Lose ();
		reset ();
		// The camera lowers until y 5. camLowered makes sure the menu appears only after a real
		// lowering, and zresetuj then runs every frame to poll keys 1 and 2.
		if (CamPos.y > 5 && lowerCam) {
			CamPos.y -= 15 * Time.deltaTime;
			cam.transform.position = CamPos;
			camLowered = true;
		}else{
			if (CamPos.y <= 5 && camLowered){
				lowerCam = false;
				pozwala = true;
				zresetuj();			
			}
		}
		if (CamPos.y < 45 && raiseCam) {
			CamPos.y += 15 * Time.deltaTime;
			cam.transform.position = CamPos;
		}else if(CamPos.y > 45){
			pozwala = true;
			raiseCam = false;
		}
	}
	void reset(){
		// The game UI is shown once for each pozwala request and the flag is then cleared, so it
		// must be set again to repeat.
		if(pozwala){
			Pal.SetActive (false);
			lev.SetActive (false);
			zycieO.SetActive (true);
			pktttt.SetActive (true);
			baseD.SetActive (false);
		}
		pozwala = false;
	}
	void zresetuj(){
		Pal.SetActive (true);
		lev.SetActive (true);
		baseD.SetActive (true);
		textR.text = "1.Play";
		textL.text = "2.Leave";
		choose.text = "Press the key 1 or 2";
		// Key 1 restores life and score, re-arms the waves and starts raising the camera. The
		// raiseCam branch then sets pozwala to bring back the game UI.
		if (Input.GetKey(KeyCode.Alpha1) || Input.GetKey(KeyCode.Keypad1)) {
			ost.life = 100;
			let = true;
			camLowered = false;
			lowerCam = false;
			destroy = false;
			letShot = false;
			raiseCam = true;
			pkt = 0;
			zycie = 100;
			j = true;
			d = true;
			t = true;
			Pal.SetActive (false);
			lev.SetActive (false);
			bas.SetActive (false);
		}else if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKey(KeyCode.Keypad2)){
			Application.Quit ();
		}
	}
	public void ChangePkt(int ile){
		pkt += ile;
	}
	IEnumerator waves(int numer){
		if(numer == 1){
			wave.text = "First Wave";
			yield return new WaitForSeconds(2);
			// Wave 1 spawns 8 tanks (0–7), wave 2 spawns 9 (4–12) and wave 3 spawns 11 (9–19), 28
			// in all.
			for(int i = 0; i<=7; i++){
				Instantiate(tankE);
			}	
			wave.text = " ";
			j = false;
		}
		if(numer == 2){
			wave.text = "Second Wave";
			yield return new WaitForSeconds(2);
			for(int i = 4; i<=12; i++)
			{
				Instantiate(tankE);
			}
			wave.text = " ";
			d = false;
		}
		if(numer == 3){
			wave.text = "Third Wave";
			yield return new WaitForSeconds(2);
			for(int i = 9; i<=19; i++){
				Instantiate(tankE);
			}	
			wave.text = string.Empty;
			t = false;
		}
	}
	IEnumerator scena(){
		yield return new WaitForSeconds (2.5f);
		wonb.SetActive (false);
		lifb.SetActive (false);
		pktttb.SetActive (false);
		pkt = 0;
		ost.life = 100;
	}
	void Win(){
		// With one point per tank, 16 points is reached during the third wave, which starts at 13
		// or 14.
		if(pkt >= 16){
			won.text = "You won";
			destroy = true;
			pkttt.text = "Pkt:" + pkt.ToString ();	
			pktttb.SetActive (true);
			wonb.SetActive (true);
			lifb.SetActive (true);
			lowerCam = true;
			StartCoroutine ("scena");
			letShot = false;
		}
	}
	void Lose(){
		if (zycie <= 0) {
			won.text = "You lost";
			lif.text = "Health: 0";
			letShot = false;
			destroy = true;
			pkttt.text = "Pkt:" + pkt.ToString ();	
			pktttb.SetActive (true);
			wonb.SetActive (true);
			lifb.SetActive (true);
			lowerCam = true;
			StartCoroutine("scena");
		}
	}
	void Fala(){
		if(pkt == 0 && j == true){
			StartCoroutine ("waves", 1);
			letShot = false;
			j = false;
		}
		// Each later wave accepts two score values. The d and t flags latch it so the coroutine
		// starts once per round, until zresetuj or ChangeScene.Click sets them back to true.
		if((pkt == 8 && d == true) || (pkt == 9 && d == true)){
			StartCoroutine ("waves", 2);
			letShot = false;
			d = false;
		}
		if((pkt == 13 && t == true) || (pkt == 14 && t == true)){
			StartCoroutine ("waves", 3);
			letShot = false;
			t = false;
		}
	}
}
