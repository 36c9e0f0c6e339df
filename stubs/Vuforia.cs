// Plain stand-in for the Vuforia SDK: its tracker (a host reports each target's status per camera frame) and the camera device.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler { void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus); }

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }
		public Status CurrentStatus;
		public string TrackableName;
		List<ITrackableEventHandler> handlers = new();
		public void RegisterTrackableEventHandler(ITrackableEventHandler h) => handlers.Add(h);
		public void Report(Status s) { var p = CurrentStatus; CurrentStatus = s; if (p != s) foreach (var h in handlers) h.OnTrackableStateChanged(p, s); }
	}
	public class ImageTargetAbstractBehaviour : TrackableBehaviour { }
	public class WordAbstractBehaviour : TrackableBehaviour { }
	public class WireframeBehaviour : MonoBehaviour { }

	public class VuforiaBehaviour : MonoBehaviour
	{
		Action updated;
		public void RegisterTrackablesUpdatedCallback(Action a) => updated += a;
		void Update() => updated?.Invoke();
	}

	public class Image { public enum PIXEL_FORMAT { UNKNOWN_FORMAT, RGB565, RGB888, GRAYSCALE, RGBA8888 } }

	public class CameraDevice
	{
		public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO, FOCUS_MODE_INFINITY, FOCUS_MODE_MACRO }
		public static CameraDevice Instance = new();
		public bool torch;
		public FocusMode focusMode;
		public Image.PIXEL_FORMAT frameFormat;
		/// <summary>
		/// These setters always succeed here; the real camera calls return false when the device
		/// refuses a setting.
		/// </summary>
		public bool SetFlashTorchMode(bool on) { torch = on; return true; }
		public bool SetFocusMode(FocusMode m) { focusMode = m; return true; }
		public bool SetFrameFormat(Image.PIXEL_FORMAT f, bool enabled) { frameFormat = enabled ? f : Image.PIXEL_FORMAT.UNKNOWN_FORMAT; return true; }
	}
}
