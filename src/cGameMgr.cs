using System.Collections.Generic;
using UnityEngine;

using System.IO;

/// <summary>
/// Holds what the scenes share: the sound manager, the save data and the fade. The unlocks are saved
/// as soon as they happen.
/// </summary>
public class cGameMgr : SingletonMonoBehaviour<cGameMgr> {
    public cSoundMgr                SoundMgr;
    public cSaveData                mSaveData = new cSaveData();
    public FadeEntity               Fade;

    public event System.Action<string, BGM> LoadBGMComp;

    private List<int>               mDDSet = new List<int>();

    private const string            SaveFile = "SaveData.dat";

    class CDData {
        public string   title;
        public int[]    time;       // トラック1から順の長さ（秒）
        public CDData( string title, params int[] time ) {
            this.title = title;
            this.time = time;
        }
    }
    // Placeholder data: the real discs' titles and track times are not in the sources. The index is
    // the one OpenAudioCD takes.
    static readonly CDData[] CDTable = {
        new CDData( "Placeholder disc 0", 185, 201, 243 ),
        new CDData( "Placeholder disc 1", 190, 222 ),
        new CDData( "Placeholder disc 2", 100, 110 ),
        new CDData( "Placeholder disc 3", 101, 111 ),
        new CDData( "Placeholder disc 4", 102, 112 ),
        new CDData( "Placeholder disc 5", 103, 113 ),
        new CDData( "Placeholder disc 6", 104, 114 ),
        new CDData( "Placeholder disc 7", 105, 115 ),
        new CDData( "Placeholder disc 8", 106, 116 ),
        new CDData( "Placeholder disc 9", 107, 117 ),
        new CDData( "Placeholder disc 10", 108, 118 ),
        new CDData( "Placeholder disc 11", 109, 119 ),
        new CDData( "Placeholder disc 12", 120, 130 ),
        new CDData( "Placeholder disc 13", 121, 131 ),
        new CDData( "Placeholder disc 14", 240, 250, 260 ),
        new CDData( "Placeholder disc 15", 300, 310, 320, 330 ),
    };
    // Placeholder data: one made-up byte length a set, { length, set }. Set 0 is the pack holding
    // sets 1 to 3.
    static readonly long[,] DDTable = {
        { 7340000, 0 },
        { 7340001, 1 },
        { 7340002, 2 },
        { 7340003, 3 },
        { 7340004, 4 },
    };

    public float DeltaTime {
        get { return Time.deltaTime; }
    }

    void Awake() {
        mSaveData.Load( GetAppPath() + SaveFile );
        Fade.Init();
        Fade.UpdateFadeAlpha();
    }
    void Update() {
        Fade.FadeUpdate( DeltaTime );
    }
    /// <summary>
    /// The folder that the program runs in, ending in a separator.
    /// </summary>
    public string GetAppPath() {
        return System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd( Path.DirectorySeparatorChar ) + Path.DirectorySeparatorChar;
    }
    public void FadeIn( float t ) {
        Fade.FadeAlpha.Set( cInter.eInter.eFlat, 0f, t );
    }
    public void FadeOut( float t ) {
        Fade.FadeAlpha.Set( cInter.eInter.eFlat, 1f, t );
    }
    /// <summary>
    /// Raises LoadBGMComp inside the call, once the clip is loaded.
    /// </summary>
    public void LoadStartBGM( string name ) {
        BGM bgm = new BGM();
        bgm.loop = Resources.Load<AudioClip>( "BGM/" + name );
        if( LoadBGMComp != null ) {
            LoadBGMComp( name, bgm );
        }
    }
    public void SetRotY( Transform tr, cListInter inter ) {
        Vector3 rot = tr.localEulerAngles;
        rot.y = inter.Get();
        tr.localEulerAngles = rot;
    }
    public void OpenLSChara() {
        UseChar( Define.eOrg.eOrg_2000 );
        UseChar( Define.eOrg.eOrg_8200 );
        Save();
    }
    /// <summary>
    /// Opens disc idx's BGM. Discs 1, 14 and 15 also open the BS vehicles, and disc 0 the music
    /// change option.
    /// </summary>
    public void OpenAudioCD( int idx ) {
        mSaveData.OpenCD |= 1u << idx;
        if( idx == 1 || idx == 14 || idx == 15 ) {
            UseChar( Define.eOrg.eOrg_800 );
            UseChar( Define.eOrg.eOrg_223 );
        }
        if( idx == 0 ) {
            mSaveData.OptionFlg |= Define.GO_MUSIC_CHANGE;
        }
        Save();
    }
    void UseChar( Define.eOrg org ) {
        mSaveData.UseChar |= 1u << (int)org;
    }
    void Save() {
        mSaveData.Save( GetAppPath() + SaveFile );
    }
    /// <summary>
    /// The index of the known disc with as many tracks as cdda, each as long as the time read for
    /// its track number; -1 when none matches.
    /// </summary>
    public int SearchCDData( List<CDDA> cdda ) {
        for( int i = 0; i < CDTable.Length; i++ ) {
            int[] time = CDTable[i].time;
            if( time.Length == cdda.Count && cdda.TrueForAll( c => c.track >= 1 && c.track <= time.Length && time[c.track - 1] == c.time ) ) {
                return i;
            }
        }
        return -1;
    }
    public string GetCDString( int idx ) {
        return CDTable[idx].title;
    }
    /// <summary>
    /// On a known length, remembers the file's set once and returns true.
    /// </summary>
    public bool SearchDDData( FileInfo info ) {
        for( int i = 0; i < DDTable.GetLength( 0 ); i++ ) {
            if( info.Length == DDTable[i, 0] ) {
                int set = (int)DDTable[i, 1];
                if( !mDDSet.Contains( set ) ) {
                    mDDSet.Add( set );
                }
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Gives the next remembered set and forgets it; -1 when none is left.
    /// </summary>
    public int ChkDDData() {
        if( mDDSet.Count == 0 ) {
            return -1;
        }
        int set = mDDSet[0];
        mDDSet.RemoveAt( 0 );
        return set;
    }
}
