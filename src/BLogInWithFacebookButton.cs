/*
 * Runs a Facebook login button that removes itself once a session exists. Start subscribes to
 * initialization and initializes if needed; if the user is already logged in when initialization
 * completes, the object is destroyed. A press blocks input through the EventSystem and starts a
 * login. The login handler restores input and destroys the object only on success, so the button
 * stays for a retry after cancel or error.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BLogInWithFacebookButton : MonoBehaviour
{
    public BLogInWithFacebookButton()
    {
    }

    public void Start()
    {
        CFacebook.InitializationCompleteEventHandler += Facebook_Initialized;

        if (!CFacebook.IsInitialized)
        {
            CFacebook.Initialize();
        }
    }

    public void LogInToFacebook()
    {
        if (!CFacebook.IsLoggedIn)
        {
            CFacebook.LogInStateEventHandler += Facebook_LogInState;
            GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = false;
            CFacebook.LogIn();
        }
        else
        {
            // Already logged in, so the button has nothing left to do.
            Destroy(gameObject);
        }    
    }

    // FACEBOOK ///////////////////////////////////////////////////////////////
    private void Facebook_Initialized(object objSender, System.EventArgs clsEventArguments)
    {
        CFacebook.InitializationCompleteEventHandler -= Facebook_Initialized;

        if (CFacebook.IsLoggedIn)
        {
            Destroy(gameObject);
        }
    }

    private void Facebook_LogInState(object objSender, System.EventArgs clsEventArguments)
    {
        CFacebook.LogInStateEventHandler -= Facebook_LogInState;

        CFacebook.CLogInEventArguments clsLogInEventArguments = (CFacebook.CLogInEventArguments)clsEventArguments;
        GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = true;

        switch (clsLogInEventArguments.LogInState)
        {
            case CFacebook.LogInState.Successful:
                {
                    Destroy(gameObject);
                    break;
                }
            case CFacebook.LogInState.Canceled:
                break;
            case CFacebook.LogInState.Error:
                break;
        }
    }
}
