using System;
using System.Net.Http;

// Reads an answer of the Graph API by HTTP GET
public class CJSONWebRequest
{
	private const string m_strGRAPH_URL = "https://graph.facebook.com";
	private static HttpClient m_objClient = new HttpClient();

	public string Get(string strURL, string strParameters)
	{
		//Setting: FACEBOOK_GRAPH_URL points the game at another Graph API (its stand-in on this machine)
		string strGraphURL = Environment.GetEnvironmentVariable("FACEBOOK_GRAPH_URL");
		if (!string.IsNullOrEmpty(strGraphURL) && strURL.StartsWith(m_strGRAPH_URL))
			strURL = strGraphURL + strURL.Substring(m_strGRAPH_URL.Length);

		return m_objClient.GetAsync(strURL + strParameters).Result.Content.ReadAsStringAsync().Result;
	}
}
