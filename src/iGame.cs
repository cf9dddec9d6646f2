/*
 * Plain data holders: BGM pairs an intro clip and a loop clip with a SoundTable, MoterSound holds
 * arrays of clips and tables, and CDDA stores a track number and a length in seconds as
 * ChkAudioDisk fills them.
 */
using UnityEngine;

//---------------------------------------------------------------------------------
public class BGM {
	public AudioClip    intro;
	public AudioClip	loop;
	public SoundTable	sound_table;

    /// <summary>
    /// Unloads clip data and clears all three fields; a second call finds nulls and does nothing
    /// more.
    /// </summary>
    public void Release() {
        if (intro != null) {
            intro.UnloadAudioData();
            intro = null;
        }
        if (loop != null) {
            loop.UnloadAudioData();
            loop = null;
        }
        sound_table = null;
    }
}
//---------------------------------------------------------------------------------
public class MoterSound {	
	public AudioClip[]	moter_clip;
	public SoundTable[]	moter_tbl;
}
//---------------------------------------------------------------------------------
public class CDDA {
	public int		track;		//トラック番号
	public int		time;		//長さ（秒）
}
//---------------------------------------------------------------------------------
