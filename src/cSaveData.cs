using System.IO;

/** セーブデータ
*/
public class cSaveData {
    public uint     UseChar;        // 使用できる車両（Define.eOrg ごとに1ビット）
    public uint     OpenCD;         // BGMが開いたディスク（番号ごとに1ビット）
    public uint     OptionFlg;      // Define.GO_*

    public bool IsUseChar( Define.eOrg org ) {
        return ( UseChar & ( 1u << (int)org ) ) != 0;
    }
    public bool IsOptionFlg( uint flg ) {
        return ( OptionFlg & flg ) != 0;
    }
    /// <summary>
    /// No file is a fresh save: nothing open, no option set.
    /// </summary>
    public void Load( string path ) {
        if( !File.Exists( path ) ) {
            return;
        }
        using( BinaryReader br = new BinaryReader( File.OpenRead( path ) ) ) {
            UseChar = br.ReadUInt32();
            OpenCD = br.ReadUInt32();
            OptionFlg = br.ReadUInt32();
        }
    }
    public void Save( string path ) {
        using( BinaryWriter bw = new BinaryWriter( File.Create( path ) ) ) {
            bw.Write( UseChar );
            bw.Write( OpenCD );
            bw.Write( OptionFlg );
        }
    }
}
