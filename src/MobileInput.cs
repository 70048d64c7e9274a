using UnityEngine;

public class MobileInput : MonoBehaviour
{
    //入力検知からメソッドを実行するまでのデリゲート型
    public delegate void InputMethod();

    //押した時に起動するメソッドを設定する
    public InputMethod  inputDown;
    //押しているときに起動するメソッドを設定する
    public InputMethod  inputPress;
    //離した時に起動するメソッドを設定する
    public InputMethod  inputRelease;
    //押した時に起動するメソッドを設定する
    public InputMethod  inputDeathBlow;
    //押した時に起動するメソッドを設定する
    public InputMethod  inputOpenOptionWindow;
    //マウスの座標値を保存するメソッドを設定する
    public InputMethod  inputMouseSave;
    //マウスの座標値を保存したものを初期化する
    public InputMethod  inputInitMouseData;
    //ミッションウィジェットを開く
    public InputMethod  inputMissionButton;
    /// <summary>
    /// Unlike the other delegates this one has no comment; the PCInput copy calls it when the left
    /// button goes down.
    /// </summary>
    public InputMethod  inputInfoButton;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
