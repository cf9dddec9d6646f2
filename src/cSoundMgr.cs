using UnityEngine;

public class cSoundMgr : MonoBehaviour {
    public BGMPlayer[]      BGM_Player;
    public AudioSource      SE_Player;

    /// <summary>
    /// Plays bgm.loop with bgm.sound_table on player no. vol is a percentage.
    /// </summary>
    public void PlayBGM( int no, BGM bgm, bool is_loop, float vol ) {
        BGM_Player[no].Play( bgm.loop, bgm.sound_table, is_loop, vol );
    }
}
