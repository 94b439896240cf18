/*
 * Records the camera's start position and zeroes start; it has no per-frame behaviour.
 */
using UnityEngine;

public class CmMove : MonoBehaviour {
	Vector3 pos;
	private GameObject player;
	SceneMenager SM;
	public int start;
	// Use this for initialization
	void Start () {
		start = 0;
		pos = transform.position;
  	}
}
