/*
 * Lets the player slide the controlled ball along x, throw it and fire the skills that are
 * switched on. Start hands Down, Press, Release, MouseSave and InitMouseData to the InputManager,
 * which stores them in PCInput. Down takes hold only inside the low move zone and not after a
 * throw. Press follows the pointer while the ball is held, and Release pushes the ball along the
 * saved drag. RocateInit, which GameRuler calls at the end of each turn, puts the ball back and
 * allows the next throw.
 */
using UnityEngine;

/// <summary>
/// ボールの移動、投球、必殺技の実行を行う
/// </summary>
public class BallController : MonoBehaviour
{
    //スキルとして実行するメソッドのデリゲート型
    public delegate void SkillMethod();

    //操作中のボール
    public GameObject       selectedBallObj;

    [SerializeField]
    private InputManager    inputManager;
    [SerializeField]
    private VectorSaver     vectorSaver;
    [SerializeField]
    private GameParameter   gameParameter;
    [SerializeField]
    private SkillManager    skillManager;

    //左右に動かせる幅
    [SerializeField]
    private float           moveRange = 3.0f;

    //初期位置と大きさ
    private Vector3         startPos;
    private Vector3         startScale;

    //投げた時の力
    private Vector3         force;

    //ボールを掴んでいるか
    private bool            bHold;
    //戻されてから投げたか
    private bool            bThrow;

    //スロット毎のスキル
    private SkillMethod[]   skillMethods = new SkillMethod[3];

    // Use this for initialization
    void Start ()
    {
        startPos    = selectedBallObj.transform.localPosition;
        startScale  = selectedBallObj.transform.localScale;

        inputManager.SetExecInputDown( Down );
        inputManager.SetExecInputPress( Press );
        inputManager.SetExecInputRelease( Release );
        inputManager.SetExecInputMouseSave( MouseSave );
        inputManager.SetExecInputInitMouseData( InitMouseData );
    }

    //マウスがボールを動かせる範囲にあるか
    private bool    InMoveZone()
    {
        // Screen y counts up from the bottom; with the default 0.3 and a screen 1080 high, the
        // zone is every y below 324.
        return Input.mousePosition.y < Screen.height * gameParameter.HeightScrollPercentage;
    }

    //ボールを掴む
    private void    Down()
    {
        if ( InMoveZone() && !bThrow )
        {
            bHold = true;
        }
    }

    //ボールを左右に動かす
    private void    Press()
    {
        if ( bHold && InMoveZone() )
        {
            Vector3 pos = selectedBallObj.transform.localPosition;
            // The pointer's x is mapped to -1..1 across the screen and scaled by moveRange; for
            // example, x 1440 of 1920 gives 0.5 * 3 = 1.5 right of startPos, and x 0 gives 3 left.
            pos.x = startPos.x + ( Input.mousePosition.x / Screen.width * 2.0f - 1.0f ) * moveRange;
            selectedBallObj.transform.localPosition = pos;
        }
    }

    //ドラッグした方向に投げる
    private void    Release()
    {
        if ( !bHold )
        {
            return;
        }

        Vector3 drag = vectorSaver.GetDirection();
        // The drag's screen x and y become world x and z and are normalized, so only the drag's
        // direction counts; the result is scaled by PlayerPower and shifted by UserHelperPower, so
        // a drag of (0, 100) with power 250 and no help gives (0, 0, 250).
        force = new Vector3( drag.x, 0, drag.y ).normalized * gameParameter.PlayerPower + gameParameter.UserHelperPower;
        selectedBallObj.GetComponent<Rigidbody>().AddForce( force );

        bHold   = false;
        // bThrow keeps Down from taking hold again until RocateInit clears it, so the ball can be
        // thrown once per reset.
        bThrow  = true;
    }

    private void    MouseSave()
    {
        vectorSaver.SavePosition( Input.mousePosition );
    }

    private void    InitMouseData()
    {
        vectorSaver.InitVectorList();
    }

    //投げた時の力の取得
    public Vector3  GetForce()
    {
        return force;
    }

    //スロットのスキルを登録する
    public void     SetSkillMethod( SkillMethod method, int index )
    {
        skillMethods[index] = method;
    }

    //onになっているスキルを実行する
    public void     ActiveDeathBlow()
    {
        // Runs each slot whose flag SkillManager reports as on, then clears the flags so the
        // chosen skills fire once per activation.
        for ( int i = 0; i < skillMethods.Length; i++ )
        {
            if ( skillManager.GetSkillFrag( i ) )
            {
                skillMethods[i]();
            }
        }

        skillManager.SkillFragOff();
    }

    //操作するボールを変更する
    public void     SetControllBallObj( GameObject ball )
    {
        selectedBallObj = ball;
    }

    //操作中のボールを初期位置に戻す
    public void     RocateInit()
    {
        selectedBallObj.transform.localPosition = startPos;
        selectedBallObj.transform.localScale    = startScale;

        Rigidbody   rigidbody = selectedBallObj.GetComponent<Rigidbody>();
        rigidbody.velocity          = Vector3.zero;
        rigidbody.angularVelocity   = Vector3.zero;

        bHold   = false;
        bThrow  = false;
    }
}
