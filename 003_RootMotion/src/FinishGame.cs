/*
 * Shows the finish panel and turns the displayed score and stage time into a rounded points value,
 * which it adds to the saved total.
 */
using UnityEngine;
using UnityEngine.UI;
public class FinishGame : MonoBehaviour {
	public GameObject finish;
	public GameObject hud;
	public GUIText score;
	public UnityEngine.UI.Text t;
	public UnityEngine.UI.Text s;
	public UnityEngine.UI.Text Tot;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void finishGame()
	{
		finish.active=true;
		hud.active=false;
		t.text= ApplicationModel.stageTime.ToString("00.00");
		// Drops the first eight characters of the score text and keeps the remainder.
		s.text =score.text.Substring(8,score.text.Length-8);
		float n1 = float.Parse(s.text);
		float n2 = float.Parse(t.text);
		// For example, a score of 120 and a time of 40.00 give 3. Non-numeric text makes
		// float.Parse throw.
		float  n3 = n1/n2;
		Tot.text = Mathf.Round(n3).ToString();
		PlayerPrefs.SetFloat("PlayerPoints", PlayerPrefs.GetFloat("PlayerPoints") + Mathf.Round(n3));
	}
}
