/*
 * Writes PatchSubNNN.dat into the app path, NNN being the version padded to three digits. The
 * layout is a 16-byte zero-padded header, one random key byte, seven random filler bytes, then the
 * app path in Shift_JIS preceded by its length as a 4-byte int, with every path byte passed
 * through _Encry using the key. Save, the method named by the Button attribute on _save, runs it
 * with Ver.
 */
using UnityEngine;

using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class Encry : MonoBehaviour
{
    public int Ver;
    public string from_path;
    [Button("Save", "保存")]
    public int _save;

    public int Ana;
    public string out_path;
    public void Save() {
        SavePatchData( Ver );
    }
    public bool SavePatchData( int ver ) {
        string wpath = SingletonMonoBehaviour<cGameMgr>.Instance.GetAppPath()+"PatchSub"+ver.ToString("D3")+".dat";
        FileStream fs = File.Create(wpath);
        BinaryWriter bw = new BinaryWriter(fs, Encoding.ASCII);

        try {
            string header = "DEN3_PATCH"+ver.ToString("D3") ;
            bw.Write( to_byte( header, 16 ) );

            // Random.Range with ints excludes the upper bound, so the key is 3 to 249.
            byte analysis = (byte)UnityEngine.Random.Range( 3, 250 ) ;
            bw.Write(analysis);

		    byte[] buffer = new byte[7];
            {
                for( int i = 0; i < 7; i++ ){
                    buffer[i] = (byte)UnityEngine.Random.Range( 3, 250 );                
                }
            }
            bw.Write(buffer);
            WriteEncryPath(bw, analysis);

            bw.Flush();
        } finally {
            // Closed on every path, so a failed write leaves no open handle on the file.
            bw.Close();
            fs.Close();
        }

        return true;
    }
    public void WriteEncryPath( BinaryWriter bw , byte ana ) {
        string str = SingletonMonoBehaviour<cGameMgr>.Instance.GetAppPath();
        byte[] p = ToShiftJis( str );
        if( p != null) {
       	    bw.Write( p.Length );
            byte[] o_buf = _Encry( p , ana );       
            bw.Write(o_buf);
        }
    }
    /// <summary>
    /// Pads with zeros up to size, or grows to the string length if that is longer; each char keeps
    /// only its low 8 bits. DEN3_PATCH001 has 13 chars, leaving 3 zero bytes.
    /// </summary>
    byte[] to_byte( string str, int size ){
        return to_byte( str.ToCharArray(), size );
    }
    byte[] to_byte( char[] _str, int size ){
	    if( _str.Length > size ){
		    size = _str.Length;
	    }
	    byte[] buf = new byte[size];
	    for( int i = 0; i < size; i++ ){
		    if (i >= _str.Length) {
			    break;
		    }
		    buf[i] = (byte)_str[i];
	    }
	    return buf;
    }
    //変換した文字列をバイト配列に！
    public static byte[] ToShiftJis(string unicodeStrings)
    {
	// 変換元の文字コード (ここではUnicodeを指定)
	Encoding srcEncoding = Encoding.Unicode;

	// 変換結果を格納するByte配列
	byte[] dstEncodedBytes = srcEncoding.GetBytes(unicodeStrings);

	// 変換先の文字コードを指定して変換を実施　※変換未対応の文字は?になります
	Encoding dstEncoding = Encoding.GetEncoding("shift_jis");
	byte[] sjisbytes = Encoding.Convert(
			srcEncoding,
			dstEncoding,
			dstEncodedBytes);

	return sjisbytes;
    }
    /// <summary>
    /// Each output byte is 255 minus the byte plus the key, wrapped by the byte cast: byte 65 with
    /// key 10 gives 180, and byte 250 with key 10 gives -5, stored as 251.
    /// </summary>
    byte[] _Encry( byte[] p, byte analysis ){
        List<byte> o_buf = new List<byte>();
        for( int i = 0; i < p.Length; i++ ){
            o_buf.Add( (byte)( 255 - ( p[i] + analysis ) ) );
        }
        return o_buf.ToArray();
    }
}
