/*
 * Checks that the game retries its install count on each start until one request reaches the stats
 * server, then stops trying. HttpClient.DefaultProxy routes the game's HTTP requests to a chosen
 * loopback port.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class InstallCountTests : GameTest
{
    [Fact]
    public void InstallIsCountedUntilTheServerAnswersOnce()
    {
        // Starting and stopping a listener on port 0 gives a free loopback port with nothing
        // listening on it, so the first request fails.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        closed.Stop();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
        // Cleared prefs make this start look like a fresh install.
        PlayerPrefs.DeleteAll();
        Start();
        Engine.Frame();
        Assert.Contains("Download count couldn't be increased", Log);
        Assert.False(PlayerPrefs.HasKey("CountIncreasedOnInstall"));

        TcpListener server = StatsServer.Start(0);
        try
        {
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
            Start();
            Engine.Frame();
            Assert.Contains("Install 1 of com.example.game", Log);
            Assert.True(PlayerPrefs.HasKey("CountIncreasedOnInstall"));

            // With the key saved, this third start must log no count attempt at all.
            ClearLog();
            Start();
            Engine.Frame();
            Assert.DoesNotContain("Download count", Log);
        }
        finally
        {
            server.Stop();
        }
    }
}
