/*
 * Shares the player's last level result on Facebook and posts it as their score. Start removes the
 * object when no one is logged in. PostScoreToFacebook blocks input by disabling the EventSystem,
 * then FacebookShare reads the existing score with a synchronous request and posts the new one
 * only when it is higher. It then opens a feed dialog whose callback plays a sound, restores the
 * menu and input, and destroys the object. A screenshot path uploads the screen as a photo, looks
 * up its id and source, and then calls FacebookShare too.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BFacebookShare : MonoBehaviour
{
    public Sprite FacebookUnpopped;
    public Sprite FacebookPopped;
    public GameObject MenuOptions;
    public GameObject Loading;
    /// <summary>
    /// Holds the photo source URL stored by FacebookScreenshotCallback; stays empty until that
    /// lookup succeeds.
    /// </summary>
    private string m_strScreenshotURL = string.Empty;

    void Start()
    {
        // Without a logged-in session, the share button is removed from the scene at once.
        if (!CFacebook.IsLoggedIn)
        {
            Destroy(gameObject);
        }
    }

    public void PostScoreToFacebook()
    {
        if (CFacebook.IsLoggedIn)
        {
            // Input stays blocked until one of the callbacks turns the EventSystem back on.
            GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = false;
            
            FacebookShare();
        }
    }

    /// <summary>
    /// Removes itself from the event before acting, so it runs once per subscription, then starts a
    /// login if none exists.
    /// </summary>
    private void Facebook_Initialized(object objSender, System.EventArgs clsEventArguments)
    {
        CFacebook.InitializationCompleteEventHandler -= Facebook_Initialized;

        if (!CFacebook.IsLoggedIn)
        {
            CFacebook.LogIn();
        }
    }

    /// <summary>
    /// Runs once per subscription and re-enables input whatever the outcome; none of the three
    /// states needs extra handling here.
    /// </summary>
    private void Facebook_LogInState(object objSender, System.EventArgs clsEventArguments)
    {
        CFacebook.LogInStateEventHandler -= Facebook_LogInState;

        // The arguments must be the login argument type; any other type makes this cast throw
        // InvalidCastException.
        CFacebook.CLogInEventArguments clsLogInEventArguments = (CFacebook.CLogInEventArguments)clsEventArguments;

        switch (clsLogInEventArguments.LogInState)
        {
            case CFacebook.LogInState.Successful:
                break;
            case CFacebook.LogInState.Canceled:
                break;
            case CFacebook.LogInState.Error:
                break;
        }

        GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = true;
    }

    private IEnumerator TakeScreenShotAndShare()
    {
        // Waiting for the end of the frame lets ReadPixels copy the fully rendered frame.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        // RGB24 with no mipmaps, at the full screen size, so the read fills the texture exactly.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);

        //Read the screen buffer and update to Texture2D
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] screenshot = tex.EncodeToPNG();

        // The menu is swapped for the loading indicator while the upload runs; the callbacks swap
        // them back.
        MenuOptions.SetActive(false);
        Loading.SetActive(true);

        WWWForm wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "Score.png");

        // Uploads the PNG to the user's photos; ScreenshotPostCallback continues the chain.
        FB.API("me/photos", HttpMethod.POST, ScreenshotPostCallback, wwwForm);
    }

    private void ScreenshotPostCallback(FBResult objFacebookResult)
    {
        // An empty error string means success; the response body then holds the new photo's id.
        if (String.IsNullOrEmpty(objFacebookResult.Error))
        {
            FbDebug.Log("FB: Facebook Screenshot Post Success - " + objFacebookResult.Text);

            string strScreenshotID = GetScreenshotIDFromFacebook(objFacebookResult.Text);

            // Fetches the photo object by its id so that FacebookScreenshotCallback can read its
            // source URL.
            FB.API(strScreenshotID + "?access_token=" + FB.AccessToken, HttpMethod.GET, FacebookScreenshotCallback);
        }
        else
        {
            FbDebug.Log("FB: Facebook Screenshot Post Error - " + objFacebookResult.Error);

            // On failure, the menu and input are restored so the screen is not left locked.
            MenuOptions.SetActive(true);
            Loading.SetActive(false);
            GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = true;
        }
    }

    private void FacebookShare()
    {
        string messageToSend = "I just scored " + CGameManager.Instance.Variables.LevelStatistics.Score + "! Achieving a distance of " + CGameManager.Instance.Variables.LevelStatistics.Distance + " with " + CGameManager.Instance.Variables.LevelStatistics.LightsCollected + " lights collected in " + CGameManager.Instance.Variables.LevelStatistics.Time + " seconds!";

        CJSONWebRequest cRequest = new CJSONWebRequest();
        // The synchronous request returns the user's score list as JSON; GetLeaderboardScore takes
        // its first entry, or 0 when the list is empty.
        string Info = cRequest.Get("https://graph.facebook.com/me/scores?access_token=" + FB.AccessToken, string.Empty);
        int oldScore = GetLeaderboardScore(Info);


        // Only a higher score is posted, so a worse run never lowers the stored one. For example,
        // an old score of 300 against a new 227 skips the post.
        if (oldScore < CGameManager.Instance.Variables.LevelStatistics.Score)
        {
            // The score is posted with a GET request that carries method=post in the query string.
            string Score = cRequest.Get("https://graph.facebook.com/me/scores?method=post&score=" + CGameManager.Instance.Variables.LevelStatistics.Score + "&access_token=" + FB.AccessToken, string.Empty);
            FbDebug.Log("FB SCORE API RESPONSE: " + Score);
        }

        // Disabling both the trigger and the EventSystem stops repeated taps while the feed dialog
        // is open.
        GetComponent<EventTrigger>().enabled = false;
        GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = false;

        // Opens the feed dialog with the message, a link and a picture; LogCallback runs when the
        // dialog finishes.
        FB.Feed(
            "",
            "http://www.telvevex.com?Game=LR",
            messageToSend,
            "",
            "",
            "http://www.telvevex.com/images/LightRun.png",
            "",
            "",
            "",
            "", null, LogCallback);

        // The menu is restored as soon as Feed returns, and LogCallback restores it again later.
        MenuOptions.SetActive(true);
        Loading.SetActive(false);
    }

    private void LogCallback(FBResult response)
    {
        // Sound plays if it is enabled or was never set.
        if (PlayerPrefs.GetInt("Sound") == 1 || !PlayerPrefs.HasKey("Sound"))
        {
            GameObject.Find("Audio").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Audio").GetComponent<BAudio>().Play);
        }

        Debug.Log(response.Text);

        MenuOptions.SetActive(true);
        Loading.SetActive(false);
        GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = true;
        // Destroying the object ends the share, so this button cannot share twice.
        Destroy(gameObject);
    }

    /// <summary>
    /// Returns the score of the first entry in the data array, or 0 when the array is empty.
    /// </summary>
    private int GetLeaderboardScore(string strJSON)
    {
        IDictionary objJSONData = (IDictionary)Facebook.MiniJSON.Json.Deserialize(strJSON);
        IList objJSONList = (IList)objJSONData["data"];
        int intScore = 0;

        foreach (IDictionary k in objJSONList)
        {
            // The loop breaks after one entry, so only the first score counts.
            intScore = Convert.ToInt32(k["score"]);
            break;
        }

        return intScore;
    }

    /// <summary>
    /// Reads the id field from the photo upload response.
    /// </summary>
    private string GetScreenshotIDFromFacebook(string strJSON)
    {
        IDictionary objJSONData = (IDictionary)Facebook.MiniJSON.Json.Deserialize(strJSON);
        return objJSONData["id"].ToString();
    }

    /// <summary>
    /// Reads the source field, which is the photo's image URL.
    /// </summary>
    private string GetScreenshotURLFromFacebook(string strJSON)
    {
        IDictionary objJSONData = (IDictionary)Facebook.MiniJSON.Json.Deserialize(strJSON);
        return objJSONData["source"].ToString();
    }

    private void FacebookScreenshotCallback(FBResult objFacebookResult)
    {
        if (String.IsNullOrEmpty(objFacebookResult.Error))
        {
            // Once the source is stored, the share continues the same way as the direct path.
            m_strScreenshotURL = GetScreenshotURLFromFacebook(objFacebookResult.Text);
            FacebookShare();
        }
        else
        {
            FbDebug.Log("FB: Facebook Screenshot Callback Error - " + objFacebookResult.Error);

            MenuOptions.SetActive(true);
            Loading.SetActive(false);
            GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = true;
        }
    }

    /// <summary>
    /// Asynchronous form of the score check: posts the current score through FB.API only when it
    /// beats the first stored score.
    /// </summary>
    private void FacebookGetLeaderboardScoreCallback(FBResult objFacebookResult)
    {
        if (String.IsNullOrEmpty(objFacebookResult.Error))
        {
            int intLeaderboardScore = GetLeaderboardScore(objFacebookResult.Text);

            if (intLeaderboardScore < CGameManager.Instance.Variables.LevelStatistics.Score)
            {
                Debug.Log("BEFORE me/scores POST");
                FB.API("me/scores?method=post&score=" + CGameManager.Instance.Variables.LevelStatistics.Score + "&access_token=" + FB.AccessToken, HttpMethod.GET, FacebookPostScoreCallback);
                Debug.Log("AFTER me/scores POST");
            }
        }
        else
        {
            FbDebug.Log("FB: Facebook Share Error (FacebookGetLeaderboardScoreCallback) - " + objFacebookResult.Error);
        }
    }

    /// <summary>
    /// Only logs the outcome of the score post.
    /// </summary>
    private void FacebookPostScoreCallback(FBResult objFacebookResult)
    {
        if (String.IsNullOrEmpty(objFacebookResult.Error))
        {
            FbDebug.Log("FB: Facebook Share Success - " + objFacebookResult.Text);
        }
        else
        {
            FbDebug.Log("FB: Facebook Share Error (FacebookPostScoreCallback) - " + objFacebookResult.Error);
        }
    }

    /// <summary>
    /// Only logs the outcome; it changes neither the UI nor the input.
    /// </summary>
    private void FacebookShareCallback(FBResult objFacebookResult)
    {
        if (String.IsNullOrEmpty(objFacebookResult.Error))
        {
            FbDebug.Log("FB: Facebook Share Success - " + objFacebookResult.Text);
        }
        else
        {
            FbDebug.Log("FB: Facebook Share Error (FacebookShareCallback) - " + objFacebookResult.Error);
        }
    }
}
