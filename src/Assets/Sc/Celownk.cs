using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both Unity callbacks are empty, so this component changes nothing at runtime.
/// </summary>
public class Celownk : MonoBehaviour {
	Vector3 pos;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
	}
}
