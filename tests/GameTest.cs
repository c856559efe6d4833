using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does: a fresh scene, its first frame, empty
/// PlayerPrefs (but for the install count, which only InstallCountTests makes).
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
        Start();
    }

    protected static void Start()
    {
        Engine.Reset();
        Example.BuildScene();
        Engine.Frame();
    }

    protected static AdsManager Ads
    {
        get { return AdsManager.Instance; }
    }

    protected static int Coins
    {
        get { return PlayerPrefs.GetInt(GameEnums.Coins); }
    }

    protected string Log
    {
        get { return output.ToString(); }
    }

    protected int Count(string text)
    {
        return Log.Split('\n').Count(line => line.Contains(text));
    }

    protected void ClearLog()
    {
        output.GetStringBuilder().Clear();
    }

    protected static void Send(params string[] lines)
    {
        foreach (string line in lines)
        {
            Example.Deliver(line);
        }
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("INSTALLED_PACKAGES", null);
    }
}
