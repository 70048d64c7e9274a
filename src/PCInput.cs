/*
 * Reads left-mouse and Escape input each frame and forwards it to the public delegate fields, then
 * tracks a left-button drag to classify it as a flick. Within a frame the release, hold and press
 * delegates run in that order. A press also fires the mission and info delegates. The delegates
 * are invoked directly, so every one used here must be assigned before the first Update runs.
 */
using UnityEngine;

public class PCInput : MonoBehaviour
{
    //入力検知からメソッドを実行するまでのデリゲート型
    public delegate void InputMethod();

    //押した時に起動するメソッドを設定する
    public InputMethod  inputDown;
    //押しているときに起動するメソッドを設定する
    public InputMethod  inputPress;
    //離した時に起動するメソッドを設定する
    public InputMethod  inputRelease;
    //キー入力を検知するメソッドを設定する
    public InputMethod  inputDeathBlow;
    //押した時に起動するメソッドを設定する
    public InputMethod  inputOpenOptionWindow;
    //マウスの座標値を保存するメソッドを設定する
    public InputMethod  inputMouseSave;
    //マウスの座標値を保存したものを初期化する
    public InputMethod  inputInitMouseData;
    //ミッションウィジェットを開く
    public InputMethod  inputMissionButton;
    //Windows実行の場合注意の必要があるかもしれない、特殊操作説明
    //「説明書を開く」みたいなものは、ボタンで開く
    public InputMethod  inputInfoButton;

    //フリック操作
    private Vector3     touchStartPos;
    private Vector3     touchEndPos;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        //左クリック
        if ( Input.GetMouseButtonUp( 0 ) )
        {
            //releaseが登録されていたらメソッドを実行する
            inputRelease();
            inputInitMouseData();
        }

        // GetMouseButton is also true on the frame the button goes down, so in that frame the hold
        // delegates run before the press delegates below.
        if ( Input.GetMouseButton( 0 ) )
        {
            //pressが登録されていたらメソッドを実行する
            inputPress();
            inputMouseSave();
            
        }

        if ( Input.GetMouseButtonDown( 0 ) )
        {
            //pressが登録されていたらメソッドを実行する
            inputDown();
            // Mission and info delegates fire once on the press, not every frame it is held.
            inputMissionButton();
            inputInfoButton();
        }

        //右クリック
        if ( Input.GetMouseButtonDown( 1 ) )
        {
        }

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            inputOpenOptionWindow();
        }

        Flick();
    }

    private void Flick()
    {
        if ( Input.GetKeyDown( KeyCode.Mouse0 ) )
        {
            // Mouse0 follows the left button, so the start point is taken on the same frame that
            // inputDown fires.
            touchStartPos = new Vector3( Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z );
        }

        if ( Input.GetKeyUp( KeyCode.Mouse0 ) )
        {
            //tap用判定
            touchEndPos = new Vector3( Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z );
            GetDirection();
        }
    }

    /// <summary>
    /// Picks the dominant axis and then applies a 30-pixel threshold. A drag of (50, 10) is right,
    /// (20, 5) stays None, and equal magnitudes such as (0, 0) give touch.
    /// </summary>
    private void    GetDirection()
    {
        float   fDiffX   = touchEndPos.x - touchStartPos.x;
        float   fDiffY   = touchEndPos.y - touchStartPos.y;

        string  dirStr  = "None";
        //横移動
        if ( Mathf.Abs( fDiffY ) < Mathf.Abs( fDiffX ) )
        {
            if ( 30.0f < fDiffX )
            {
                dirStr = "right";
            }
            else if ( -30.0f > fDiffX )
            {
                dirStr = "left";
            }
        }
        //縦移動
        else if ( Mathf.Abs( fDiffX ) < Mathf.Abs( fDiffY ) )
        {
            if ( 30.0f < fDiffY )
            {
                dirStr = "up";
            }
            else if ( -30.0f > fDiffY )
            {
                dirStr = "down";
            }

        }
        else
        {
            dirStr = "touch";
        }

        switch ( dirStr )
        {
            case "up":
                break;
            case "down":
                break;
            case "right":
                break;
            case "left":
                break;
            case "touch":
                break;
        }
    }
}
