/** 補間クラス
*/
public class cInter {
    public enum eInter {
        eFlat,          // 等速
        eAddSub,        // 加速して減速
    }
    internal eInter mType;
    internal float  mFrom;
    internal float  mTo;
    internal float  mTime;
    private float   mNow;
    private bool    mStop = true;

    /// <summary>
    /// Sets v at once and stops.
    /// </summary>
    public void Set( float v ) {
        Set( eInter.eFlat, v, v, 0f );
    }
    /// <summary>
    /// Moves from the current value to `to` over t seconds.
    /// </summary>
    public void Set( eInter type, float to, float t ) {
        Set( type, Get(), to, t );
    }
    /// <summary>
    /// A time of 0 or less reaches `to` at once.
    /// </summary>
    public void Set( eInter type, float from, float to, float t ) {
        mType = type;
        mFrom = from;
        mTo = to;
        mTime = t;
        mNow = 0f;
        mStop = ( t <= 0f );
    }
    /// <summary>
    /// Advances by dt and returns the time left over past the end.
    /// </summary>
    public float UpDate( float dt ) {
        if( mStop ) {
            return dt;
        }
        mNow += dt;
        if( mNow < mTime ) {
            return 0f;
        }
        mStop = true;
        return mNow - mTime;
    }
    public float Get() {
        if( mStop ) {
            return mTo;
        }
        float r = mNow / mTime;
        if( mType == eInter.eAddSub ) {
            r = r * r * ( 3f - 2f * r );
        }
        return mFrom + ( mTo - mFrom ) * r;
    }
    public bool IsStop() {
        return mStop;
    }
}

/** 補間を順に再生するクラス
*/
public class cListInter {
    private cInter[]    mList;
    private int         mNo;
    private bool        mLoop;

    public void Create( int n ) {
        mList = new cInter[n];
        for( int i = 0; i < n; i++ ) {
            mList[i] = new cInter();
        }
        mNo = 0;
    }
    public void Set( int i, cInter.eInter type, float from, float to, float t ) {
        mList[i].Set( type, from, to, t );
    }
    /// <summary>
    /// Starts from where entry i-1 ends.
    /// </summary>
    public void Set( int i, cInter.eInter type, float to, float t ) {
        Set( i, type, mList[i - 1].mTo, to, t );
    }
    public void SetLoop( bool flg ) {
        mLoop = flg;
    }
    /// <summary>
    /// Time left over at the end of an entry carries into the next one.
    /// </summary>
    public void UpDate( float dt ) {
        float left = mList[mNo].UpDate( dt );
        while( mList[mNo].IsStop() && left > 0f ) {
            if( mNo + 1 < mList.Length ) {
                mNo++;
            } else if( mLoop ) {
                mNo = 0;
            } else {
                return;
            }
            cInter next = mList[mNo];
            next.Set( next.mType, next.mFrom, next.mTo, next.mTime );
            left = next.UpDate( left );
        }
    }
    public float Get() {
        return mList[mNo].Get();
    }
}
