/*
 * Hides its object unless the saved Mode is RainyDay or RainyNight.
 */
using UnityEngine;

public class Rain_Handler_Script : MonoBehaviour {

	void Start () 
	{
		if(PlayerPrefs.GetString("Mode") != "RainyDay" && PlayerPrefs.GetString("Mode") != "RainyNight")
		{
			gameObject.SetActive (false);
		}
	}

}
