using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEditor;

/// <summary>
/// The start: builds the menu scene's objects as the scene file would, sets their fields as its
/// inspector would, and plays it as the Unity player does. Each empty line read is one click of the
/// start button; a line 保存 clicks Encry's 保存 button in the inspector.
/// </summary>
public static class MenuHost {
    public static readonly string[] Icons = { "2000", "8200", "21XX", "UV", "800", "7001", "8000", "8008", "2199", "223", "LSCD" };

    [STAThread]
    static void Main() {
        MenuScene menu = Build();
        Print(menu);
        string line;
        while ((line = Console.ReadLine()) != null) {
            if (line == "保存") {
                Console.WriteLine(Save());
            } else if (line.Length == 0) {
                Click(menu);
                Print(menu);
            }
        }
    }

    static T Add<T>(string name) where T : Component, new() {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Builds the scene anew, runs Awake and Start and then one second of frames.
    /// </summary>
    public static MenuScene Build() {
        Engine.Clear();
        cGameMgr mgr = Add<cGameMgr>("GameMgr");
        mgr.SoundMgr = mgr.gameObject.AddComponent<cSoundMgr>();
        mgr.SoundMgr.SE_Player = mgr.gameObject.AddComponent<AudioSource>();
        BGMPlayer bgm = Add<BGMPlayer>("BGMPlayer");
        bgm.Loop_Player = bgm.gameObject.AddComponent<AudioSource>();
        mgr.SoundMgr.BGM_Player = new BGMPlayer[] { bgm };
        mgr.Fade = Add<FadeEntity>("Fade");
        mgr.Fade.FadeSprite = Add<UI2DSprite>("FadeSprite");
        mgr.Fade.FadeSprite.color = new Color(0f, 0f, 0f);

        MenuScene menu = Add<MenuScene>("MenuScene");
        menu.Hone = Resources.Load<AudioClip>("SE/Hone");
        menu.InfoLabel = Add<UILabel>("InfoLabel");
        foreach (string n in Icons) {
            IconField(n).SetValue(menu, Add<UI2DSprite>("Icon" + n));
            FlashField(n).SetValue(menu, new GameObject("Flash" + n));
        }
        menu.PkgRot = Add<Transform>("Package");
        menu.CDRot = Add<Transform>("CD");

        Press_Btn btn = Add<Press_Btn>("UI_Button");
        btn.mBox = btn.gameObject.AddComponent<BoxCollider2D>();
        btn.NormSprite = Add<UI2DSprite>("Norm");
        btn.NormTree = btn.NormSprite.gameObject;
        btn.NormLabel = btn.NormTree.AddComponent<UILabel>();
        btn.DragSprite = Add<UI2DSprite>("Drag");
        btn.DragTree = btn.DragSprite.gameObject;
        btn.DragLabel = btn.DragTree.AddComponent<UILabel>();
        menu.StartBtn = btn;

        Add<Encry>("Encry").Ver = 7;

        Engine.Start();
        Engine.Run(1f);
        return menu;
    }

    /// <summary>
    /// One click of the start button as NGUI sends it, then one second of frames.
    /// </summary>
    public static void Click(MenuScene menu) {
        menu.StartBtn.gameObject.SendMessage("OnPress", true);
        menu.StartBtn.gameObject.SendMessage("OnPress", false);
        Engine.Run(1f);
    }

    /// <summary>
    /// Clicks 保存 on the Encry in the inspector; gives the name and size of the file written.
    /// </summary>
    public static string Save() {
        Encry encry = (Encry)UnityEngine.Object.FindObjectOfType(typeof(Encry));
        Inspector.Draw(encry, "保存");
        FileInfo file = new FileInfo(SingletonMonoBehaviour<cGameMgr>.Instance.GetAppPath() + "PatchSub" + encry.Ver.ToString("D3") + ".dat");
        return file.Name + " " + file.Length + " bytes";
    }

    public static void Print(MenuScene menu) {
        cGameMgr mgr = SingletonMonoBehaviour<cGameMgr>.Instance;
        AudioSource bgm = mgr.SoundMgr.BGM_Player[0].Loop_Player;
        Console.WriteLine("fade alpha: " + mgr.Fade.FadeAlpha.Get());
        Console.WriteLine("BGM: " + (bgm.isPlaying ? "playing " + bgm.clip.name + ", volume " + bgm.volume : "none"));
        Console.WriteLine("InfoLabel: " + menu.InfoLabel.text);
        Console.WriteLine("lit: " + Lit(menu));
        Console.WriteLine("flashing: " + Flashing(menu));
    }
    /// <summary>
    /// The icons shown white, by name.
    /// </summary>
    public static string Lit(MenuScene menu) {
        return string.Join(" ", Icons.Where(n => ((UI2DSprite)IconField(n).GetValue(menu)).color == Color.white));
    }
    public static string Flashing(MenuScene menu) {
        return string.Join(" ", Icons.Where(n => ((GameObject)FlashField(n).GetValue(menu)).activeSelf));
    }
    static FieldInfo IconField(string n) {
        return typeof(MenuScene).GetField(n == "LSCD" ? n : "Icon" + n);
    }
    static FieldInfo FlashField(string n) {
        return typeof(MenuScene).GetField("Flash" + n);
    }
}
