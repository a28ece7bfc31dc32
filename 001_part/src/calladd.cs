/*
 * Holds one object reference assigned in the Inspector and defines no behaviour.
 */
using UnityEngine;

public class calladd : MonoBehaviour {

	public GameObject add;

}
