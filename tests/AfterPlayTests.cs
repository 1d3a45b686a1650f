/*
 * These tests exercise the game-over screen and the unlock counters through PlayerPrefs alone.
 * Table seeds ranked PlayerN Name, Score and Level keys, GameOver stores the finishing player
 * under the Temp keys and adds a GameOverCode aimed at a chosen URL, and Scores reads ranks 1 to
 * 10 back. The server tests run frames against the clock, so the real HTTP request from WWW can
 * reach a loopback listener, or fail on a closed port, before the menu load is checked.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static Program;

// Jobs 27 and 28: the game over high score table and the unlocks.
public class AfterPlayTests : SceneTest
{
    static void Table(params int[] scores)
    {
        for (int i = 0; i < scores.Length; i++)
        {
            PlayerPrefs.SetString("Player" + (i + 1) + "Name", "p" + (i + 1));
            PlayerPrefs.SetInt("Player" + (i + 1) + "Score", scores[i]);
            PlayerPrefs.SetInt("Player" + (i + 1) + "Level", i + 1);
        }
    }

    /// <summary>
    /// A rank that was never written reads as 0, because GetInt gives 0 for a missing key, which is
    /// why the expected arrays end in zeros.
    /// </summary>
    static int[] Scores() { return Enumerable.Range(1, 10).Select(i => PlayerPrefs.GetInt("Player" + i + "Score")).ToArray(); }

    static GameOverCode GameOver(string url, int score)
    {
        PlayerPrefs.SetString("PlayerName", "Ann Lee");
        PlayerPrefs.SetInt("TempScore", score);
        PlayerPrefs.SetInt("TempLevel", 4);
        GameOverCode over = Make("gameover").AddComponent<GameOverCode>();
        over.HighScoreUrl = url;
        return over;
    }

    // Runs frames in step with the clock until the menu is asked for; returns the game time at
    // which the server answered.
    static float RunToMenu(Task answered)
    {
        float answeredAt = -1;
        Stopwatch watch = Stopwatch.StartNew();
        while (Host.LevelAsked == null && watch.Elapsed.TotalSeconds < 20)
        {
            if (answeredAt < 0 && answered.IsCompleted) answeredAt = Time.time;
            Host.Frame(Step);
            System.Threading.Thread.Sleep(20);
        }
        return answeredAt;
    }

    [Fact]
    public void GameOverEntersTheScoreInOrderSendsItToTheServerAndLoadsTheMenu2SecondsLater()
    {
        Table(100, 50, 40);
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        // This is a one-shot HTTP server: it reads only the request line, answers 200 with an
        // empty body, and hands the line back for the query check.
        Task<string> request = Task.Run(async () =>
        {
            using TcpClient client = await server.AcceptTcpClientAsync();
            using NetworkStream stream = client.GetStream();
            string line = await new StreamReader(stream).ReadLineAsync();
            byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
            await stream.WriteAsync(answer);
            return line;
        });
        GameOver("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/AddScores.php", 70);
        float answeredAt = RunToMenu(request);
        server.Stop();
        // 70 lands between 100 and 50, so p2 and p3 move down to ranks 3 and 4.
        Assert.Equal(new[] { 100, 70, 50, 40, 0, 0, 0, 0, 0, 0 }, Scores());
        Assert.Equal("Ann Lee", PlayerPrefs.GetString("Player2Name"));
        Assert.Equal(4, PlayerPrefs.GetInt("Player2Level"));
        Assert.Equal("p2", PlayerPrefs.GetString("Player3Name"));
        Assert.Equal("GET /AddScores.php?Nombre=Ann+Lee&Score=70&Level=4 HTTP/1.1", request.Result);
        Assert.Equal(1, Host.LevelAsked);
        // The window of 1.95 to 2.5 seconds allows for the frame step around the two-second delay.
        Assert.InRange(Time.time - answeredAt, 1.95f, 2.5f);
    }

    [Fact]
    public void WithNoServerTheMenuStillLoadsAndALowScoreStaysOutOfAFullTable()
    {
        Table(100, 90, 80, 70, 60, 50, 40, 30, 20, 10);
        // Starting and then stopping a listener yields a free loopback port with nothing behind
        // it, so the request fails to connect.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        GameOver("http://127.0.0.1:" + port + "/AddScores.php", 10);
        RunToMenu(Task.CompletedTask);
        Assert.Equal(1, Host.LevelAsked);
        Assert.InRange(Time.time, 2, 2.5f);
        Assert.Equal(new[] { 100, 90, 80, 70, 60, 50, 40, 30, 20, 10 }, Scores());
    }

    [Fact]
    public void AScoreBetweenEntriesShiftsTheLowerOnesAndDropsTheTenth()
    {
        Table(100, 90, 80, 70, 60, 50, 40, 30, 20, 10);
        GameOver("http://127.0.0.1:1/AddScores.php", 55);
        Host.Frame(Step);
        Assert.Equal(new[] { 100, 90, 80, 70, 60, 55, 50, 40, 30, 20 }, Scores());
        // Rank 10 now holds p9's entry, and the old tenth score of 10 has dropped off the table.
        Assert.Equal("p9", PlayerPrefs.GetString("Player10Name"));
    }

    [Fact]
    public void UnlocksLoadCountPointsStoreProgressAndFlagACountAtItsThreshold()
    {
        PlayerPrefs.SetInt("Enemy3Unlock", 2);
        PlayerPrefs.SetInt("Enemy3Count", 1);
        PlayerPrefs.SetInt("Hero2Unlock", 5);
        PlayerPrefs.SetInt("Hero2Count", 4);
        UnlockManager unlocks = Make("unlocks").AddComponent<UnlockManager>();
        Host.Frame(Step);
        unlocks.AddUnlockPoints(3);
        unlocks.StorePlayerData();
        Assert.Equal(new[] { 2, 5, 1 }, new[] { "Enemy3Count", "Hero2Count", "Hero3Count" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(0, unlocks.scanon_count);
        unlocks.CheckForUnlocks();
        // Enemy3 and Hero2 reached their thresholds of 2 and 5 and are flagged, while Hero3 stays
        // at 0.
        Assert.Equal(new[] { 1, 1, 0 }, new[] { "Enemy3", "Hero2", "Hero3" }.Select(PlayerPrefs.GetInt));
        unlocks.AddUnlockPoints(3);
        Assert.Equal(1, unlocks.scanon_count);
    }
}
