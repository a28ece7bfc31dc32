using UnityEngine;

/// <summary>
/// Once a collider named "front wheel" enters, the next Update turns "newb 1" 20 degrees about Y,
/// once per entry.
/// </summary>
public class bikeRotationset : MonoBehaviour {

	public GameObject x;
	public bool s;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (s) {
		GameObject.Find("newb 1").transform.Rotate(0,-20,0);
                s=false;
		}
		
	}
	void OnTriggerEnter(Collider hit)
	{
		if (hit.name == "front wheel") {
						s=true;
						print("rot");
				}
	}
}
