using UnityEngine;

/// <summary>
/// Sits on the garage's rotating stand. Puts the chosen bike's saved skin (PlayerBike, "bike&lt;N&gt;mat")
/// on the stand's mesh renderers, as bikeChange.changeSkinInitial does for the lift.
/// </summary>
public class SkinChanger : MonoBehaviour {

	public void changeSkinInitial()
	{
		int bike = PlayerPrefs.GetInt("PlayerBike");
		int a = PlayerPrefs.GetInt("bike"+bike+"mat");
		foreach (MeshRenderer meshRend in GetComponentsInChildren<MeshRenderer>()) {
			meshRend.material.mainTexture = Resources.Load("Bike"+bike+"/"+a+"/" +meshRend.material.name.Replace("(Instance)", string.Empty).TrimEnd(),typeof(Texture)) as Texture;
		}
	}
}
