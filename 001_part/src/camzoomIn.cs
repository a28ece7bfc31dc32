/*
 * Turns ApplicationModel.camerazoom off when a collider named body enters this trigger.
 */
using UnityEngine;

public class camzoomIn : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{

		if (other.name == "body")
		{

			ApplicationModel.camerazoom=false;

		}
	}
}
