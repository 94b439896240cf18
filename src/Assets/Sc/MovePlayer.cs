/*
 * Moves the player with W, S, A and D, clamping Z to 68–236 and X to 42–200. It turns the model to
 * face the direction of travel and sets the IsDrive animator flag. Holding KeypadEnter spawns on
 * at the player's transform every frame.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour {
	Vector3 pos;
	public int speed;
	bool ruchUp, ruchBok;
	Animator anim;
	public GameObject on;
	// Use this for initialization
	void Start () {
		pos = transform.position;
		ruchUp = true;
		ruchBok = true;
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		Move ();
	}
	void Move(){
		anim.SetBool("IsDrive",false);
		// Both flags are reset every frame, so W or S blocks A and D only within that frame. A and
		// D never block W or S, because those keys are checked first.
		ruchUp = true;
		ruchBok = true;
		if (Input.GetKey (KeyCode.W) && ruchUp) {
			pos.z -= speed * Time.deltaTime;
			pos.z = Mathf.Clamp(pos.z, 68,236f);
			transform.eulerAngles = new Vector3(-90, 90, 0);
			ruchBok = false;
			anim.SetBool("IsDrive",true);
		}
		if (Input.GetKey (KeyCode.S) && ruchUp) {
			pos.z += speed * Time.deltaTime;
			pos.z = Mathf.Clamp(pos.z, 68,236f);
			transform.eulerAngles = new Vector3(-90, -90, 0);
			ruchBok = false;
			anim.SetBool("IsDrive",true);
		}	
		if (Input.GetKey (KeyCode.D) && ruchBok) {
			pos.x -= speed * Time.deltaTime;
			pos.x = Mathf.Clamp(pos.x, 42,200f);
			transform.eulerAngles = new Vector3(-90, 180, 0);
			ruchUp = false;
			anim.SetBool("IsDrive",true);
		}
		if (Input.GetKey (KeyCode.A) && ruchBok) {
			pos.x += speed * Time.deltaTime;
			pos.x = Mathf.Clamp(pos.x, 42,200f);
			transform.eulerAngles = new Vector3(-90, 0, 0);
			ruchUp = false;
			anim.SetBool("IsDrive",true);
		}
		if (Input.GetKey(KeyCode.KeypadEnter)){
			Instantiate(on, transform.position, transform.rotation);
		}
		transform.position = pos;
	}
}
