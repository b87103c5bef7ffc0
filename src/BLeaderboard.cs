/*
 * Shows the app's Facebook score list as two columns of text. A coroutine waits one second,
 * subscribes to the initialization and login events, and then initializes, logs in, or loads
 * straight away, depending on which step is still missing. Each handler moves on to the next step.
 * Loading fetches the scores with a synchronous request and parses each entry's name and score
 * into a list. OnGUI draws up to ten of those entries every frame while a user is logged in.
 */
using UnityEngine;
using System;
using System.Collections;
using Facebook.MiniJSON;
using System.Collections.Generic;
using UnityEngine.UI;

public class BLeaderboard : MonoBehaviour 
{
    public Font LeaderboardFont;
    public Color LeaderboardBackground;

    private float m_sngOriginalScreenWidth = 1536.0f;
    private float m_sngOriginalScreenHeight = 2048.0f;

    /// <summary>
    /// Filled by BuildLeaderboard and read by OnGUI. Entries are only ever appended, so a second
    /// load adds to the earlier ones.
    /// </summary>
    private List<CScore> m_objScores = new List<CScore>();

    void Start()
    {
        StartCoroutine(FacebookStart());
    }

    private IEnumerator FacebookStart()
    {
        yield return new WaitForSeconds(1);

        // Both handlers are attached before any call that may raise their events.
        CFacebook.InitializationCompleteEventHandler += Facebook_Initialized;
        CFacebook.LogInStateEventHandler += Facebook_LogInState;

        if (!CFacebook.IsInitialized)
        {
            CFacebook.Initialize();
        }
        else if(!CFacebook.IsLoggedIn)
        {
            CFacebook.LogIn();
        }
        else
        {
            FacebookGameLeaderboard();
        }
    }

    private void Facebook_Initialized(object objSender, System.EventArgs clsEventArguments)
    {
        // Detached at once so that a later initialization does not load the board again.
        CFacebook.InitializationCompleteEventHandler -= Facebook_Initialized;

        if (!CFacebook.IsLoggedIn)
        {
            CFacebook.LogIn();
        }
        else
        {
            FacebookGameLeaderboard();
        }
    }

    private void Facebook_LogInState(object objSender, System.EventArgs clsEventArguments)
    {
        CFacebook.LogInStateEventHandler -= Facebook_LogInState;

        // The arguments must be the login argument type; any other type makes this cast throw.
        CFacebook.CLogInEventArguments clsLogInEventArguments = (CFacebook.CLogInEventArguments)clsEventArguments;

        switch (clsLogInEventArguments.LogInState)
        {
            // Only a successful login loads the board; cancel or error leave it empty.
            case CFacebook.LogInState.Successful:
                FacebookGameLeaderboard();
                break;
            case CFacebook.LogInState.Canceled:
                break;
            case CFacebook.LogInState.Error:
                break;
        }
    }

    private void FacebookGameLeaderboard()
    {
        Debug.Log("LEADERBOARD");
        //Get Request using CJSONWebRequest class
        CJSONWebRequest cRequest = new CJSONWebRequest();
        // Asks for scores across the whole app by its id, not only the current user's.
        string Info = cRequest.Get("https://graph.facebook.com/" + FB.AppId + "/scores?access_token=" + FB.AccessToken, string.Empty);
        BuildLeaderboard(Info);

        FbDebug.Log("FB API RESPONSE: " + Info);
    }

    private void FacebookLeaderboardCallback(FBResult objFacebookResult)
    {
        if (string.IsNullOrEmpty(objFacebookResult.Error))
        {
            //Build the leaderboard entries.
            BuildLeaderboard(objFacebookResult.Text);
        }
        else
        {
            FbDebug.Log("FB: Facebook Share Error - " + objFacebookResult.Error);
        }
    }

    private void BuildLeaderboard(string strJSON)
    {
        // Expects an object whose data array holds entries with a score and a user name, for
        // example {score: 227, user: {name: ...}}.
        IDictionary objJSONData = (IDictionary)Facebook.MiniJSON.Json.Deserialize(strJSON);

        IList objJSONList = (IList)objJSONData["data"];

        foreach (IDictionary k in objJSONList)
        {
            IDictionary clsUser = (IDictionary)k["user"];
            // Convert.ToInt32 accepts the parser's numeric type, which is a long for whole
            // numbers.
            CScore clsScore = new CScore { Score = Convert.ToInt32(k["score"]), Player = clsUser["name"].ToString() };
            m_objScores.Add(clsScore);
        }
    }

    void OnGUI()
    {
        if (CFacebook.IsLoggedIn)
        {
            // Rounds the aspect to two places, so 1536 by 2048 gives exactly 0.75 and small float
            // noise does not break the equality tests below.
            float sngCurrentAspect = Mathf.Round(Camera.main.aspect * 100f) / 100f;


            string strPlayerText = string.Empty;
            string strScoreText = string.Empty;

            // Font size and left padding scale with the screen. For example, a height of 2048
            // gives size 97, and a width of 1536 gives padding 384.
            GUIStyle objBackgroundStyle = new GUIStyle
            {
                alignment = TextAnchor.MiddleLeft,
                font = LeaderboardFont,
                fontSize = Screen.height / 21,
                padding = new RectOffset(Screen.width / 4, 0, 0, 0),
                clipping = TextClipping.Clip
            };
            
            objBackgroundStyle.normal.textColor = Color.white;


            // Always builds ten lines; missing rows become a tab and a newline, so both columns
            // keep the same height and stay centred together.
            for (int i = 0; i < 10; i++)
            {
                if (i < m_objScores.Count)
                {
                    CScore clsScore = m_objScores[i];

                    strPlayerText += clsScore.Player + "\n";
                    strScoreText += clsScore.Score + "\n";
                }
                else
                {
                    strPlayerText += "\t\n";
                    strScoreText += "\t\n";
                }
            }

            strPlayerText = strPlayerText.TrimEnd('\n');
            strScoreText = strScoreText.TrimEnd('\n');

            
            // On any aspect other than 3:4, the name column's left padding grows to a third of the
            // width.
            if (sngCurrentAspect != 0.75f)
            {
                objBackgroundStyle.padding = new RectOffset((int)(Screen.width / 3.0f), 0, 0, 0);
            }

            // Names are drawn left-aligned in the left two-thirds, and scores right-aligned over
            // the full width, so the two columns share rows.
            GUI.Label(new Rect(0, 0, (int)(Screen.width / 1.5f), Screen.height), strPlayerText, objBackgroundStyle);

            objBackgroundStyle.alignment = TextAnchor.MiddleRight;
            // Scores are padded a fifth of the width from the right, or a third when the aspect is
            // not 3:4.
            objBackgroundStyle.padding = new RectOffset(0, Screen.width / 5, 0, 0);

            if (sngCurrentAspect != 0.75f)
            {
                objBackgroundStyle.padding = new RectOffset(0, (int)(Screen.width / 3.0f), 0, 0);
            }
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), strScoreText, objBackgroundStyle);
        }
    }

    /// <summary>
    /// Builds a solid texture by filling every pixel with one colour; for example, 2 by 2 fills
    /// four pixels.
    /// </summary>
    private Texture2D MakeTexture(int intWidth, int intHeight, Color objColour)
    {
        Color[] pix = new Color[intWidth * intHeight];

        Texture2D result = new Texture2D(intWidth, intHeight);
        for (int i = 0; i < pix.Length; ++i)
        {
            pix[i] = objColour;
        }
        result.SetPixels(pix);
        result.Apply();

        return result;
    }
}
