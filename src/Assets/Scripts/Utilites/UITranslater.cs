/*
 * Sets UI labels to English text when the system language is anything but Hungarian, then removes
 * itself because it only acts at start. Scene 0 gets QUIT on the back button; other scenes get
 * BACK.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITranslater : MonoBehaviour {

	[SerializeField] Text backButtonText,scanHelperText,vrButtonText,bottomPanelText;

	void Start () {

		if(Application.systemLanguage != SystemLanguage.Hungarian)
		{
			if(Application.loadedLevel == 0)
				backButtonText.text = "QUIT";
			else
				backButtonText.text = "BACK";

			bottomPanelText.text = "WE WISH YOU A MERRY CHRISTMAS AND HAPPY HOLYDAYS!";

			if(scanHelperText != null)
			{
				scanHelperText.text = "POINT YOUR MOBILE DEVICE\nON THE POSTCARD\nFOR THE 3D CONTENT!";
				vrButtonText.text = "I HAVEN'T GOT ANY";
			}

		}

		Destroy(this);
	}
}
