/*
 * Builds a triangular rack of pins under this object, counts standing and fallen pins each frame,
 * and decides when a throw is over so the ruler can advance the turn. Each new rack adds one row.
 * Update recounts the pins first, knocking over any pin pushed out of the wall box. It then runs
 * the turn timer and updates the combo, strike and spare displays. RelocatePin rebuilds the rack
 * after a clear, or otherwise removes only the fallen pins.
 */
using UnityEngine;

public class pinSpawner : MonoBehaviour
{
    private  readonly float PIN_SPACE = 18.5f;
    //ピンからの横壁距離 -> 現在はガター位置を指定
    private readonly float PIN_WALL_SPACE = 6.95f;

    private  readonly float STANDARD_RATE = 0.05f;
    private  readonly float TURN_END_TIME = 4.0f;
    private  readonly int   MAX_PIN_NUM = 1000;
    private  readonly int   MIN_PIN_NUM = 10;

    [SerializeField]
    private GameObject      pinPrefab;
    [SerializeField]
    private GameObject      ballObj;
    [SerializeField]
    private GameRuler       Ruler;
    [SerializeField]
    private GameObject      gatterlane;
    [SerializeField]
    private UIController    UIcontroll;

    [SerializeField]
    private int             nNumStandPin;
    /// <summary>
    /// This is the standing count from the previous frame, compared with the current count to see
    /// whether pins are still moving.
    /// </summary>
    private int             nOldStandPin;

    [SerializeField]
    private int             nNumKnocdownPin;

    [SerializeField]
    private Vector3         PinSetPos;

    private int             nAllPinNum;
    [SerializeField]
    private int             nFramePinNum;

    /// <summary>
    /// Holds the next rack's row count minus one, because SetPinRow increments it before building.
    /// The first rack therefore has 4 rows.
    /// </summary>
    private int     START_PIN_ROW = 3;

    //ターン終了時間
    private     float       fDetectStart;
    /// <summary>
    /// fDetectStart and fDetectEnd bound the span during which the standing count has not changed.
    /// Their difference is the quiet time that ends a turn.
    /// </summary>
    private     float       fDetectEnd;

    [SerializeField]
    private     bool        bTurnCheck;
    [SerializeField]
    private     bool        bNextTurn;

    //ピン列の壁のリスポーンするためのもの
    float                   fPosZ_LastColum;
    /// <summary>
    /// Corners of the wall box in world space. A pin outside the box on any axis counts as down.
    /// </summary>
    [SerializeField]
    private     Vector3     PinWallMAX;
    [SerializeField]
    private     Vector3     PinWallMIN;

    // Use this for initialization
    void Start ()
    {
        nNumStandPin        = 0;
        nOldStandPin        = 0;
        nNumKnocdownPin     = 0;
        nAllPinNum          = 0;
        fPosZ_LastColum     = 0;
        PinWallMAX          = Vector3.zero;
        PinWallMIN          = Vector3.zero;

        ResetAllFlag();
        SetPinRow();
    }

    // Update is called once per frame
    void Update ()
    {

        //以下デバッグ
        if(Input.GetKey(KeyCode.S))
        {
            Strike();
        }

        if(Input.GetKey(KeyCode.G) )
        {
            ballObj.GetComponent<Rigidbody>().angularVelocity += new Vector3( 3, 0, -1 );
        }

        if (Input.GetKey(KeyCode.F) )
        {
            ballObj.GetComponent<Rigidbody>().angularVelocity += new Vector3( 3, 0, 1 );
        }

        // The count must be current before CheckPinMovement compares it with nOldStandPin.
        CountStandPin();
        CheckPinMovement();
        UIcontroll.SetCombo( nNumKnocdownPin );

        // The knocked-down count covers only pins still present, so it matches all pins only when
        // none were removed. With 10 pins, 7 removed and the last 3 then knocked down, it is 3
        // while the frame count is 10, so a spare is shown.
        if ( nNumKnocdownPin == nAllPinNum )
        {
            UIcontroll.SetDrawStrike( true );
        }
        else if(nFramePinNum == nAllPinNum)
        {
            UIcontroll.SetDrawSpare( true );
        }
    }

    //フラグのリセット
    private void    ResetAllFlag()
    {
        bTurnCheck = false;
        bNextTurn = false;
        fDetectStart = 0;
        fDetectEnd = 0;
    }

    //ピンのリスポーン
    public void RespawnPin()
    {
        DeleatePin();
        SetPinRow();

        ResetAllFlag();
    }

    //ピンの配置
    private void    SetPinRow()
    {
        float fRatio = 0.925f;

        nAllPinNum = 0;

        // With START_PIN_ROW at 3, the first rack has 4 rows and 1+2+3+4 = 10 pins, and the next
        // has 5 rows and 15 pins.
        START_PIN_ROW++;

        //行方向
        int nC = 0;
        //列方向
        int y = 0;
        //一つ手前側にずらす変数
        float z = 0.0f;

        for ( nC = 0; nC < START_PIN_ROW; nC++ )
        {
            // Rows are sqrt(3)/2 of the spacing fRatio apart, which forms an equilateral triangle.
            // Row 2 sits 1.732*0.925 ≈ 1.60 further along z.
            z = nC * Mathf.Sqrt( 3 ) * fRatio * 0.5f;

            for ( y = 0; y <= nC; y++ )
            {
                GameObject pin = Instantiate( pinPrefab );
                pin.transform.parent = this.transform;
                // Row nC starts at nC*fRatio/2 and steps back by fRatio per pin, which centres
                // each row on PinSetPos.x. Row 1 gives +0.4625 and -0.4625. Pins are raised 1 unit
                // above PinSetPos.y.
                Vector3 vecpin = new Vector3( PinSetPos.x + nC * ( fRatio * 0.5f ) - fRatio * y, PinSetPos.y + 1.0f, PinSetPos.z + z );
                vecpin += this.transform.position;
                pin.transform.position = vecpin;
                pin.transform.localScale = new Vector3( 3, 3, 3 );
                nAllPinNum++;
            }
        }

        //一番後ろの壁の位置決定に使用
        fPosZ_LastColum = PinSetPos.z + z;

        //gatter位置の取得及びセーフティのon
        float   xpos = nC * fRatio + 0.695f;
        // After the loops nC equals the row count, so 4 rows give 4*0.925 + 0.695 = 4.395.
        // gatterlane needs a gatterSafe component.
        gatterlane.GetComponent<gatterSafe>().SetGatterSafePos( xpos );

        //壁の位置を更新
        PinWallMAX.x = PinSetPos.x + nC * ( fRatio * 0.5f ) + 5.0f;
        // With 4 rows both loop counters end at 4. The box then spans PinSetPos.x ± 6.85 (1.85 + 5
        // and 1.85 - 3.7 - 5), y from -5 to 5, and z from 5 before the first row to 5 past the
        // last row.
        PinWallMIN.x = PinSetPos.x + nC * ( fRatio * 0.5f ) - fRatio * y - 5.0f;
        PinWallMAX.y = 5.0f;
        PinWallMIN.y = -5.0f;
        PinWallMAX.z = PinSetPos.z + z + 5.0f;
        PinWallMIN.z = PinSetPos.z - 5.0f;
        // The offset is added last, so the box is in world space, like the pin positions.
        PinWallMAX += this.transform.position;
        PinWallMIN += this.transform.position;

        nNumStandPin = nAllPinNum;
        nNumKnocdownPin = 0;

        SetNowFramePinNum();

        UIcontroll.SetDrawStrike( false );
        UIcontroll.SetDrawSpare( false );
    }

    //ピンを全て除去する
    private void DeleatePin()
    {
        foreach ( pinScript component in this.GetComponentsInChildren<pinScript>() )
        {
            Destroy( component.gameObject );
        }
    }

    //ピンの状態監視メソッド
    private void CountStandPin()
    {
        // The old count is saved before KnockPin can clear more standing flags, so a pin pushed
        // out of the box still shows as a change.
        nOldStandPin = nNumStandPin;
        KnockPin();
        nNumStandPin = 0;
        nNumKnocdownPin = 0;

        //ピンの子供分チェックする
        foreach ( pinScript component in this.GetComponentsInChildren<pinScript>() )
        {
            //チェックしたフラグが立っていたら、プラスする
            if ( component.GetStandFlag() )
            {
                nNumStandPin++;
            }
            else
            {
                nNumKnocdownPin++;
                bTurnCheck = true;
            }
        }

        SetNowFramePinNum();
    }

    private void RemovePin()
    {

        foreach ( pinScript component in this.GetComponentsInChildren<pinScript>() )
        {
            if ( !component.GetStandFlag() )
            {
                Destroy( component.gameObject );
            }
            else
            {
                // Standing pins are put back at their spawn position, upright, with their motion
                // cleared.
                component.FixedPosition();
            }
        }

        ResetAllFlag();
    }

    private void CheckPinMovement()
    {
        //ターンの切り替え処理
        if ( bNextTurn )
        {
            // This runs every frame while bNextTurn is set. Only ResetAllFlag clears the flag,
            // through RespawnPin or RemovePin.
            Ruler.NextTurn();
        }

        if ( !bTurnCheck )
        {
            // The timer starts when the ball passes the last row or enters a gutter. Both stamps
            // start equal, so the quiet time starts at zero.
            if ( ballObj.transform.position.z > fPosZ_LastColum )
            {
                bTurnCheck = true;
                fDetectStart = Time.realtimeSinceStartup;
                fDetectEnd = Time.realtimeSinceStartup;
            }
            //ガターにボールが入った時
            else if(CheckBallGatter())
            {
                bTurnCheck = true;
                fDetectStart = Time.realtimeSinceStartup;
                fDetectEnd = Time.realtimeSinceStartup;
            }
        }
        else
        {
            if ( nNumStandPin == nOldStandPin )
            {
                fDetectEnd = Time.realtimeSinceStartup;
            }
            else
            {
                fDetectStart = Time.realtimeSinceStartup;
                fDetectEnd = Time.realtimeSinceStartup;
            }

            if(CheckBallGatter() )
            {
                // With the ball in a gutter, 2 quiet seconds end the turn, and otherwise 4 are
                // needed. Real time is used, so Time.timeScale has no effect on this timer.
                if( (fDetectEnd - fDetectStart) >= 2.0f )
                {
                    bNextTurn = true;
                }
            }

            if ( ( fDetectEnd - fDetectStart ) >= TURN_END_TIME )
            {
                bNextTurn = true;
            }
        }
    }

    //倒れた本数の取得
    public int GetCollapsedPins()
    {
        return nNumKnocdownPin;
    }

    public int GetStandPins()
    {
        return nNumStandPin;
    }

    //全本数の取得
    public int NowGamePinNum()
    {
        return nAllPinNum;
    }

    //ピンの再配置
    public void RelocatePin()
    {
        //ストライクの場合
        if ( nNumStandPin == 0 )
        {
            // No standing pins means the rack is clear, so a larger rack is built. Otherwise only
            // the fallen pins are removed.
            RespawnPin();
        }
        else
        {
            RemovePin();
        }
    }

    //ストライクデバッグ
    private void Strike()
    {
        foreach ( pinScript component in this.GetComponentsInChildren<pinScript>() )
        {
            component.transform.rotation = Quaternion.Euler( 90, 0, 0 );
        }
    }    

    //ピンのノックダウンを検知する
    private void KnockPin()
    {
        foreach ( pinScript component in this.GetComponentsInChildren<pinScript>() )
        {
            if ( component.GetStandFlag() )
            {
                //ピンが既定のラインを抜けたらピンを倒したことにする
                if ( CheckOverLine( component.transform.position ) )
                {
                    component.SetStandPin( false );
                    // A pin pushed out gets an x spin of 3 on that frame. After that, while it is
                    // down, its spin is set to 1 every frame.
                    component.GetComponent<Rigidbody>().angularVelocity = new Vector3( 3, 0, 0 );
                }
            }
            else
            {
                component.GetComponent<Rigidbody>().angularVelocity = new Vector3( 1, 0, 0 );
            }
        }
    }

    //ピンの全体の範囲からはみ出したとき
    private bool    CheckOverLine( Vector3 cPos )
    {
        // Being out on any single axis is enough. With 4 rows, a pin 7 units to the side of
        // PinSetPos.x is past the 6.85 limit.
        return CheckXLine( cPos.x ) || CheckYLine( cPos.y ) || CheckZLine( cPos.z );
    }

    //横壁（横ライン）を越えた時
    private bool    CheckXLine( float x )
    {
        return x > PinWallMAX.x || x < PinWallMIN.x;
    }

    //縦壁（地面と落とされるまでのライン）を越えた時
    private bool    CheckYLine( float y )
    {
        return y > PinWallMAX.y || y < PinWallMIN.y;
    }

    //前後の壁を越えた時
    private bool    CheckZLine( float z )
    {
        return z > PinWallMAX.z || z < PinWallMIN.z;
    }

    public int      GetNowFramePinNum()
    {
        return nFramePinNum;
    }

    private void    SetNowFramePinNum()
    {
        // For example, 10 pins with 3 standing gives 7.
        nFramePinNum = nAllPinNum - nNumStandPin;
    }
    
    //ボールがガターに入ったかどうか
    private bool    CheckBallGatter()
    {
        //ガターライン内かどうかを判定するための取得
        Vector3     ballPos = ballObj.transform.position;

        // Only x is compared. The ball is in a gutter when it is left of the child named Left or
        // right of the child named Right, whatever its z. With neither child present the result is
        // false.
        float       lanePos = ballPos.x;

        //ガター左右のラインが存在するかどうかを全検索
        foreach ( Transform component in gatterlane.GetComponentsInChildren<Transform>() )
        {
            //左
            if ( component.name == "Left" )
            {
                Vector3     posleft = component.transform.position;

                //左ガターライン内にあるかどうか
                if ( posleft.x > lanePos )
                {
                    return true;
                }
            }

            //右
            if ( component.name == "Right" )
            {
                Vector3     posright = component.transform.position;

                //右ガターライン内にあるかどうか
                if ( posright.x < lanePos)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
