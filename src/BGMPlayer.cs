/*
 * Plays one AudioClip on Loop_Player and fades its volume with mVol, a cInter that Update advances
 * by cGameMgr's DeltaTime and copies into the source volume. Play sets the clip, start time and
 * volume, then starts PlayChk, which calls Play again every 0.02 s until the source reports
 * playing. With a SoundTable, Update wraps playback from EndTime back toward LoopTime. Stop fades
 * to zero and sets toStop, so Update stops the source and clears its clip once that fade has
 * ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/** BGM再生用クラス
*/
public class SoundTable {
	//------------------------------------	
	public string Title;		//タイトル
	public float StartTime;		//最初の開始時間
	public float LoopTime;		//ループ開始時間
	public float EndTime;		//終了時間
	//------------------------------------	

}
public class BGMPlayer : MonoBehaviour {
	public AudioSource	Loop_Player;
	
	private SoundTable 	PlayTable;
	
    private cInter 		mVol = new cInter();

    public int          BGMNo = -1;
	
    /// <summary>
    /// Set by Stop and cleared by Play; while it is true, a further Stop call returns at once.
    /// </summary>
    public bool         toStop = false;
	
	void Awake(){
        Vol( 1f, 0 );
    }

    void Update () {
        if( !mVol.IsStop() ){
            mVol.UpDate( SingletonMonoBehaviour<cGameMgr>.Instance.DeltaTime );
            Loop_Player.volume = mVol.Get();
            // Only while toStop is set does the end of a fade stop playback and drop the clip.
            if( mVol.IsStop() && toStop )
                {
                Loop_Player.Stop();
                Loop_Player.clip = null;
                }
        }
		if( PlayTable != null ){
			// Steps back by the loop length instead of jumping to LoopTime, so the overshoot is
			// kept. With EndTime 60, LoopTime 12 and time 60.03, playback goes to 12.03. Reaching
			// EndTime is enough: an EndTime at the clip's length is reached but never passed.
			if( Loop_Player.time >= PlayTable.EndTime ){
				Loop_Player.time -= PlayTable.EndTime - PlayTable.LoopTime;
			}
		}
	}
	public void Play( AudioClip main, SoundTable playtable, bool is_loop = true, float vol = 100f ){
		if(main == null){
			Debug.LogError( "Main Null!!" );
			return;
		}
		PlayTable = playtable;

        Loop_Player.clip = main;

		Loop_Player.loop = is_loop;
        if (PlayTable != null) {
			Loop_Player.time = PlayTable.StartTime;
			// An EndTime of zero or less stands for the end of the clip, and the clip length is
			// written back into the passed table.
			if(PlayTable.EndTime <= 0 ){
				PlayTable.EndTime = main.length;
			}
        } else {
            Loop_Player.time = 0.0f;
        }
        // vol is a percentage: 100 gives volume 1 and 50 gives 0.5.
        mVol.Set(vol / 100f);
        Loop_Player.volume = mVol.Get();
		Loop_Player.Play();

        toStop = false;
		
		StartCoroutine(PlayChk());
	}
	
	public bool IsPlay(){
		return Loop_Player.isPlaying;
	}
	public void Stop( float fade_time ) {
        if (!Loop_Player.isPlaying || toStop) { 
            return; 
        }
        toStop = true;
        mVol.Set(cInter.eInter.eFlat, 0, fade_time );
        Loop_Player.volume = mVol.Get();
	}
	
	IEnumerator PlayChk(){
		yield return new WaitForSeconds(0.02f );
		while(true){
			if(Loop_Player.isPlaying){
				break;
			}
			Debug.LogError("No Playng!!");
			Loop_Player.Play();
			yield return new WaitForSeconds(0.02f );
		}
	}
    public void Vol( float to, float t ) {
        if (t <= 0.0f) {
            mVol.Set(to);
        } else {
            mVol.Set(cInter.eInter.eFlat, to, t);
        }
        Loop_Player.volume = mVol.Get();
    }
    /// <summary>
    /// Bypasses mVol, so while a fade is running the next Update overwrites this value.
    /// </summary>
    public void OverRideVol( float vol ) {
        Loop_Player.volume = vol;
    }
		
}
