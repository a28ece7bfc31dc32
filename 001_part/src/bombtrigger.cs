using UnityEngine;

/// <summary>
/// Any collider entering starts all five emitters, and nothing here turns them off again.
/// </summary>
public class bombtrigger : MonoBehaviour {

	public ParticleEmitter bomb;
	public ParticleEmitter bomb1;
	public ParticleEmitter bomb2;
	public ParticleEmitter bomb3;
	public ParticleEmitter bomb4;
	public GameObject body;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		bomb.emit = true;
		bomb1.emit = true;
		bomb2.emit = true;
		bomb3.emit = true;
		bomb4.emit = true;
	}
}
