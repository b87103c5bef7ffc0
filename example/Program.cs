// The start of Light Run. It plays the engine's part: starts the Graph API stand-in, gives the engine the scenes,
// runs frames and takes taps typed as commands, printing after each what the screen shows
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class CLightRun
{
	// The player's speed down the hall while the run is on
	private const float m_sngRUN_SPEED = 20;

	public static void Main()
	{
		CGraphServer clsGraph = new CGraphServer();
		Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_URL", clsGraph.URL);
		Boot(null);
		Console.WriteLine("Light Run. Type a button shown, left, right, wait N (seconds) or quit.");
		Console.Write(Describe());
		string strCommand;
		while ((strCommand = Console.ReadLine()) != null && strCommand.Trim() != "quit")
		{
			string strAnswer = Command(strCommand.Trim());
			Console.Write(strAnswer == null ? Describe() : strAnswer + "\n");
		}
	}

	// Starts the game afresh (PlayerPrefs in strPrefsFile, else the usual file) and runs it to the title, ready for taps
	public static void Boot(string strPrefsFile)
	{
		if (strPrefsFile != null)
			PlayerPrefs.FilePath = strPrefsFile;
		Application.Boot(CScenes.Names, CScenes.SetUps);
		for (int intFrame = 0; intFrame < 60 && Application.loadedLevel == 0; intFrame++)
			Application.Frame();
		//Title's start, then Facebook's loader
		Application.Frame();
		Application.Frame();
	}

	// One typed command; null when done, else what went wrong
	public static string Command(string strCommand)
	{
		float sngSeconds;
		GameObject objPlayer = GameObject.Find("Player");
		if (strCommand.StartsWith("wait ") && float.TryParse(strCommand.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out sngSeconds))
		{
			for (int intFrame = 0; intFrame < Math.Round(sngSeconds / Time.STEP); intFrame++)
			{
				if (Running(objPlayer))
					objPlayer.transform.Translate(Vector3.forward * (m_sngRUN_SPEED * Time.STEP));
				Application.Frame();
			}
		}
		else if (strCommand == "left" || strCommand == "right")
		{
			if (!Running(objPlayer))
				return "There is no run to steer on this screen";
			Vector3 vecPosition = objPlayer.transform.position;
			vecPosition.x = Math.Max(-5, Math.Min(5, vecPosition.x + (strCommand == "left" ? -5 : 5)));
			objPlayer.transform.position = vecPosition;
			Application.Frame();
		}
		else
		{
			KeyValuePair<GameObject, Action> objButton;
			if (!CScenes.Buttons.TryGetValue(strCommand, out objButton) || !Shown(objButton.Key))
				return "Unknown command '" + strCommand + "': buttons shown are " + string.Join(", ", ShownButtons()) + "; or left, right, wait N, quit";
			if (!GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled)
				return "Input is off: the tap on " + strCommand + " goes nowhere";
			try
			{
				objButton.Value();
			}
			catch (Exception objException)
			{
				Debug.LogException(objException);
			}
			//A frame for the tap, one more for a scene it loads to start
			Application.Frame();
			Application.Frame();
		}
		return null;
	}

	// What the screen shows, as text; the console, sounds and triggers since the last time
	public static string Describe()
	{
		StringBuilder strScreen = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
		foreach (string strLine in Debug.Lines)
			strScreen.Append("console: " + strLine + "\n");
		Debug.Lines.Clear();
		Line(strScreen, "texts", UnityEngine.Object.FindObjectsOfType<Text>().Select(objText => objText.name + " \"" + objText.text + "\""));
		Line(strScreen, "buttons", ShownButtons());
		Line(strScreen, "images", UnityEngine.Object.FindObjectsOfType<Image>().Where(objImage => Shown(objImage.gameObject)).Select(objImage => objImage.name + " " + objImage.color));
		Line(strScreen, "canvases on", UnityEngine.Object.FindObjectsOfType<Canvas>().Where(objCanvas => objCanvas.enabled).Select(objCanvas => objCanvas.name));
		Line(strScreen, "labels", GUI.Labels.Select(strLabel => string.Join(" | ", strLabel.Split('\n').Select(strPart => strPart.Trim()).Where(strPart => strPart != ""))).Where(strLabel => strLabel != ""));
		foreach (AudioSource objAudio in UnityEngine.Object.FindObjectsOfType<AudioSource>())
		{
			strScreen.Append("music: " + (objAudio.isPlaying && objAudio.clip ? objAudio.clip.name + " playing" : "off") + "\n");
			Line(strScreen, "sounds", objAudio.OneShots);
			objAudio.OneShots.Clear();
		}
		foreach (Animator objAnimator in UnityEngine.Object.FindObjectsOfType<Animator>())
		{
			Line(strScreen, objAnimator.name + " triggers", objAnimator.Triggers);
			objAnimator.Triggers.Clear();
		}
		GameObject objPlayer = GameObject.Find("Player");
		if (objPlayer != null)
		{
			GlowEffect objGlow = Camera.main.GetComponent<GlowEffect>();
			strScreen.Append(string.Format(CultureInfo.InvariantCulture, "player: lane x {0}, z {1:0.0}{2}; fog {3:0.0} to {4:0.0}; glow {5}; motion blur {6}\n", objPlayer.transform.position.x, objPlayer.transform.position.z, Running(objPlayer) ? "" : ", crashed",
				RenderSettings.fogStartDistance, RenderSettings.fogEndDistance, objGlow.enabled ? "on " + objGlow.glowTint : "off", Camera.main.GetComponent<MotionBlur>().enabled ? "on" : "off"));
			Line(strScreen, "ahead", UnityEngine.Object.FindObjectsOfType<Collider>().Where(objCollider => objCollider.transform.position.z > objPlayer.transform.position.z && objCollider.transform.position.z < objPlayer.transform.position.z + 100)
				.OrderBy(objCollider => objCollider.transform.position.z).Select(objCollider => string.Format(CultureInfo.InvariantCulture, "{0} x {1} z {2:0}", objCollider.name, objCollider.transform.position.x, objCollider.transform.position.z)));
		}
		return strScreen.ToString();
	}

	private static bool Running(GameObject objPlayer)
	{
		return objPlayer != null && objPlayer.rigidbody.constraints != RigidbodyConstraints.None;
	}

	// A button is shown while it is active, no canvas over it is off, and its event trigger (if any) is on
	private static bool Shown(GameObject objButton)
	{
		if (!objButton || !objButton.activeInHierarchy)
			return false;
		for (Transform trsParent = objButton.transform; trsParent != null; trsParent = trsParent.parent)
		{
			if (trsParent.GetComponent<Canvas>() && !trsParent.GetComponent<Canvas>().enabled)
				return false;
		}
		EventTrigger objTrigger = objButton.GetComponent<EventTrigger>();
		return !objTrigger || objTrigger.enabled;
	}

	private static IEnumerable<string> ShownButtons()
	{
		return CScenes.Buttons.Where(objButton => Shown(objButton.Value.Key)).Select(objButton => objButton.Key);
	}

	private static void Line(StringBuilder strScreen, string strLabel, IEnumerable<string> strItems)
	{
		if (strItems.Any())
			strScreen.Append(strLabel + ": " + string.Join(", ", strItems) + "\n");
	}
}
