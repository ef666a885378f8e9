/*
 * In Awake, sets the skybox and switches every directional light on or off from the saved Mode, so
 * lighting is fixed before any Start runs.
 */
using UnityEngine;

public class WeatherSystem : MonoBehaviour 
{

	public Material day_skybox;
	public Material night_skybox;
	public Material rainy_day;

	public GameObject[] Directional_Lights;

	void Awake()
	{
		if(PlayerPrefs.GetString("Mode") == "Day") 
		{
			RenderSettings.skybox = day_skybox;

			for(int i =0 ; i < Directional_Lights.Length;i++)
			{
				Directional_Lights[i].SetActive (true);
			}
		}

		else if(PlayerPrefs.GetString("Mode") == "Night") 
		{
			RenderSettings.skybox = night_skybox;

			for(int i =0 ; i < Directional_Lights.Length;i++)
			{
				Directional_Lights[i].SetActive (false);
			}
		}

		else if(PlayerPrefs.GetString("Mode") == "RainyDay") 
		{
			RenderSettings.skybox = rainy_day;

			for(int i =0 ; i < Directional_Lights.Length;i++)
			{
				Directional_Lights[i].SetActive (true);
			}
		}

		else if(PlayerPrefs.GetString("Mode") == "RainyNight") 
		{
			// Rainy night reuses the night skybox. An unset or unrecognised Mode leaves the
			// scene's skybox and lights untouched.
			RenderSettings.skybox = night_skybox;

			for(int i =0 ; i < Directional_Lights.Length;i++)
			{
				Directional_Lights[i].SetActive (false);
			}
		}
	}


}
