/*
 * Option screen that edits the height-scroll percentage and the player power with immediate-mode
 * sliders. Start copies the current values from GameParameter, registers ShowWidget for the
 * option-window input, wires the close and title buttons, and then hides the object. While the
 * object is active, OnGUI draws labels and sliders that change the local copies, and Update writes
 * those copies back into GameParameter every frame. The volume slider value is kept only in the
 * public field.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// オプション画面の制御を行うスクリプト
/// </summary>
public class OptionController : MonoBehaviour
{
    public float            hSliderValue;

    //現在移動中の高さ(gameparamの初期化取得現値)
    private float           moveHeightPercentage;

    //プレイヤーの 攻撃力
    private float           playerPower;

    [SerializeField]
    private GameParameter   gameParameter;

    [SerializeField]
    private InputManager    inputManager;

    //オプション画面を閉じるボタン
    [SerializeField]
    private Button          closeWidgetButton;

    [SerializeField]
    private Button          quitGameButton;

    [SerializeField]
    private AudioClip       audio;


    // Use this for initialization
    void Start()
    {
        // Seeding from GameParameter keeps the first Update from overwriting the stored values
        // with zero.
        moveHeightPercentage = gameParameter.HeightScrollPercentage;
        playerPower = gameParameter.PlayerPower;
        inputManager.SetExecInputOpenOptionWindow(ShowWidget);
        closeWidgetButton.onClick.AddListener(CloseWidget);
        quitGameButton.onClick.AddListener(ToTitle);

        // Hiding comes after the listeners are wired, so the option-window input registered above
        // can still reopen the screen.
        CloseWidget();
    }

    // Update is called once per frame
    void Update()
    {
        //GUIの結果を反映
        gameParameter.HeightScrollPercentage = moveHeightPercentage;
        gameParameter.PlayerPower = playerPower;
    }

    //GUI描画
    private void OnGUI()
    {
        // Layout scales with the screen. Rows are 5% of the height apart around the vertical
        // centre, and sliders span 70% of the width starting at 15%. For example, a
        // 1000-pixel-high screen puts the rows 50 pixels apart.
        Vector2     screenCenter    = new Vector2( Screen.width * 0.5f, Screen.height * 0.5f );

        //slider間の間隔
        float intarval = Screen.height * 0.05f;

        //スライダーの幅
        float width = Screen.width * 0.7f;

        //スライダーの開始位置
        float xpos = Screen.width * 0.15f;

        //テキスト
        GUI.Label(new Rect( xpos, screenCenter.y - intarval * 3.0f, width, width * 0.2f), "MoveHightPercentage :" + moveHeightPercentage );

        //スライダー(移動の高さ)
        moveHeightPercentage = GUI.HorizontalSlider(new Rect(xpos, screenCenter.y - intarval * 2.0f, width, width * 0.2f), moveHeightPercentage, 0.0f, 1.0f);

        GUI.Label(new Rect( xpos, screenCenter.y - intarval * 1.0f, width, width * 0.2f), "PlayerPower:" + playerPower);

        //スライダー(プレイヤーの攻撃力)
        playerPower = GUI.HorizontalSlider(new Rect(xpos, screenCenter.y, width, width * 0.2f), playerPower, 0, 500);


        GUI.Label(new Rect(xpos, screenCenter.y + intarval * 1.0f, width, width * 0.2f), "Volume :" + hSliderValue);

        //スライダー(音量)
        hSliderValue = GUI.HorizontalSlider(new Rect(xpos, screenCenter.y + intarval * 2.0f, width, width * 0.2f), hSliderValue, 0.0f, 1.0f);
    }

    private void    ToTitle()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
    }

    //オプション画面を開く
    public void ShowWidget()
    {
        gameObject.SetActive( true );
    }

    private void    CloseWidget()
    {
        gameObject.SetActive(false);
    }
}
