/*
 * Passes each callback straight into a field of PCInput, one setter per kind of input. Registering
 * again replaces the earlier callback instead of adding to it. BallController registers its five
 * handlers through these setters in its Start. pcInput must be assigned before any setter runs, or
 * the call throws.
 */
using UnityEngine;

/// <summary>
/// 入力時に実行するメソッドをPCInputに登録する
/// </summary>
public class InputManager : MonoBehaviour
{
    [SerializeField]
    private PCInput     pcInput;

    //押した時
    public void SetExecInputDown( PCInput.InputMethod method )
    {
        pcInput.inputDown = method;
    }

    //押している時
    public void SetExecInputPress( PCInput.InputMethod method )
    {
        pcInput.inputPress = method;
    }

    //離した時
    public void SetExecInputRelease( PCInput.InputMethod method )
    {
        pcInput.inputRelease = method;
    }

    //マウスの座標値の保存
    public void SetExecInputMouseSave( PCInput.InputMethod method )
    {
        pcInput.inputMouseSave = method;
    }

    //保存したマウスの座標値の初期化
    public void SetExecInputInitMouseData( PCInput.InputMethod method )
    {
        pcInput.inputInitMouseData = method;
    }

    //オプション画面を開く
    public void SetExecInputOpenOptionWindow( PCInput.InputMethod method )
    {
        pcInput.inputOpenOptionWindow = method;
    }

    //ミッションウィジェット
    public void SetExecInputMissionWidgetButton( PCInput.InputMethod method )
    {
        pcInput.inputMissionButton = method;
    }

    //ステージ情報のウィジェット
    public void SetExecInputInfomationWidget( PCInput.InputMethod method )
    {
        pcInput.inputInfoButton = method;
    }
}
