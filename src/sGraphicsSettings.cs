/*
 * Applies the saved quality choice on start: Low turns the directional light off, Medium and High
 * turn it on, and each sets its own ambient color.
 */
using UnityEngine;

public class sGraphicsSettings : MonoBehaviour {

	public GameObject dirLight;

	public Color lowAmbient;
	public Color MediumAmbient;
	public Color HighAmbient;


	void Start () {
		// Any other or missing saved value leaves the scene lighting unchanged.
		switch(PlayerPrefs.GetString("QualitySettings"))
		{
			case "Low":
				LowSettings();
				break;

			case "Medium":
				MediumSettings();
				break;

			case "High":
				HighSettings();
				break;			
		}
	}

	public void LowSettings()
	{
		dirLight.SetActive(false);
		RenderSettings.ambientLight = lowAmbient;
	}


	public void MediumSettings()
	{
		dirLight.SetActive(true);
		RenderSettings.ambientLight = MediumAmbient;
	}



	public void HighSettings()
	{
		dirLight.SetActive(true);
		RenderSettings.ambientLight = HighAmbient;
	}

}
