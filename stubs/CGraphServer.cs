// Stand-in for Facebook's Graph API server: a small HTTP server on this machine (127.0.0.1, a free port)
// that keeps scores and feed posts; users are access tokens
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class CGraphServer
{
	public readonly string URL;
	private Dictionary<string, int> m_objScores = new Dictionary<string, int>();
	private List<Dictionary<string, string>> m_objPosts = new List<Dictionary<string, string>>();

	public CGraphServer()
	{
		TcpListener objPort = new TcpListener(IPAddress.Loopback, 0);
		objPort.Start();
		URL = "http://127.0.0.1:" + ((IPEndPoint)objPort.LocalEndpoint).Port;
		objPort.Stop();
		HttpListener objListener = new HttpListener();
		objListener.Prefixes.Add(URL + "/");
		objListener.Start();
		new Thread(() => { while (true) Answer(objListener.GetContext()); }) { IsBackground = true }.Start();
	}

	private void Answer(HttpListenerContext objContext)
	{
		NameValueCollection objFields = HttpUtility.ParseQueryString(objContext.Request.Url.Query);
		bool blnPost = objContext.Request.HttpMethod == "POST";
		if (blnPost)
			objFields.Add(HttpUtility.ParseQueryString(new StreamReader(objContext.Request.InputStream).ReadToEnd()));
		string strPath = objContext.Request.Url.AbsolutePath, strUser = objFields["access_token"];
		object objAnswer = null;
		byte[] objBody;
		int intScore;
		lock (m_objScores)
		{
			if (string.IsNullOrEmpty(strUser))
				objAnswer = null;
			else if (strPath == "/" + FB.AppId + "/scores" && !blnPost)
				objAnswer = Scores(m_objScores.Keys);
			else if (strPath == "/me/scores" && objFields["method"] == "post" && int.TryParse(objFields["score"], out intScore))
			{
				m_objScores[strUser] = intScore;
				objAnswer = true;
			}
			else if (strPath == "/me/scores" && !blnPost)
				objAnswer = Scores(m_objScores.Keys.Where(strScorer => strScorer == strUser));
			else if (strPath == "/me/feed" && blnPost)
			{
				m_objPosts.Add(new Dictionary<string, string> { { "id", strUser + "_" + (m_objPosts.Count + 1) }, { "from", strUser }, { "message", objFields["message"] }, { "link", objFields["link"] }, { "picture", objFields["picture"] } });
				objAnswer = new { id = m_objPosts.Last()["id"] };
			}
			else if (strPath == "/me/feed")
				objAnswer = new { data = m_objPosts.Where(objPost => objPost["from"] == strUser) };
			//Serialised while locked: the answers are queries over the stored scores and posts
			objBody = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(objAnswer ?? new { error = new { message = "Unsupported request: " + objContext.Request.HttpMethod + " " + strPath + (string.IsNullOrEmpty(strUser) ? " without an access token" : ""), type = "GraphMethodException", code = 100 } }));
		}
		objContext.Response.StatusCode = objAnswer == null ? 400 : 200;
		objContext.Response.ContentType = "application/json";
		objContext.Response.OutputStream.Write(objBody, 0, objBody.Length);
		objContext.Response.Close();
	}

	// The scores of these users, highest first, as the Graph API answers them
	private object Scores(IEnumerable<string> strUsers)
	{
		return new { data = strUsers.OrderByDescending(strUser => m_objScores[strUser]).Select(strUser => new { user = new { id = strUser, name = strUser }, score = m_objScores[strUser] }) };
	}
}
