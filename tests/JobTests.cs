/*
 * Drives the game headless under xUnit: each test gets a fresh prefs file and a report list,
 * starts a Player, and feeds it typed commands (tap, down, move, up, key, wait, put, hit). It then
 * checks what the loop reported, the buttons drawn in the last frame, the game's statics and the
 * saved prefs. A static constructor starts one loopback HTTP server and points http_proxy at it,
 * so every request sent through the proxy gets adText as its body. Set adText before calling
 * Start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's player on its own prefs file and gives it typed commands.
public class JobTests : IDisposable
{
    // The downloaded ad's text, served on 127.0.0.1 to every request made through http_proxy.
    static string adText = "";
    /// <summary>
    /// Every string handed to PlayerLoop.Report, in order, so tests can check the latest few with
    /// Last or TakeLast.
    /// </summary>
    readonly List<string> reports = new List<string>();
    /// <summary>
    /// GetTempFileName creates an empty file, so PlayerPrefs.Load reads no lines and each test
    /// starts with no saved progress.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    Player player;

    /// <summary>
    /// Runs once, before the first test; port 0 lets the OS pick a free port, and LocalEndpoint
    /// then gives the real address and port for the proxy URL.
    /// </summary>
    static JobTests()
    {
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://" + server.LocalEndpoint);
        Task.Run(() =>
        {
            // Clients are served one at a time, each disposed after its reply, for the rest of the
            // process.
            while (true)
                using (TcpClient client = server.AcceptTcpClient())
                {
                    StreamReader request = new StreamReader(client.GetStream());
                    // Reads and discards the request headers up to the blank line; adText is read
                    // only after this, so the value the current test set is served.
                    while (request.ReadLine() is string line && line != "") { }
                    byte[] body = Encoding.UTF8.GetBytes(adText);
                    // Content-Length counts UTF-8 bytes, not characters, and Connection: close
                    // tells the client the reply ends there.
                    client.GetStream().Write(Encoding.ASCII.GetBytes(
                        $"HTTP/1.1 200 OK\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n").Concat(body).ToArray());
                }
        });
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test.
    /// </summary>
    public JobTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        // Hooked before Start, so the first scene's load is captured too;
        // DownloadedAdHiddenOpensNothing expects "load 0 Menu" as the only report.
        PlayerLoop.Report = reports.Add;
        // The game's statics as a new run of the program has them.
        Menu.soundState = true;
        GameControl.currentLevel = 2;
    }

    /// <summary>
    /// Runs after each test, removing that test's prefs file.
    /// </summary>
    public void Dispose() => File.Delete(prefs);

    // A new run of the program on the same prefs file.
    void Start(bool secondMenu = false) => player = new Player(secondMenu, TextWriter.Null);

    /// <summary>
    /// Commands run in the given order, each through Player.Do.
    /// </summary>
    void Do(params string[] lines)
    {
        foreach (string line in lines)
            player.Do(line);
    }

    void StartLevel1()
    {
        Start();
        Do("tap 650 190", "tap 70 130"); // Start, level 1
    }

    /// <summary>
    /// Looks the object up by name in the current scene and returns its component of type T.
    /// </summary>
    static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // The last frame's buttons as "text background".
    static IEnumerable<string> Buttons => PlayerLoop.drawn.Where(d => d.kind == "button").Select(d => d.text + " " + d.background);

    [Fact]
    public void MenuRatesMutesStartsAndBackQuits()
    {
        Start();
        // Reports are appended in order, so the Rate link and the later loads can be checked
        // separately.
        Do("tap 650 254", "tap 650 318", "tap 650 190", "tap 70 130", "wait 0.1"); // Rate, Sound:Off, Start, level 1
        Assert.Contains("open market://details?id=com.valdelor.desertcarpark", reports);
        Assert.Equal(0, Get<AudioSource>("Car").volume);
        Assert.Equal(0, Get<AudioSource>("CrashSound").volume);
        // Three escapes step back Levels to Menu, then quit.
        Do("key escape", "key escape", "key escape");
        Assert.Equal(new[] { "load 1 Levels", "load 0 Menu", "quit" }, reports.TakeLast(3));
    }

    [Fact]
    public void SecondMenuOpensMoreGamesAndStartsTheGrid()
    {
        Start(secondMenu: true);
        Do("tap 100 320", "tap 100 150");
        Assert.Equal(new[] { "open market://developer?id=Example+Studio", "load 1 Level" }, reports.TakeLast(2));
    }

    [Fact]
    public void LevelSelectOpensLevel1OnFirstRunAndPagesTo41()
    {
        Start();
        Do("tap 650 190", "wait 0.1");
        Assert.Single(Buttons, "1 textureOpen");
        // The first page holds 40 buttons: level 1 open and 39 locked with no text.
        Assert.Equal(39, Buttons.Count(b => b == " textureLocked"));
        // Set while the game runs, so the next page draw picks up one star for level 41.
        PlayerPrefs.SetInt("41d", 1);
        Do("tap 695 55", "wait 0.1");
        Assert.Contains("41 texture1Star", Buttons);
        Do("tap 695 55", "wait 0.1", "tap 70 130");
        Assert.Equal(1, GameControl.currentLevel);
        Assert.Equal("load 2 Level1", reports.Last());
    }

    [Fact]
    public void LevelChosenOnTheGridPlaysAndSavesAsThatLevel()
    {
        Start(secondMenu: true);
        PlayerPrefs.SetInt("5d", 4);
        // The Nd keys hold level N's stars, with 4 meaning unlocked but unplayed: grid button 5
        // loads Level5, parking earns 3 in 5d, and 6d becomes 4.
        Do("tap 100 150", "wait 0.1", "tap 688 240", "put Car 0 0 12", "wait 5");
        Assert.Equal("load 6 Level5", reports.Last());
        Assert.Equal(3, PlayerPrefs.GetInt("5d"));
        Assert.Equal(4, PlayerPrefs.GetInt("6d"));
    }

    [Fact]
    public void PedalsGearWheelDriveAndBarrierCrashFails()
    {
        StartLevel1();
        Do("down 0 755 400", "wait 0.1");
        // With the gas held, rWC1 gets torque 40; reverse gear turns it to -40 on fWC1.
        Assert.Equal(40, Get<WheelCollider>("rWC1").motorTorque);
        Do("up 0", "tap 757 210", "down 0 755 400", "wait 0.1"); // reverse gear
        Assert.Equal(-40, Get<WheelCollider>("fWC1").motorTorque);
        Do("down 1 660 440", "wait 0.1"); // brake while the gas is still held
        // Braking lights ArkaLamba1 at 8 without cutting the held gas.
        Assert.Equal(8, Get<Light>("ArkaLamba1").intensity);
        Assert.Equal(-40, Get<WheelCollider>("fWC1").motorTorque);
        Do("up 0", "up 1", "down 2 85 330", "move 2 150 395", "wait 0.1"); // a quarter turn right
        Assert.Equal(7.5, Get<CarControl>("Car").steer, 2);
        Do("up 2", "wait 0.1");
        Assert.Equal(0, Get<CarControl>("Car").steer);
        Do("hit Car Barriar", "wait 0.1");
        Assert.True(GameControl.EndGameState && !GameControl.IsComplete);
        Assert.True(Get<AudioSource>("CrashSound").isPlaying);
    }

    [Fact]
    public void ParkedAfterThreeSecondsCompletesSavesAndNextLoadsLevel2()
    {
        StartLevel1();
        // After 3.5 s parked the level is not yet complete; by 4.5 s it is.
        Do("put Car 0 0 12", "wait 3.5");
        Assert.False(GameControl.IsComplete);
        Do("wait 1");
        Assert.Contains(" textureStar3", Buttons);
        Assert.Equal(3, PlayerPrefs.GetInt("1d"));
        Assert.Equal(4, PlayerPrefs.GetInt("2d"));
        Do("tap 529 280"); // Next
        Assert.Equal(2, GameControl.currentLevel);
        Assert.Equal("load 3 Level2", reports.Last());
    }

    [Fact]
    public void TimeOutFailsAndOnlyRestartLoads()
    {
        StartLevel1();
        // The 51.5 s wait passes the 50 s limit, so parking afterwards still fails.
        Do("wait 51.5", "put Car 0 0 12", "wait 1"); // parked after the time ran out
        Assert.Contains("try again ", Buttons);
        Assert.Equal(0, PlayerPrefs.GetInt("2d"));
        // Next does nothing after a failure: the two loads are the start of Level1 and the
        // Restart.
        Do("tap 529 280", "tap 446 280"); // Next, Restart
        Assert.Equal(new[] { "load 2 Level1", "load 2 Level1" }, reports.TakeLast(2));
    }

    [Theory]
    [InlineData(18.5, 3)] // 32 s left of 50
    [InlineData(19.5, 2)]
    [InlineData(34.5, 2)] // 16 s left
    [InlineData(35.5, 1)]
    public void StarsChangeAtThirdsOfTheTimeLimit(double seconds, int stars)
    {
        // The waits straddle the two-thirds and one-third marks of the 50 s limit.
        StartLevel1();
        // Invariant formatting keeps the decimal point a dot under cultures that write a comma.
        Do(FormattableString.Invariant($"wait {seconds}"), "put Car 0 0 12", "wait 0.1");
        Assert.Equal(stars, PlayerPrefs.GetInt("1d"));
    }

    [Fact]
    public void WorseResultAndUnlockKeepEarnedStars()
    {
        Start();
        // Set after Start; a later two-star run must keep level 1's 3 stars and leave level 2's 2
        // stars, not reset them to 4.
        PlayerPrefs.SetInt("1d", 3);
        PlayerPrefs.SetInt("2d", 2);
        Do("tap 650 190", "tap 70 130", "wait 19.5", "put Car 0 0 12", "wait 0.1"); // two stars
        Assert.Contains(" textureStar2", Buttons);
        Assert.Equal(3, PlayerPrefs.GetInt("1d"));
        Assert.Equal(2, PlayerPrefs.GetInt("2d"));
    }

    [Theory]
    [InlineData("0.79", true)]
    [InlineData("0.81", false)]
    public void ParkSpotReachesPoint8(string offset, bool complete)
    {
        StartLevel1();
        // The offsets sit either side of 0.8, so 0.79 completes and 0.81 does not.
        Do($"put Car {offset} 0 12", "wait 5");
        Assert.Equal(complete, GameControl.IsComplete);
    }

    [Fact]
    public void CameraFollowsAndFlipsAndObstacleTurns()
    {
        StartLevel1();
        Do("put Car 10 0 0", "wait 1");
        Transform camera = GameObject.Find("Camera").transform;
        Assert.Equal(10, camera.position.x, 1);
        Assert.True(camera.position.z < -6); // behind the car
        // After one second the Barriar object has turned to 67.5 degrees about x.
        Assert.Equal(67.5, GameObject.Find("Barriar").transform.eulerAngles.x, 1);
        // Tapping the corner button moves the camera in front of the car.
        Do("tap 45 45", "wait 0.1");
        Assert.True(camera.position.z > 6); // in front, looking back
    }

    [Fact]
    public void AdButtonsAndDownloadedAdOpenTheirLinks()
    {
        adText = "com.example.game";
        Start();
        // Skip(1) drops the menu's first load; the second tap on the same spot opens the
        // downloaded ad's link.
        Do("wait 0.1", "tap 40 420", "tap 140 420", "tap 300 200", "tap 300 200");
        Assert.Equal(new[] { "open market://details?id=com.example.otherapp", "open http://promo.example/ad1.html",
            "open market://details?id=com.example.game" }, reports.Skip(1));
    }

    [Theory]
    [InlineData("com.example.game", "tap 50 60")] // closed
    [InlineData("", "wait 0.1")] // no text
    public void DownloadedAdHiddenOpensNothing(string text, string before)
    {
        adText = text;
        Start();
        // A closed or empty downloaded ad leaves the tap with nothing to open.
        Do("wait 0.1", before, "tap 300 200");
        Assert.Equal(new[] { "load 0 Menu" }, reports);
    }

    [Fact]
    public void ProgressIsReadBackByTheNextRun()
    {
        StartLevel1();
        Do("put Car 0 0 12", "wait 5");
        // A second run on the same prefs file shows level 1 with three stars and level 2 open.
        Start();
        Do("tap 650 190", "wait 0.1");
        Assert.Contains("1 texture3Star", Buttons);
        Assert.Contains("2 textureOpen", Buttons);
    }
}
