// Each test starts the game afresh from the example's scenes, with PlayerPrefs of its own and fresh game variables
using System.IO;
using System.Linq;
using System.Reflection;
using Facebook;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class CGameTest
{
	protected CGameTest()
	{
		//Scripts of earlier games that are still listening to Facebook's events stop, as when the game quits
		foreach (string strEvent in new[] { "InitializationCompleteEventHandler", "LogInStateEventHandler" })
			typeof(CFacebook).GetField(strEvent, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		IOSFacebook.User = "Runner";
		IOSFacebook.LogInError = null;
		Application.platform = RuntimePlatform.IPhonePlayer;
		Boot("");
	}

	protected static string PrefsFile;
	protected static CGameManager.CGameVariables Variables { get { return CGameManager.Instance.Variables; } }
	protected static AudioSource Audio { get { return GameObject.Find("Audio").GetComponent<AudioSource>(); } }

	// Starts the game with these PlayerPrefs lines ("Key=Value")
	protected static void Boot(params string[] strPrefs)
	{
		PrefsFile = Path.GetTempFileName();
		File.WriteAllLines(PrefsFile, strPrefs.Where(strPref => strPref != ""));
		CGameManager.Instance.Variables = new CGameManager.CGameVariables();
		Debug.Lines.Clear();
		CLightRun.Boot(PrefsFile);
	}

	// Typed commands, as a player types them into the example
	protected static void Type(params string[] strCommands)
	{
		foreach (string strCommand in strCommands)
			Assert.Null(CLightRun.Command(strCommand));
	}

	// Game time with the player standing where it is
	protected static void Frames(float sngSeconds)
	{
		for (int intFrame = 0; intFrame < System.Math.Round(sngSeconds / Time.STEP); intFrame++)
			Application.Frame();
	}

	// An obstacle of the first hall, re-rolled as the hall does until it shows
	protected static GameObject Obstacle(string strName)
	{
		Transform trsObstacles = Object.FindObjectsOfType<BHall>()[0].transform.Cast<Transform>().First(trsChild => trsChild.name == "Obstacles");
		GameObject objObstacle = trsObstacles.Cast<Transform>().First(trsChild => trsChild.name == strName).gameObject;
		do
		{
			objObstacle.SetActive(false);
			objObstacle.SetActive(true);
		} while (!objObstacle.activeInHierarchy);
		return objObstacle;
	}

	protected static T Find<T>(string strName) where T : Component
	{
		return GameObject.Find(strName).GetComponent<T>();
	}
}
