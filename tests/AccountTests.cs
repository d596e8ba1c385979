/*
 * Checks that logging in stores the account in PlayerPrefs, that logging out removes it, and that
 * an empty field is refused. The assembly attribute runs tests one at a time, because the engine
 * and PlayerPrefs hold static state that every test shares.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AccountTests
{
	ManagerAccounts NewAccounts()
	{
		// A new random temporary folder on each call keeps each test's saved data apart from the
		// others.
		EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "crash-tests-" + Path.GetRandomFileName());
		EngineHost.LoadScene("Accounts");
		ManagerAccounts accounts = new GameObject("Accounts").AddComponent<ManagerAccounts>();
		// One frame is stepped before the test uses the new component.
		EngineHost.Step();
		return accounts;
	}

	[Fact]
	public void LoginStoresTheAccountAndSetLoggedOutClearsIt()
	{
		ManagerAccounts accounts = NewAccounts();
		Assert.False(ManagerAccounts.IsLoggedIn());
		accounts.username = "driver";
		accounts.password = "secret";
		accounts.Login();
		Assert.True(ManagerAccounts.IsLoggedIn());
		Assert.Equal("driver", PlayerPrefs.GetString("LogUser"));

		ManagerAccounts.SetLoggedOut();
		Assert.False(ManagerAccounts.IsLoggedIn());
		Assert.False(PlayerPrefs.HasKey("LogUser"));
		Assert.False(PlayerPrefs.HasKey("LogPass"));
	}

	[Fact]
	public void LoginWithAnEmptyFieldIsRefused()
	{
		ManagerAccounts accounts = NewAccounts();
		accounts.username = "driver";
		accounts.password = "";
		accounts.Login();
		Assert.False(ManagerAccounts.IsLoggedIn());
		Assert.False(PlayerPrefs.HasKey("LogUser"));
	}
}
