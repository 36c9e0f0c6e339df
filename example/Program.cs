// The start: plays the Unity player's part for the AR postcard scene. It builds the scene in code, sets the scripts' serialized fields as Unity's loader does, runs the frames and feeds them the device's input, one command a line on stdin.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using Image = UnityEngine.UI.Image;

public class Postcard
{
	public ImageTargetBehaviour[] targets;
	public GameObject tree, scanHelp;
	public AudioClip[] voices = { new() { name = "voice0" }, new() { name = "voice1" } };
	public AudioSource music, voice, sound;
	public ParticleSystem snow;
	public Camera cam;
	public Image loading;
	public Text[] texts;

	/// <summary>
	/// Sets serialized fields by reflection from name/value pairs: Add&lt;T&gt;(g, "voices", clips)
	/// sets the field voices to clips. Public and private instance fields are both found. A
	/// misspelled name makes GetField return null, so SetValue throws.
	/// </summary>
	static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
	{
		var c = g.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
		return c;
	}

	/// <summary>
	/// Static engine state is reset first because each test builds a fresh scene. All objects exist
	/// before the single Frame at the end, so every script's Start runs in that frame, in the order
	/// the objects were added.
	/// </summary>
	public static Postcard Build()
	{
		GameObject.scene.Clear();
		MonoBehaviour.routines.Clear();
		Time.time = 0;
		Application.loadedLevel = 1;
		CameraDevice.Instance = new();
		var p = new Postcard();
		var arCamera = new GameObject("ARCamera");
		p.cam = arCamera.AddComponent<Camera>();
		arCamera.AddComponent<VuforiaBehaviour>();
		Add<ARSetups>(arCamera, "focusMode", CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, "pixelFormat", Vuforia.Image.PIXEL_FORMAT.RGB888);
		p.targets = new[] { "postcard0", "postcard1" }.Select(n => { var g = new GameObject(n); g.AddComponent<DefaultTrackableEventHandler>(); return Add<ImageTargetBehaviour>(g, "TrackableName", n); }).ToArray();
		p.tree = new GameObject("ChristmasTree");
		p.tree.AddComponent<Renderer>();
		p.tree.AddComponent<Collider>();
		// Music and voice are two AudioSources on one object, so GetComponent<AudioSource> on the
		// tree returns the music source, which was added first.
		p.music = p.tree.AddComponent<AudioSource>();
		p.voice = p.tree.AddComponent<AudioSource>();
		p.snow = p.tree.AddComponent<ParticleSystem>();
		Add<ChristmasTreeController>(p.tree, "voices", p.voices, "musicSource", p.music, "voiceSource", p.voice, "snowSource", p.snow);
		p.tree.AddComponent<CameraRotate>();
		p.scanHelp = new GameObject("ScanHelp");
		Add<ObjectLoader_AR>(new GameObject("ObjectLoader"), "imgTargets", p.targets, "loadedObject", p.tree, "scanHelp", p.scanHelp);
		var canvas = new GameObject("Canvas");
		p.sound = canvas.AddComponent<AudioSource>();
		p.loading = new GameObject("LoadingScreen").AddComponent<Image>();
		p.loading.color = new Color(0, 0, 0, 1);
		Add<AppController>(canvas, "loadingScreen", p.loading, "loadingIcon", new GameObject("LoadingIcon").AddComponent<RectTransform>(), "buttonAudio", new AudioClip { name = "button" });
		p.texts = new[] { "BackButton", "ScanHelp", "VRButton", "BottomPanel" }.Select(n => new GameObject(n + "Text").AddComponent<Text>()).ToArray();
		Add<UITranslater>(canvas, "backButtonText", p.texts[0], "scanHelperText", p.texts[1], "vrButtonText", p.texts[2], "bottomPanelText", p.texts[3]);
		MonoBehaviour.Frame();
		return p;
	}

	public void Run(string line)
	{
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		// "see N" reports TRACKED to the target named postcardN and NOT_FOUND to the others, so
		// "see none" loses every card. A target whose status does not change fires no handlers.
		if (a[0] == "see")
			foreach (var t in targets) t.Report(t.TrackableName == "postcard" + a[1] ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
		// Seconds become whole frames of 0.02s: wait 9.9 gives 495 frames, and a wait of 0.01s or
		// less still runs one.
		if (a[0] == "wait") frames = Math.Max(1, (int)Math.Round(float.Parse(a[1]) / Time.deltaTime));
		// Touch and back input last one frame, since Frame clears Input after scripts and
		// coroutines have run.
		if (a[0] == "touch") Input.touches.Add(new Touch { deltaPosition = new Vector2 { x = float.Parse(a[1]), y = float.Parse(a[2]) } });
		if (a[0] == "back") Input.buttons.Add("Cancel");
		if (a[0] == "click")
		{
			// The first script, in scene and component order, with a public method of that name is
			// called. Every remaining word is converted to the type of the method's first
			// parameter. If no script has the method, First throws.
			var (script, method) = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Select(c => (c, c.GetType().GetMethod(a[1]))).First(x => x.Item2 != null);
			method.Invoke(script, a.Skip(2).Select(v => Convert.ChangeType(v, method.GetParameters()[0].ParameterType)).ToArray());
		}
		// Stops early once a script calls Application.Quit.
		for (int i = 0; i < frames && !Application.quit; i++) MonoBehaviour.Frame();
	}

	public string State()
	{
		var camera = CameraDevice.Instance;
		// tree=- means the tree has no parent; the sound entry appears only while the canvas
		// source plays.
		return $"t={Time.time:0.00} level={Application.loadedLevel} tree={tree.transform.parent?.gameObject.name ?? "-"} shown={tree.GetComponent<Renderer>().enabled} scanHelp={scanHelp.activeSelf}"
			+ $" music={music.isPlaying}/{music.volume:0.00} voice={voice.isPlaying}/{voice.clip?.name} snow={snow.isPlaying} torch={camera.torch} focus={camera.focusMode} format={camera.frameFormat}"
			+ $" loading={loading.color.a:0.00} treeAngles={tree.transform.eulerAngles} cameraAngles={cam.transform.eulerAngles}" + (sound.isPlaying ? " sound=" + sound.clip.name : "");
	}

	public static void Main()
	{
		// Invariant culture makes float.Parse and State's number formats use a dot.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		var p = Build();
		Console.WriteLine("Texts: " + string.Join(" | ", p.texts.Select(t => t.text)));
		// Reads until end of input or until the app quits; a blank line gets no frame and no state
		// line.
		for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
			if (line.Trim() != "")
			{
				p.Run(line);
				Console.WriteLine(p.State());
			}
	}
}
