/*
 * Menu scene that starts the menu BGM, spins two display models and unlocks content from a folder
 * the player picks. Releasing StartBtn runs OnStart, which opens a folder dialog and lists every
 * file beneath the chosen folder; the first name containing .exe, .cda, or .mp3/.ogg picks one
 * checker, which fills the count, cdda and flag fields. OnStart then reads those fields, asks
 * cGameMgr to unlock vehicles or CD tracks, appends one message per unlock to InfoLabel, and plays
 * Hone and refreshes the icons if anything was added.
 */
using System.Collections.Generic;
using UnityEngine;

using System.IO;
using System.Windows.Forms;

public class MenuScene : ClassBase {
    public Press_Btn				StartBtn;
    public AudioClip                Hone;

    public UILabel                  InfoLabel;
    private System.Diagnostics.Process mProcess;

    public UI2DSprite               Icon2000;
    public UI2DSprite               Icon8200;
    public UI2DSprite               Icon21XX;
    public UI2DSprite               IconUV;
    public UI2DSprite               Icon800;
    public UI2DSprite               Icon7001;
    public UI2DSprite               Icon8000;
    public UI2DSprite               Icon8008;
    public UI2DSprite               Icon2199;
    public UI2DSprite               Icon223;
    public GameObject               Flash2000;
    public GameObject               Flash8200;
    public GameObject               Flash21XX;
    public GameObject               FlashUV;
    public GameObject               Flash800;
    public GameObject               Flash7001;
    public GameObject               Flash8000;
    public GameObject               Flash8008;
    public GameObject               Flash2199;
    public GameObject               Flash223;
    public UI2DSprite               LSCD;
    public GameObject               FlashLSCD;

    public Transform                PkgRot;
    public Transform                CDRot;
    /// <summary>
    /// Two-entry looping sequence for the package model's Y rotation; Update advances it and
    /// cGameMgr.SetRotY applies it to PkgRot.
    /// </summary>
    private cListInter              PkgRotY = new cListInter();

    private Color                   DarkColor = new Color(0.25f,0.25f,0.25f );

    private BGM                     MenuBGM;

    /// <summary>
    /// Results of the last folder scan, filled by the Chk methods and reset at the start of OnStart
    /// so a previous pick never carries over.
    /// </summary>
    private List<CDDA>              cdda = new List<CDDA>();
    /// <summary>
    /// Matching files counted by ChkGameDir against two sets of known sizes; three or more in
    /// either one unlocks through OpenLSChara.
    /// </summary>
    private int is_ls_cd = 0;
    private int is_ls_dl = 0;

    /// <summary>
    /// Set by ChkDDData from the type codes cGameMgr reports; each one selects the OpenAudioCD
    /// index that OnStart unlocks.
    /// </summary>
    private bool                    is_dd_ls_audio = false;
    private bool                    is_dd_bs_audio = false;
    private bool                    is_dd_cs_audio = false;
    private bool                    is_dd_rs_audio = false;

    /// <summary>
    /// Ten vehicle icons follow IsUseChar in the save data, and the LSCD icon follows the
    /// GO_MUSIC_CHANGE option flag.
    /// </summary>
    public void UpdateUseIcon() {
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_2000), Icon2000, Flash2000);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_8200), Icon8200, Flash8200);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_21XX), Icon21XX, Flash21XX);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_Arban21000R), IconUV, FlashUV);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_800), Icon800, Flash800);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_7001), Icon7001, Flash7001);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_K8000), Icon8000, Flash8000);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_8008), Icon8008, Flash8008);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_2199), Icon2199, Flash2199);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_223), Icon223, Flash223);
        UpdateIcon(SingletonMonoBehaviour<cGameMgr>.Instance.mSaveData.IsOptionFlg( Define.GO_MUSIC_CHANGE ), LSCD, FlashLSCD );
    }
    /// <summary>
    /// The flash shows only when a usable icon was not already white, so it marks a change since
    /// the last refresh: a dark icon that becomes usable flashes once, and on the next call,
    /// already white, it does not.
    /// </summary>
    void UpdateIcon( bool flg , UI2DSprite icon , GameObject flash ) {
        flash.SetActive( false );

        if( flg ) {
            if (icon.color != Color.white) {
                flash.SetActive(true);
            }
            icon.color = Color.white;
        }
        else {
            icon.color = DarkColor;
        }
    }
	// Use this for initialization
	void Start () {
        // Create sizes the list for two entries before they are filled by index.
        PkgRotY.Create(2);
        PkgRotY.Set(0, cInter.eInter.eAddSub, 0, 720, 15 );
        PkgRotY.Set(1, cInter.eInter.eAddSub, 0, 15);
        PkgRotY.SetLoop( true );
        
        LoadStartBGM("rough_stepper");
		
        // UI_Button calls PressCallBack on release, so OnStart runs when the button is let go.
        StartBtn.PressCallBack = OnStart;

		
        FadeIn(0.5f, false );

        UpdateUseIcon();
    }
    /// <summary>
    /// Unsubscribes first so later loads do not reach this scene. Only a load named rough_stepper
    /// updates MenuBGM, but PlayBGM is called with MenuBGM for any name.
    /// </summary>
    public override void LoadEndBGM(string bgm_name, BGM bgm) {
        SingletonMonoBehaviour<cGameMgr>.Instance.LoadBGMComp -= LoadEndBGM;
        if (bgm_name == "rough_stepper") {
            MenuBGM = bgm;
        }

        SingletonMonoBehaviour<cGameMgr>.Instance.SoundMgr.PlayBGM(0, MenuBGM, true, 100.0f );
    }
    void Update() {
        // Unscaled time keeps both models turning even at a time scale of zero; the CD turns 180
        // degrees per second.
        PkgRotY.UpDate( Time.unscaledDeltaTime );
        SingletonMonoBehaviour<cGameMgr>.Instance.SetRotY( PkgRot, PkgRotY );

        CDRot.Rotate(0, 0, Time.unscaledDeltaTime * 180 );
    }

    void OnStart() {
        is_ls_cd = 0;
        is_ls_dl = 0;
        cdda.Clear();
        {
            is_dd_ls_audio = false;
            is_dd_bs_audio = false;
            is_dd_cs_audio = false;
            is_dd_rs_audio = false;
        }
	    InfoLabel.text = string.Empty;
        //フォルダを選ばせる
        FolderBrowserDialog fld = new FolderBrowserDialog();
        if( fld.ShowDialog() == DialogResult.OK ) {
            {
                DirectoryInfo di = new DirectoryInfo(fld.SelectedPath);
                // AllDirectories includes files in every subfolder, so the files checked may lie
                // at any depth below the chosen folder.
                FileInfo[] info = di.GetFiles("*.*", SearchOption.AllDirectories);
                // Only the first file with a recognised extension decides, and only one checker
                // runs; the test is a substring match, so a name like a.exe.txt also counts as
                // .exe.
                for (int i = 0; i < info.Length; i++) {
                    if (info[i].Name.Contains(".exe")) {
                        ChkGameDir(info);
                        break;
                    }
                    if (info[i].Name.Contains(".cda")) {
                        ChkAudioDisk(info);
                        break;
                    }
                    if (info[i].Name.Contains(".mp3") || info[i].Name.Contains(".ogg")) {
                        ChkDDData(info);
                        break;
                    }
                }

                bool is_play = false;
                //ゲームフォルダが見つかって、認識できた
                if ( is_ls_cd >= 3 || is_ls_dl >= 3 ) {
                    SingletonMonoBehaviour<cGameMgr>.Instance.OpenLSChara();
                    InfoLabel.text += "電車でＤ LightningStageの車両が追加されました！\n";
                    is_play = true;

                }
                if (cdda.Count > 0) {
                    // A negative index means no known disc matched the collected track list.
                    int idx = SingletonMonoBehaviour<cGameMgr>.Instance.SearchCDData(cdda);
                    if (idx >= 0) {
                        SingletonMonoBehaviour<cGameMgr>.Instance.OpenAudioCD(idx);
                        InfoLabel.text += SingletonMonoBehaviour<cGameMgr>.Instance.GetCDString(idx) + "\nのＢＧＭが追加されました！\n";
                        is_play = true;
                    }
                }
                // These flags map to the fixed OpenAudioCD indices 0, 1, 14 and 15; is_dd_rs_audio
                // adds both a BGM message and a vehicle message.
                if (is_dd_ls_audio) {
                    SingletonMonoBehaviour<cGameMgr>.Instance.OpenAudioCD(0);
                    InfoLabel.text += SingletonMonoBehaviour<cGameMgr>.Instance.GetCDString(0) + "\nのＢＧＭが追加されました！\n";
                    is_play = true;
                }
                if (is_dd_bs_audio) {
                    SingletonMonoBehaviour<cGameMgr>.Instance.OpenAudioCD(1);
                    InfoLabel.text += "オマケで電車でＤ BurningStageの車両が全て使用できるようになりました！\n";
                    is_play = true;
                }
                if (is_dd_cs_audio) {
                    SingletonMonoBehaviour<cGameMgr>.Instance.OpenAudioCD(14);
                    InfoLabel.text += "オマケで電車でＤ BurningStageの車両が全て使用できるようになりました！\n";
                    is_play = true;
                }
                if(is_dd_rs_audio) {
                    SingletonMonoBehaviour<cGameMgr>.Instance.OpenAudioCD(15);
                    InfoLabel.text += SingletonMonoBehaviour<cGameMgr>.Instance.GetCDString(15) + "\nのＢＧＭが追加されました！\n";
                    InfoLabel.text += "オマケで電車でＤ BurningStageの車両が全て使用できるようになりました！\n";
                    is_play = true;
                }
                if( is_play ) {
                    SingletonMonoBehaviour<cGameMgr>.Instance.SoundMgr.SE_Player.PlayOneShot(Hone);
                    UpdateUseIcon();
                }
            }

        }

    }
    /// <summary>
    /// Counts .exe and .Pack files by exact byte size: 413184 or 1412608 for an .exe and 350228659
    /// for a .Pack add to is_ls_cd, while 1526784 for an .exe and 365564062 or 568758322 for a
    /// .Pack add to is_ls_dl. Files of any other size count for neither.
    /// </summary>
    void ChkGameDir(FileInfo[] info) {
        is_ls_cd = 0;
        is_ls_dl = 0;

        for (int i = 0; i < info.Length; i++) {
            if (info[i].Name.Contains(".exe")) {
				if ( info[i].Length == 413184 ||
				     info[i].Length == 1412608 ) {
					    is_ls_cd++;
			    } else if ( info[i].Length == 1526784 ) {
				    is_ls_dl++;
			    }
            } else if (info[i].Name.Contains(".Pack")) {
                if ( info[i].Length == 350228659 ) {
                    is_ls_cd++;
                } else if ( info[i].Length == 365564062 ||
				    info[i].Length == 568758322 ) {
                    is_ls_dl++;
                }

            } else {

            }
        }
    }
    /// <summary>
    /// Reads from each .cda file the byte at offset 22 as the track and the bytes at 41 and 42 as
    /// seconds and minutes; with 30 and 3 the time is 30 + 3 * 60 = 210 seconds.
    /// </summary>
    void ChkAudioDisk(FileInfo[] info) {
        cdda.Clear();

        for (int i = 0; i < info.Length; i++) {
            if (info[i].Name.Contains(".cda")) {
                FileStream fs = File.OpenRead(info[i].FullName);
                CDDA tmp = new CDDA();
		        fs.Seek(22, SeekOrigin.Begin);
                tmp.track = fs.ReadByte();
		        fs.Seek(41, SeekOrigin.Begin);
                int s = fs.ReadByte();
		        int m = fs.ReadByte() * 60;
		        tmp.time = s + m;
		        fs.Close();
                cdda.Add(tmp);

            }
        }
    }
    /// <summary>
    /// Every .mp3 or .ogg is offered to SearchDDData; if any of them matches, the parameterless
    /// overload collects the result types.
    /// </summary>
    void ChkDDData(FileInfo[] info) {
        is_dd_ls_audio = false;
        is_dd_bs_audio = false;
        is_dd_cs_audio = false;
        is_dd_rs_audio = false;
        bool is_match = false;
        for (int i = 0; i < info.Length; i++) {
            if (info[i].Name.Contains(".mp3") || info[i].Name.Contains(".ogg")) {
                if ( SingletonMonoBehaviour<cGameMgr>.Instance.SearchDDData(info[i] ) ) {
                    is_match = true;
                }
            }
        }
        if (is_match) {
            ChkDDData();
        }
    }
    /// <summary>
    /// Calls itself after each non-negative type, so it keeps reading types from cGameMgr until one
    /// is negative; flags accumulate along the way, type 0 sets three at once, and a type above 4
    /// sets none but still recurses.
    /// </summary>
    void ChkDDData() {
        int type = SingletonMonoBehaviour<cGameMgr>.Instance.ChkDDData();
        if (type < 0 ) { return; }
        switch (type) {
            case 0:
                is_dd_ls_audio = true;
                is_dd_bs_audio = true;
                is_dd_cs_audio = true;
                break;
            case 1:
                is_dd_ls_audio = true;
                break;
            case 2:
                is_dd_bs_audio = true;
                break;
            case 3:
                is_dd_cs_audio = true;
                break;
            case 4:
                is_dd_rs_audio = true;
                break;
        }
        ChkDDData();
   }
}
