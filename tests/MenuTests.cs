using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the menu scene that the example builds; the folder picker is the real dialog, answered by a
/// timer as a user would.
/// </summary>
public class MenuTests {
    static cGameMgr Mgr { get { return SingletonMonoBehaviour<cGameMgr>.Instance; } }

    static MenuScene Fresh() {
        // Every test starts with nothing opened, since the save file would otherwise carry icons
        // from test to test.
        File.Delete(AppDomain.CurrentDomain.BaseDirectory + "/SaveData.dat");
        return MenuHost.Build();
    }

    /// <summary>
    /// A new folder on the desktop holding files of those names and lengths; a .cda name takes its
    /// bytes instead.
    /// </summary>
    static string Folder(params object[] name_and_content) {
        string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "menu-test");
        // Cleared first so that files from an earlier test can't complete a set.
        if (Directory.Exists(dir)) {
            Directory.Delete(dir, true);
        }
        Directory.CreateDirectory(dir);
        for (int i = 0; i < name_and_content.Length; i += 2) {
            string path = Path.Combine(dir, (string)name_and_content[i]);
            byte[] bytes = name_and_content[i + 1] as byte[];
            if (bytes != null) {
                File.WriteAllBytes(path, bytes);
            } else {
                using (FileStream fs = File.Create(path)) {
                    // An empty file of the given size, as the tests vary only lengths. Sizes must
                    // be passed as long, as in 413184L, because a boxed int won't unbox to long.
                    fs.SetLength((long)name_and_content[i + 1]);
                }
            }
        }
        return dir;
    }

    static byte[] Cda(int track, int seconds) {
        byte[] b = new byte[44];
        // Cda(1, 190) sets byte 22 to 1, byte 41 to 10 and byte 42 to 3.
        b[22] = (byte)track;
        b[41] = (byte)(seconds % 60);
        b[42] = (byte)(seconds / 60);
        return b;
    }

    /// <summary>
    /// Clicks the start button and picks dir in the folder picker, or cancels it when dir is null.
    /// Gives what the speakers played.
    /// </summary>
    static string Pick(MenuScene menu, string dir) {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) => {
            // The picker is the newest open form. Until it shows, ticks do nothing.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault();
            if (dialog == null) {
                return;
            }
            // Stopped before the click so that a later tick can't act on another form.
            timer.Stop();
            if (dir != null) {
                TreeView tree = dialog.Controls.OfType<TreeView>().First();
                // The folder is found by its node's Tag among the children of the first root.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => (n.Tag as string) == dir);
            }
            dialog.Controls.OfType<Button>().First(b => b.Text == (dir != null ? "OK" : "Cancel")).PerformClick();
        };
        TextWriter console = Console.Out;
        StringWriter played = new StringWriter();
        // Played sounds are read from console output. It is restored in finally so that a failing
        // click doesn't leave later tests writing here.
        Console.SetOut(played);
        try {
            timer.Start();
            MenuHost.Click(menu);
        } finally {
            Console.SetOut(console);
            timer.Dispose();
        }
        return played.ToString();
    }

    [Fact]
    public void MenuStartsFadedInWithItsBGMAndTheSavedIcons() {
        MenuScene menu = Fresh();
        Assert.Equal(0f, Mgr.Fade.FadeAlpha.Get());
        Assert.False(Mgr.Fade.FadeSprite.gameObject.activeSelf);
        AudioSource bgm = Mgr.SoundMgr.BGM_Player[0].Loop_Player;
        Assert.True(bgm.isPlaying);
        Assert.Equal("rough_stepper", bgm.clip.name);
        Assert.Equal(1f, bgm.volume);
        Assert.Equal("", MenuHost.Lit(menu));
        Assert.True(menu.PkgRot.localEulerAngles.y > 0f);
        Assert.Equal(180f, menu.CDRot.localEulerAngles.z, 1);
    }

    [Fact]
    public void GameFolderAddsTheLSVehiclesAndSavesThem() {
        MenuScene menu = Fresh();
        string played = Pick(menu, Folder("a.exe", 413184L, "b.exe", 413184L, "c.exe", 413184L));
        Assert.Equal("電車でＤ LightningStageの車両が追加されました！\n", menu.InfoLabel.text);
        Assert.Contains("play once Hone", played);
        Assert.Equal("2000 8200", MenuHost.Lit(menu));
        // Newly added icons flash. A menu rebuilt from the save shows them lit but not flashing.
        Assert.Equal("2000 8200", MenuHost.Flashing(menu));

        menu = MenuHost.Build();
        Assert.Equal("2000 8200", MenuHost.Lit(menu));
        Assert.Equal("", MenuHost.Flashing(menu));
    }

    [Fact]
    public void AudioCDOfAKnownDiscOpensItsBGM() {
        MenuScene menu = Fresh();
        Pick(menu, Folder("Track01.cda", Cda(1, 190), "Track02.cda", Cda(2, 222)));
        Assert.Equal("Placeholder disc 1\nのＢＧＭが追加されました！\n", menu.InfoLabel.text);
        Assert.Equal(1u << 1, Mgr.mSaveData.OpenCD);
        Assert.Equal("800 223", MenuHost.Lit(menu));
    }

    [Fact]
    public void AudioFilesOfKnownLengthsOpenTheirSets() {
        MenuScene menu = Fresh();
        Pick(menu, Folder("pack.mp3", 7340000L, "pack2.mp3", 7340000L, "rs.ogg", 7340004L));
        // Discs 0, 1, 14 and 15 give 1 + 2 + 16384 + 32768 = 49155.
        Assert.Equal(1u | 1u << 1 | 1u << 14 | 1u << 15, Mgr.mSaveData.OpenCD);
        Assert.StartsWith("Placeholder disc 0\n", menu.InfoLabel.text);
        Assert.Contains("Placeholder disc 15\n", menu.InfoLabel.text);
        Assert.Equal("800 223 LSCD", MenuHost.Lit(menu));
    }

    [Fact]
    public void NothingKnownOrACancelledPickerChangesNothing() {
        MenuScene menu = Fresh();
        string played = Pick(menu, Folder("a.exe", 10L, "b.mp3", 10L));
        played += Pick(menu, null);
        Assert.Equal("", menu.InfoLabel.text);
        Assert.DoesNotContain("Hone", played);
        Assert.Equal("", MenuHost.Lit(menu));
        // With nothing opened, the save file must not even be created.
        Assert.False(File.Exists(Mgr.GetAppPath() + "SaveData.dat"));
    }

    [Theory]
    [InlineData(413184L, "b.exe", 1412608L, 350228659L, true)]
    [InlineData(1526784L, "b.Pack", 365564062L, 568758322L, true)]
    [InlineData(413184L, "b.exe", 1412608L, 568758322L, false)]
    public void GameFolderNeedsThreeCDOrThreeDownloadFiles(long exe, string second, long second_size, long pack, bool opens) {
        MenuScene menu = Fresh();
        Pick(menu, Folder("a.exe", exe, second, second_size, "c.Pack", pack));
        Assert.Equal(opens, Mgr.mSaveData.IsUseChar(Define.eOrg.eOrg_2000));
    }

    [Fact]
    public void ShortCdaMatchesNoDisc() {
        MenuScene menu = Fresh();
        // The 22 bytes end just before the track byte, so the valid second track doesn't make the
        // disc match.
        Pick(menu, Folder("Track01.cda", new byte[22], "Track02.cda", Cda(2, 222)));
        Assert.Equal("", menu.InfoLabel.text);
        Assert.Equal(0u, Mgr.mSaveData.OpenCD);
    }

    [Fact]
    public void BGMPlayerLoopsBackAtEndTimeAndStopsAfterItsFade() {
        Fresh();
        BGMPlayer player = Mgr.SoundMgr.BGM_Player[0];
        AudioClip clip = player.Loop_Player.clip;
        player.Play(clip, new SoundTable { LoopTime = 12f, EndTime = 60f });
        // This is 0.03 past the end time, and the overshoot is kept: 60.03 - 60 + 12 = 12.03.
        player.Loop_Player.time = 60.03f;
        Engine.Run(1f / 60);
        Assert.Equal(12.03f, player.Loop_Player.time, 3);

        // No end time: the wrap comes at the clip's end, the furthest the source's time goes.
        SoundTable to_end = new SoundTable { LoopTime = 0.25f };
        // Volume is given out of 100, so 50 plays at 0.5. Without an end time, Play fills in the
        // clip's length.
        player.Play(clip, to_end, true, 50f);
        Assert.Equal(clip.length, to_end.EndTime);
        Assert.Equal(0.5f, player.Loop_Player.volume);
        player.Loop_Player.time = clip.length;
        Engine.Run(1f / 60);
        Assert.Equal(0.25f, player.Loop_Player.time, 3);

        player.Stop(0.5f);
        Engine.Run(0.25f);
        // A second Stop during the fade must still end the player: 0.5 seconds later it has
        // stopped and dropped its clip.
        player.Stop(0.5f);
        Engine.Run(0.5f);
        Assert.False(player.IsPlay());
        Assert.Null(player.Loop_Player.clip);
    }

    [Fact]
    public void PressButtonSwapsItsTreesAndGreysWhenDisabled() {
        Press_Btn btn = Fresh().StartBtn;
        btn.gameObject.SendMessage("OnPress", true);
        Assert.True(btn.DragTree.activeSelf && !btn.NormTree.activeSelf);
        btn.gameObject.SendMessage("OnDragOut", null);
        Assert.True(btn.NormTree.activeSelf && !btn.DragTree.activeSelf);

        btn.DisableBtn();
        Assert.False(btn.mBox.enabled);
        Assert.Equal(Color.gray, btn.NormLabel.color);
        btn.EnableBtn();
        Assert.True(btn.mBox.enabled);
        Assert.Equal(Color.white, btn.NormSprite.color);
    }

    [Fact]
    public void SaveButtonWritesThePatchFile() {
        Fresh();
        Assert.StartsWith("PatchSub007.dat ", MenuHost.Save());
        byte[] b = File.ReadAllBytes(Mgr.GetAppPath() + "PatchSub007.dat");
        Assert.Equal("DEN3_PATCH007\0\0\0", Encoding.ASCII.GetString(b, 0, 16));
        // Bytes 16 to 23 form the key, each from 3 to 249. Only the first is used below.
        Assert.All(b.Skip(16).Take(8), x => Assert.InRange(x, 3, 249));
        byte key = b[16];
        byte[] path = Encry.ToShiftJis(Mgr.GetAppPath());
        Assert.Equal(path.Length, BitConverter.ToInt32(b, 24));
        // Each path byte x is stored as 255 - (x + key), wrapping within a byte. For example, x =
        // 65 with key 3 gives 187, and x = 250 with key 10 gives 251.
        Assert.Equal(path.Select(x => (byte)(255 - (byte)(x + key))), b.Skip(28));
    }
}
