// The start: does Unity's part and no more. It builds the game's one scene, runs the first frames,
// then delivers each line of standard input, "<Object> <Method> [arguments]", as Unity delivers
// a button tap or a native plugin's message; "wait <seconds>" runs that much game time. PlayerPrefs
// are loaded from the file named as the first argument (PlayerPrefs.txt by default) and saved
// there at the end of input or when the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
    public static void Main(string[] args)
    {
        string prefsFile = args.Length > 0 ? args[0] : "PlayerPrefs.txt";
        PlayerPrefs.Load(prefsFile);
        BuildScene();
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Deliver(line);
            }
            catch (Exception e)
            {
                // As in Unity, an exception is logged and the game goes on.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
        PlayerPrefs.Save(prefsFile);
    }

    public static void Deliver(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        Console.WriteLine("> " + line);
        if (words[0] == "wait")
        {
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        GameObject target = Engine.Find(words[0]);
        if (target == null || words.Length < 2 || !Engine.Deliver(target, words[1], words.Skip(2).ToArray<object>()))
        {
            Console.WriteLine("No receiver for: " + line);
        }
    }

    /// <summary>
    /// The game's objects, each singleton on an object named as the code and the native plugin
    /// address it, with the inspector's fields filled (blank textures for art).
    /// </summary>
    public static void BuildScene()
    {
        Add<AdsManager>("AdsManager");
        Add<Purchaser>("Purchaser");
        Add<CaltaVoLibHandler>("CaltaVoLibHandler");
        Add<FacebookHandler>("FacebookHandler");
        Add<UnityVideoHandler>("UnityVideoHandler");
        Add<VungleAdsHandler>("VungleAdsHandler");
        Add<IronSourceHandler>("IronSourceHandler");
        Add<PlayGameServicesHandler>("PlayGameServicesHandler");
        Add<GPlusButtonHandler>("GPlusButtonHandler");
        GameObject moreGameButton = new GameObject("MoreGameButton");
        moreGameButton.SetActive(false);
        Add<MoreGamesPopupHandler>("MoreGamesPopupHandler").MoreGameButton = moreGameButton;

        MenuScript menu = Add<MenuScript>("Menu");
        menu.World1Locks = Enumerable.Range(1, 25).Select(i => new GameObject("World1Lock" + i)).ToArray();
        menu.World2Locks = Enumerable.Range(1, 10).Select(i => new GameObject("World2Lock" + i)).ToArray();

        Add<GameTimerHandler>("GameTimer");
        Add<DinoCollider_F>("DinoCollider");
        TextForTargets targets = Add<TextForTargets>("TextForTargets");
        targets.Tex_Panels = Enumerable.Range(1, 5).Select(i => Add<GUITexture>("Panel" + i)).ToArray();
        targets.Target_Texts = Enumerable.Range(1, 5).Select(i => Add<GUIText>("TargetText" + i)).ToArray();
        targets.Icons = Enumerable.Range(1, 10).Select(i => new Texture { name = "Icon" + i }).ToArray();
        ForestTaskScript forest = Add<ForestTaskScript>("ForestTask");
        foreach (FieldInfo field in typeof(ForestTaskScript).GetFields())
        {
            if (field.FieldType == typeof(GUITexture))
            {
                field.SetValue(forest, Add<GUITexture>(field.Name));
            }
            else if (field.FieldType == typeof(GUIText))
            {
                field.SetValue(forest, Add<GUIText>(field.Name));
            }
        }

        GameObject hose = new GameObject("WaterHose");
        hose.AddComponent<ParticleSystem>();
        hose.AddComponent<WaterHoseParticles>();
    }

    private static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}
