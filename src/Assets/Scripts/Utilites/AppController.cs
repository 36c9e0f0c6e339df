/*
 * Handles UI buttons and the platform back key for one scene. On Start it fades the loading
 * overlay out; when loading a scene it fades the overlay in and loads asynchronously with a
 * spinning icon. It also opens links, plays a click sound and quits the app. Update maps the
 * Cancel button to returnCommand: load backCommandScene, load scene 0, or quit. Without
 * loadingScreen, scenes load at once with no fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class AppController : MonoBehaviour {

	enum returnType
	{
		Menu,
		Back,
		Quit
	}

	[SerializeField] returnType returnCommand;
	[SerializeField] int backCommandScene;
	[SerializeField] Image loadingScreen;
	[SerializeField] RectTransform loadingIcon;
	[SerializeField] AudioClip buttonAudio;

	AudioSource sound;
	
	void Start(){

		if(loadingScreen)
       		StartCoroutine(UnFade());
		
		// PlayButtonSound needs an AudioSource on this same object.
		sound = GetComponent<AudioSource> ();
    }

	//returnCommand Settings
	#region

	public void LoadScene(int index)
	{

		if(!loadingScreen)
			Application.LoadLevel(index);

		else
			StartCoroutine(FadeAndLoad(index));

	}

	IEnumerator UnFade(){

		loadingScreen.gameObject.SetActive (true);
		loadingIcon.gameObject.SetActive (false);

		// Alpha drops by about 1 per second, so a fully opaque overlay clears in about one second
		// before it is hidden.
		while (loadingScreen.color.a > 0) {

			loadingScreen.color = new Color (loadingScreen.color.r, loadingScreen.color.g, loadingScreen.color.b, loadingScreen.color.a - Time.deltaTime);
			yield return null;

		}

		loadingScreen.gameObject.SetActive (false);

	}

	IEnumerator FadeAndLoad(int levelIndex)
	{
		loadingScreen.gameObject.SetActive (true);


        while (loadingScreen.color.a < 1)
        {
            
			loadingScreen.color = new Color (loadingScreen.color.r, loadingScreen.color.g, loadingScreen.color.b, loadingScreen.color.a + Time.deltaTime);
            yield return null;
        }

		loadingIcon.gameObject.SetActive (true);

		AsyncOperation async = Application.LoadLevelAsync(levelIndex);

        while(!async.isDone)
        {
			// Turns a fixed 30 degrees each frame, so the spin speed follows the frame rate.
			loadingIcon.Rotate(Vector3.back * 30);
            yield return null;
        }
    }


	#endregion
	
	//Methods
	#region

	public void GoToURL(string url)
	{
		Application.OpenURL(url);
	}

	public void PlayButtonSound()
	{
		sound.clip = buttonAudio;
		sound.Play ();
	}

	public void QuitApp()
	{

		Application.Quit();

	}


	#endregion

	void Update(){

		if(Input.GetButtonDown("Cancel")){

			switch(returnCommand)
			{
				case returnType.Back:
					LoadScene(backCommandScene);
				break;
				
				case returnType.Menu:
					LoadScene(0);
				break;

				case returnType.Quit:
					QuitApp();
				break;
			}
		
		}

	}

}
