// A plain stand-in for the tournament account server (a sign-in service): it accepts any
// non-empty user name and password.
public static class AccountServer
{
	public static bool SignIn(string username, string password)
	{
		return !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password);
	}
}
