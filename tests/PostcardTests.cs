/*
 * Drives the postcard scene with Postcard.Run commands and checks tracking, the tree show, camera
 * setup, the loading screen, drag rotation and translated texts. xUnit makes a new instance per
 * test, so the field initializer calls Build once per test. Build resets the scene, coroutines,
 * clock and camera. Application.systemLanguage is not reset, so the language test restores it
 * itself.
 */
using UnityEngine;
using Vuforia;
using Xunit;

public class PostcardTests
{
	Postcard p = Postcard.Build();

	[Fact]
	public void LoaderPutsTreeOnSeenCard()
	{
		p.Run("see 0");
		Assert.Same(p.targets[0].transform, p.tree.transform.parent);
		Assert.False(p.scanHelp.activeSelf);
		p.Run("see none");
		Assert.True(p.scanHelp.activeSelf);
		p.Run("see 1");
		Assert.Same(p.targets[1].transform, p.tree.transform.parent);
		Assert.Same(p.voices[1], p.voice.clip);
	}

	[Fact]
	public void ShowPlaysVoiceAfterTenSecondsAndDucksMusic()
	{
		p.Run("see 0");
		// Build and "see 0" each ran one frame, so after 495 more the clock is about 9.94s.
		p.Run("wait 9.9");
		Assert.True(p.music.isPlaying && p.snow.isPlaying);
		Assert.False(p.voice.isPlaying);
		p.Run("wait 2");
		Assert.True(p.voice.isPlaying);
		Assert.Equal(0.1f, p.music.volume);
		p.Run("wait 6");
		Assert.Equal(0.1f, p.music.volume);
		p.Run("wait 2.5");
		Assert.Equal(0.4f, p.music.volume);
		p.Run("see none");
		Assert.False(p.music.isPlaying);
		Assert.Equal(1f, p.music.volume);
	}

	[Fact]
	public void HandlerHidesTreeOnLostCardAndShowsItOnFound()
	{
		p.Run("see 0");
		p.Run("see none");
		Assert.False(p.tree.GetComponent<Renderer>().enabled || p.tree.GetComponent<Collider>().enabled);
		// Calling Report directly runs no frame; the handler reacts inside the call.
		p.targets[0].Report(TrackableBehaviour.Status.DETECTED);
		Assert.True(p.tree.GetComponent<Renderer>().enabled && p.tree.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void CameraIsSetUpOnFirstFrameAndTorchSwaps()
	{
		Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
		Assert.Equal(Image.PIXEL_FORMAT.RGB888, CameraDevice.Instance.frameFormat);
		p.Run("click SwapFlashLight");
		Assert.True(CameraDevice.Instance.torch);
		p.Run("click SwapFlashLight");
		Assert.False(CameraDevice.Instance.torch);
	}

	[Fact]
	public void LoadingFadesAwayAndBackLoadsMenu()
	{
		p.Run("wait 1.1");
		Assert.False(p.loading.gameObject.activeSelf);
		p.Run("back");
		Assert.Equal(1, Application.loadedLevel);
		p.Run("wait 1.2");
		Assert.Equal(0, Application.loadedLevel);
		p.Run("click PlayButtonSound");
		Assert.True(p.sound.isPlaying);
		Assert.Equal("button", p.sound.clip.name);
		// Replaces the scene with a lone AppController, so the next frame calls its Start, to
		// check back from level 1 again.
		Object.scene.Clear();
		new GameObject("Canvas").AddComponent<AppController>();
		Application.loadedLevel = 1;
		p.Run("back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void DragTurnsTreeAndOrbitsCamera()
	{
		p.Run("wait 0.1");
		Assert.Equal(new Vector3(), p.tree.transform.eulerAngles);
		Assert.Equal(new Vector3(), p.cam.transform.eulerAngles);
		p.Run("touch 108 192");
		// 108/1080 × 30000 × 0.02 gives 60 degrees of tree yaw; 192/1920 × -15000 × 0.02 gives -30
		// degrees of camera pitch.
		Assert.Equal(108f / Screen.width * 30000 * Time.deltaTime, p.tree.transform.eulerAngles.y, 3);
		Assert.Equal(192f / Screen.height * -15000 * Time.deltaTime, p.cam.transform.eulerAngles.x, 3);
	}

	[Theory]
	[InlineData(SystemLanguage.English, "BACK")]
	[InlineData(SystemLanguage.Hungarian, null)]
	public void TextsFollowSystemLanguage(SystemLanguage language, string back)
	{
		// The language is set before Build because the texts are set in Build's frame; it is reset
		// right after.
		Application.systemLanguage = language;
		p = Postcard.Build();
		Application.systemLanguage = SystemLanguage.English;
		Assert.Equal(back, p.texts[0].text);
		Assert.Equal(back == null, p.texts[3].text == null);
	}
}
