/*
 * Sets ApplicationModel.camerazoom true when a collider named body enters this trigger, and false
 * when it leaves.
 */
using UnityEngine;

public class camzoomout : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		
		if (other.name == "body")
		{
			
			ApplicationModel.camerazoom=true;
			
		}
	}
	void OnTriggerExit(Collider other)
	{
		
		if (other.name == "body")
		{
			
			ApplicationModel.camerazoom=false;
			
		}
	}
}
