/*
 * Passes Initialize and LogIn on to FB and turns FB's two callbacks into the static events. A
 * handler must be attached by the time a callback runs, or that result is dropped. Log-in asks for
 * publish_actions.
 */
using System;

// The game's way to the Facebook SDK: initialisation and log-in, each told by an event
public static class CFacebook
{
	public enum LogInState { Successful, Canceled, Error }

	public class CLogInEventArguments : EventArgs
	{
		public LogInState LogInState;
	}

	public static event EventHandler InitializationCompleteEventHandler;
	public static event EventHandler LogInStateEventHandler;

	public static bool IsInitialized { get { return FB.IsInitialized; } }
	public static bool IsLoggedIn { get { return FB.IsLoggedIn; } }

	public static void Initialize()
	{
		FB.Init(Facebook_InitComplete);
	}

	public static void LogIn()
	{
		FB.Login("publish_actions", Facebook_LogIn);
	}

	private static void Facebook_InitComplete()
	{
		if (InitializationCompleteEventHandler != null)
			InitializationCompleteEventHandler(null, EventArgs.Empty);
	}

	private static void Facebook_LogIn(FBResult objFacebookResult)
	{
		// Canceled unless FB reports a log-in, which wins, or else a non-empty error: not logged
		// in with a null error gives Canceled.
		CLogInEventArguments clsLogInEventArguments = new CLogInEventArguments { LogInState = LogInState.Canceled };

		if (FB.IsLoggedIn)
			clsLogInEventArguments.LogInState = LogInState.Successful;
		else if (!string.IsNullOrEmpty(objFacebookResult.Error))
			clsLogInEventArguments.LogInState = LogInState.Error;

		if (LogInStateEventHandler != null)
			LogInStateEventHandler(null, clsLogInEventArguments);
	}
}
