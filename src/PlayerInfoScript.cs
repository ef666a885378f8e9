/*
 * Collects a player name and age. Valid input is saved to PlayerPrefs and unlocks the License and
 * select buttons; invalid input shows a status message.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerInfoScript : MonoBehaviour 
{

	public InputField nameInput, ageInput;
	public GameObject statusTXT;
	public Button License;
	public Button select;
	void Awake()
	{
		License.interactable =false;

	}




	public void SubmitPlayerInfo()
	{
		soundManagerGamePlay.instance.playButtonClickedSound();
		int age;
		// Age must parse as an int and be non-zero, so negative numbers pass.
		if(nameInput.text != string.Empty && ageInput.text != string.Empty && int.TryParse(ageInput.text, out age) && age != 0)
		{
			PlayerPrefs.SetString("PlayerName", nameInput.text);
			PlayerPrefs.SetInt("PlayerAge", age);

			PlayerPrefs.SetInt("LicenseMenu", 1);
			License.interactable=true;
			select.interactable = true;
			gameObject.SetActive(false);
		}

		else
		{
			statusTXT.SetActive(true);
		}
	}

	/// <summary>
	/// Closing saves nothing and enables License but leaves select as it was.
	/// </summary>
	public void cross(){
		soundManagerGamePlay.instance.playButtonClickedSound();
		License.interactable = true;
		gameObject.SetActive(false);
	}
}
