// Stand-in for the Facebook SDK for Unity: FB works through the IFacebook that the loader in src/Facebook
// hands in; IOSFacebook stands in for the iOS Facebook app and posts to the Graph API (or its stand-in)
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using UnityEngine;

public delegate void FacebookDelegate(FBResult objResult);

public delegate void InitDelegate();

public class FBResult
{
	public string Text, Error;

	public FBResult(string strText, string strError)
	{
		Text = strText;
		Error = strError;
	}
}

public static class FbDebug
{
	public static void Log(string strMessage)
	{
		Debug.Log(strMessage);
	}
}

public static class FB
{
	// The stand-in's app id
	public const string AppId = "100000000000001";
	private static Facebook.IFacebook s_objFacebook;
	private static InitDelegate s_objOnInitComplete;

	public static bool IsInitialized { get { return (UnityEngine.Object)s_objFacebook; } }
	public static bool IsLoggedIn { get { return IsInitialized && s_objFacebook.IsLoggedIn; } }
	public static string AccessToken { get { return IsLoggedIn ? s_objFacebook.AccessToken : ""; } }

	// Loads the platform's Facebook through its loader (the device is an iPad): init is complete once the loader has started
	public static void Init(InitDelegate objOnInitComplete)
	{
		s_objOnInitComplete = objOnInitComplete;
		GameObject objLoader = new GameObject("FacebookLoader");
		UnityEngine.Object.DontDestroyOnLoad(objLoader);
		objLoader.AddComponent<Facebook.IOSFacebookLoader>();
	}

	public static void Login(string strScope, FacebookDelegate objCallback)
	{
		s_objFacebook.Login(strScope, objCallback);
	}

	public static void Feed(string strToId, string strLink, string strLinkName, string strLinkCaption, string strLinkDescription, string strPicture, string strMediaSource, string strActionName, string strActionLink, string strReference, Dictionary<string, string[]> objProperties, FacebookDelegate objCallback)
	{
		s_objFacebook.Feed(strLink, strLinkName, strPicture, objCallback);
	}

	// Reached only from the screenshot share, which nothing calls
	public static void API(string strQuery, Facebook.HttpMethod objMethod, FacebookDelegate objCallback, WWWForm objForm = null)
	{
	}

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract Facebook.IFacebook fb { get; }

		private void Start()
		{
			s_objFacebook = fb;
			Destroy(gameObject);
			s_objOnInitComplete();
		}
	}
}

namespace Facebook
{
	public enum HttpMethod { GET, POST }

	public interface IFacebook
	{
		bool IsLoggedIn { get; }
		string AccessToken { get; }
		void Login(string strScope, FacebookDelegate objCallback);
		void Feed(string strLink, string strMessage, string strPicture, FacebookDelegate objCallback);
	}

	public static class FBComponentFactory
	{
		// The component of type T on the SDK's own object, which lasts through loads
		public static T GetComponent<T>() where T : MonoBehaviour, new()
		{
			GameObject objPlugin = GameObject.Find("UnityFacebookSDKPlugin");
			if (objPlugin == null)
			{
				objPlugin = new GameObject("UnityFacebookSDKPlugin");
				UnityEngine.Object.DontDestroyOnLoad(objPlugin);
			}
			return objPlugin.GetComponent<T>() ?? objPlugin.AddComponent<T>();
		}
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
		// The user signed in to the Facebook app, whose access token is its name (null: the user cancels)
		public static string User = "Runner";
		// Set by a test: the log-in fails with this error
		public static string LogInError;
		private static HttpClient s_objClient = new HttpClient();
		private string m_strAccessToken;

		public bool IsLoggedIn { get { return m_strAccessToken != null; } }
		public string AccessToken { get { return m_strAccessToken; } }

		public void Login(string strScope, FacebookDelegate objCallback)
		{
			if (LogInError == null)
				m_strAccessToken = User;
			objCallback(new FBResult(IsLoggedIn ? "{\"access_token\":\"" + User + "\"}" : "{\"is_logged_in\":false}", LogInError));
		}

		// The share dialog: shows the post, then posts it to me/feed
		public void Feed(string strLink, string strMessage, string strPicture, FacebookDelegate objCallback)
		{
			Debug.Log("Facebook share dialog: \"" + strMessage + "\" " + strLink + " " + strPicture);
			Dictionary<string, string> objPost = new Dictionary<string, string> { { "message", strMessage }, { "link", strLink }, { "picture", strPicture }, { "access_token", m_strAccessToken } };
			string strGraphURL = System.Environment.GetEnvironmentVariable("FACEBOOK_GRAPH_URL") ?? "https://graph.facebook.com";
			HttpResponseMessage objResponse = s_objClient.PostAsync(strGraphURL + "/me/feed", new FormUrlEncodedContent(objPost)).Result;
			string strAnswer = objResponse.Content.ReadAsStringAsync().Result;
			objCallback(new FBResult(strAnswer, objResponse.IsSuccessStatusCode ? null : strAnswer));
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// Objects as IDictionary, arrays as IList, numbers as long or double
		public static object Deserialize(string strJSON)
		{
			return Value(JsonDocument.Parse(strJSON).RootElement);
		}

		private static object Value(JsonElement objElement)
		{
			switch (objElement.ValueKind)
			{
				case JsonValueKind.Object:
					return objElement.EnumerateObject().ToDictionary(objProperty => objProperty.Name, objProperty => Value(objProperty.Value));
				case JsonValueKind.Array:
					return objElement.EnumerateArray().Select(Value).ToList();
				case JsonValueKind.String:
					return objElement.GetString();
				case JsonValueKind.Number:
					long lngValue;
					return objElement.TryGetInt64(out lngValue) ? (object)lngValue : objElement.GetDouble();
				case JsonValueKind.True:
				case JsonValueKind.False:
					return objElement.GetBoolean();
				default:
					return null;
			}
		}
	}
}
