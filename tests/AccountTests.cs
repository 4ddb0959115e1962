/*
 * Drives the account, saved-session and purchase flows end to end against a separate
 * account-server process, through Host commands and the shared singletons. AccountServer is a
 * class fixture, so one server process and one accounts file serve every test in AccountTests. Its
 * constructor points Play.AccountServer at that process before any test starts the scene, and
 * Dispose points it back at a fixed loopback address before killing the process. Register and
 * Login fill in the windows, then Answer pumps frames until the loading circle hides, so asserts
 * run only after the server's reply has been handled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

/// <summary>The account server stand-in on a free local port, with its own accounts file.</summary>
public sealed class AccountServer : IDisposable
{
    readonly Process process;

    public AccountServer()
    {
        // Port 0 makes the OS pick a free port. The listener is stopped at once so the server
        // process can bind that port itself.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The server executable is looked for beside the test assembly, so that directory becomes
        // the child's working directory.
        var dir = Path.GetDirectoryName(typeof(Host).Assembly.Location);
        // A new accounts file for each fixture instance means no account from an earlier run
        // exists; the "N" format is 32 hex digits with no dashes.
        var accounts = Path.Combine(Play.Temp, "accounts-" + Guid.NewGuid().ToString("N") + ".json");
        // Arguments are the port, then the accounts path. Standard output must be redirected for
        // the blocking read below.
        process = Process.Start(new ProcessStartInfo("mono", "AccountServer.exe " + port + " " + accounts)
        {
            WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true,
        });
        // Blocks until the server prints its first line, which is taken as the sign that it is
        // listening; the line's text is ignored.
        process.StandardOutput.ReadLine();
        // Every later request in the scene goes to this base address, including the trailing
        // slash.
        Play.AccountServer = "http://127.0.0.1:" + port + "/";
    }

    public void Dispose()
    {
        // The address is reset before the kill, so a scene started afterwards does not reach this
        // fixture's server.
        Play.AccountServer = "http://127.0.0.1:9/";
        // Kill on a process that has already exited throws, hence the check.
        if (!process.HasExited) process.Kill();
    }
}

/// <summary>
/// Tests in one xunit collection never run in parallel, so these tests and the other "scene"
/// classes take turns on the shared singletons.
/// </summary>
[Collection("scene")]
public class AccountTests : IClassFixture<AccountServer>
{
    /// <summary>
    /// The asserts read 1 as enabled and 0 as disabled.
    /// </summary>
    [DllImport("WinAppMenuJaldevel")] static extern int IsMenuItemEnabled(string menu, string item);


    /// <summary>Runs the frames until the account server's answer has been handled.</summary>
    static void Answer(Host host, Func<bool> done)
    {
        // At most 300 frames with a 5 ms sleep each, giving the reply at least about 1.5 s of wall
        // time; the loop ends early once done returns true. Reaching the limit is not an error,
        // because the caller's asserts decide.
        for (int i = 0; i < 300 && !done(); i++) { host.Frame(); System.Threading.Thread.Sleep(5); }
        // Two extra frames let the handling of the reply finish, such as closing the window,
        // before the caller asserts.
        host.Frames(2);
    }

    static void Register(Host host, string email, string password)
    {
        host.Execute("menu Account Register");
        host.Execute("type RegisterWindow/Name Ann");
        host.Execute("type RegisterWindow/Email " + email);
        host.Execute("type RegisterWindow/Password " + password);
        host.Execute("click RegisterButton");
        Answer(host, () => !RegisterManager.inst.LoginCircle.activeSelf);
    }

    static void Login(Host host, string email, string password)
    {
        host.Execute("menu Account Login");
        host.Execute("type LoginWindow/Email " + email);
        host.Execute("type LoginWindow/Password " + password);
        host.Execute("key Return");
        Answer(host, () => !LoginManager.inst.LoginCircle.activeSelf);
    }

    /// <summary>
    /// Eight hex characters of a new GUID give each test an address that is not yet in the shared
    /// accounts file.
    /// </summary>
    static string Email() { return "u" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com"; }

    [Fact]
    public void RegisterThenLogInWithWrongAndRightPasswordAndLogOut()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        var email = Email();
        Register(host, email, "secret");
        Assert.False(Host.Find("RegisterWindow").activeSelf);

        // A second registration with the same email must fail and show the failure text; Escape
        // then closes the window.
        Register(host, email, "other");
        Assert.True(Host.Find("FailedRegisterText").activeSelf);
        host.Execute("key Escape");

        // Pressing Login with empty fields must not start a request, so the loading circle stays
        // hidden.
        host.Execute("click MainView/LoginButton");
        host.Execute("click LoginWindow/LoginButton");
        Assert.False(LoginManager.inst.LoginCircle.activeSelf);

        Login(host, email, "wrong");
        Assert.Equal("Wrong email or password.", LoginManager.inst.FailedLoginText.text);
        Assert.False(Singleton<DPBaseUser>.Instance.IsLoggedIn);

        Login(host, email, "secret");
        Assert.False(Host.Find("LoginWindow").activeSelf);
        Assert.True(Singleton<DPBaseUser>.Instance.IsLoggedIn);
        Assert.Equal(1, IsMenuItemEnabled("Account", "Logout"));
        Assert.Equal(0, IsMenuItemEnabled("Account", "Login"));
        Assert.Equal(email, Singleton<DPBaseUser>.Instance.Email);
        // The email is kept in memory only and is never written to the PlayerPrefs file.
        Assert.DoesNotContain(email, File.ReadAllText(PlayerPrefs.FilePath));
        Assert.True(Singleton<DPBaseUser>.Instance.SessionID.Length > 8);

        // Logout runs twice, once through the menu and once directly, yet exactly one
        // user_logged_out event may be printed.
        var output = Play.Printed(() =>
        {
            host.Execute("menu Account Logout");
            DPAuthenticationManager.inst.Logout();
        });
        Assert.False(Singleton<DPBaseUser>.Instance.IsLoggedIn);
        Assert.Equal(0, IsMenuItemEnabled("Account", "Logout"));
        Assert.Equal(1, IsMenuItemEnabled("Account", "Login"));
        Assert.True(Managers.SVM.loginButton.activeSelf);
        Assert.Single(output, l => l.StartsWith("analytics: user_logged_out"));
    }

    [Fact]
    public void TheSavedSessionLogsInAtTheNextStartAndAStaleOneDoesNot()
    {
        var prefs = Play.OnboardedPrefs();
        var host = Play.Start(prefs);
        var email = Email();
        Register(host, email, "secret");
        Login(host, email, "secret");
        // Quit keeps the prefs file, and the next Start reuses it, including the session written
        // at login.
        host.Quit();

        host = Play.Start(prefs);
        // The saved session is checked with the server during start-up, so frames are pumped until
        // the user is logged in.
        Answer(host, () => Singleton<DPBaseUser>.Instance.IsLoggedIn);
        Assert.True(Singleton<DPBaseUser>.Instance.IsLoggedIn);

        Singleton<DPBaseUser>.Instance.SessionID = "stale";
        host.Quit();
        host = Play.Start(prefs);
        // done never returns true, so Answer runs all 300 frames. This leaves time for the server
        // to reject the unknown session before the assert.
        Answer(host, () => false);
        Assert.False(Singleton<DPBaseUser>.Instance.IsLoggedIn);
    }

    [Fact]
    public void PurchaseWindowShowsServerPricesSlidesReviewersAndCloses()
    {
        var host = Play.Start(Play.OnboardedPrefs());
        host.Click(Host.Find("GoPremiumButton"));
        // Prices come from the server, so frames run until the lifetime label is no longer empty.
        Answer(host, () => Singleton<DPPurchaseManager>.Instance.lifetimePriceText.text != "");
        Assert.True(Host.Find("IAPWindow").activeSelf);
        Assert.Equal("$99.99", Singleton<DPPurchaseManager>.Instance.lifetimePriceText.text);
        Assert.Equal("$4.99", Singleton<DPPurchaseManager>.Instance.monthlyPriceText.text);

        var reviewers = Singleton<DPPurchaseManager>.Instance.reviewersScrollSnap;
        // 4.1 s is just past one 4-second turn, giving page 1; a further 4 s gives page 2.
        host.Wait(4.1f);
        Assert.Equal(1, reviewers.CurrentPage());
        host.Wait(4f);
        Assert.Equal(2, reviewers.CurrentPage());

        var output = Play.Printed(() =>
        {
            foreach (var b in new[] { "LifetimeButton", "MonthlyButton", "AnnualButton" }) host.Click(Host.Find(b));
        });
        // Each of the three buttons prints one analytics line and one "open url:" line, so each
        // count is 3.
        Assert.Equal(3, output.Count(l => l.StartsWith("analytics: online_payment_clicked")));
        Assert.Equal(3, output.Count(l => l.StartsWith("open url: ")));

        host.Click(Host.Find("MaybeLaterButton"));
        Assert.False(Host.Find("IAPWindow").activeSelf);
        // Opened again, the reviewers still turn one page in 4 s, and from the last back to the first.
        host.Click(Host.Find("GoPremiumButton"));
        host.Wait(4.1f);
        Assert.Equal(0, reviewers.CurrentPage());
        host.Execute("key Escape");
        Assert.False(Host.Find("IAPWindow").activeSelf);
    }
}
