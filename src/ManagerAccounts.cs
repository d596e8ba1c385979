using UnityEngine;

/// <summary>
/// The tournament account. The state lives in PlayerPrefs: LoggedIn 0 means logged in, and
/// LogUser and LogPass hold the account while it is.
/// </summary>
public class ManagerAccounts : MonoBehaviour
{
	public string username;
	public string password;
	/// <summary>
	/// Set when the login panel is opened from the menu.
	/// </summary>
	public bool pressedLog;

	public static bool IsLoggedIn()
	{
		// A missing key counts as logged out.
		return PlayerPrefs.GetInt("LoggedIn", 1) == 0;
	}

	public static void SetLoggedOut()
	{
		PlayerPrefs.SetInt("LoggedIn", 1);
		PlayerPrefs.DeleteKey("LogUser");
		PlayerPrefs.DeleteKey("LogPass");
	}

	/// <summary>
	/// The login panel's button. The account server refuses an empty user name or password, and
	/// the account then stays logged out.
	/// </summary>
	public void Login()
	{
		if (AccountServer.SignIn(username, password))
		{
			PlayerPrefs.SetInt("LoggedIn", 0);
			PlayerPrefs.SetString("LogUser", username);
			PlayerPrefs.SetString("LogPass", password);
			PlayerPrefs.Save();
			print("Logged in as " + username);
		}
		else
		{
			print("Login refused");
		}
	}
}
