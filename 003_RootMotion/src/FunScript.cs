/*
 * Paints a renderer's material with activatedColor on any trigger entry or collision.
 */
using UnityEngine;

public class FunScript : MonoBehaviour {
	
	public Renderer objectToChangeColor; 
	
	public Color activatedColor = Color.green; 
	
	
	void OnTriggerEnter (Collider col) 
	{ 
		objectToChangeColor.material.color = activatedColor; 
	} 
	
	
	void OnCollisionEnter (Collision col) 
	{ 
		objectToChangeColor.material.color = activatedColor; 
	} 
}
