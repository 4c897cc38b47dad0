/*
 * Keeps one object alive across scene loads and draws loadingTexture over the whole screen from
 * OnGUI while Unity reports a level loading.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{

	public Texture loadingTexture;

	private bool loading = true;

	// Use this for initialization
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		PlayerPrefs.SetInt ("UINumber", 0);
	}

	// Update is called once per frame
	void Update()
	{
		if (Application.isLoadingLevel) {
						loading = true;
				} else {
			loading = false;
		}
	}




	void OnGUI()
	{
		if (loading) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), loadingTexture, ScaleMode.StretchToFill);
				}

	}


}
