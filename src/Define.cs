/*
 * Shared constants: enum IDs for causes, vehicle organisations and stories, bundle file name
 * strings, and bit flags for game options.
 */
using UnityEngine;
public class Define {
	public const string DL_URL = "http://www.trainsite.example/d5/";
    public enum eCAUSE {
        eCAUSE_K_HAN = 0,
        eCAUSE_KINTETSU_UP = 1,
        eCAUSE_KINTETSU_DOWN =2,
        eCAUSE_H_TAKARA = 3,
        eCAUSE_H_KOUBE_SHORT = 4,
        eCAUSE_H_KOUBE = 5,
        /// <summary>
        /// eCAUSE_MAX equals the count of real causes, 0 to 5, and eCAUSE_NONE lies beyond it.
        /// </summary>
        eCAUSE_MAX = 6,
        eCAUSE_NONE = 7,
    }
    public enum eOrg {
        eOrg_2000 = 0,
        eOrg_K8000 = 1,
        eOrg_8200 = 2,
        eOrg_Arban21000R = 3,
        eOrg_8008 = 4,
        eOrg_2199 = 5,
        eOrg_21XX = 6,
        eOrg_7001 = 7,
        eOrg_800 = 8,
        eOrg_223 = 9,
        eOrg_SelMax = 10,                       // 車両選択用最大値
        eOrg_Max = 11,
        eOrg_None = 12,                         // 未選択の値
    }
    public enum eSTORY {
        eSTORY_K8000 = 0,
        eSTORY_UV21000 = 1,
        eSTORY_H8008 = 2,
        eSTORY_K2199 = 3,
        eSTORY_K21XX = 4,
        eSTORY_H7001_K21XX = 5,
        eSTORY_MAX = 6,
        eSTORY_NONE = 7,                        // 未選択の値
    }
    public const string BundleExp = ".den";
    public const string InGamePath = "/InGameData/";


    /// <summary>
    /// Each GO_ value is a distinct power of two, so options combine by OR into one uint mask:
    /// GO_MABIKI | GO_NONE_FLEAR is 9, and MenuScene tests GO_MUSIC_CHANGE (32) through
    /// IsOptionFlg.
    /// </summary>
    public const uint GAME_OPTION_NONE = 0;                     // オプションなし
    public const uint GO_MABIKI = 1;                            // 間引き
    public const uint GO_SCREEN_SMALL = 2;                      // 画面小さく
    public const uint GO_3D_SMALL = 4;                          // 3D小さく
    public const uint GO_NONE_FLEAR = 8;                        // フレアなし
    public const uint GO_800x600 = 16;                          //８００×６００
    public const uint GO_MUSIC_CHANGE = 32;                     //音源変更
}
