/*
 * Displays a result panel that starts hidden, shows whatever text is written into it, and offers
 * two buttons: one reloads the "Game" scene and the other loads the "Title" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResultView : MonoBehaviour
{
    [SerializeField]
    private Text column = null;

    [SerializeField]
    private Button reStart = null;

    [SerializeField]
    private Button quit = null;
    
    void Start()
    {
        //各ボタンにリスナ登録
        reStart.onClick.AddListener(ReStartGame);
        quit.onClick.AddListener(QuitGame);
        //起動時は非表示
        Close();
    }

    void Update()
    {

    }
    //パネルを開く
    public void Open()
    {
        gameObject.SetActive(true);
    }

    //パネルを閉じる
    public void Close()
    {
        gameObject.SetActive(false);
    }

    //パネル表示のオンオフを切り替える
    public void Switch()
    {
        // XOR with true flips activeSelf, so an open panel closes and a closed one opens.
        gameObject.SetActive(gameObject.activeSelf ^ true);
    }

    //文書をパネルに書き込む関数
    public void Write(string article)
    {
        column.text = article;
    }

    //リスタートボタンのリスナ
    void ReStartGame()
    {
        SceneManager.LoadScene("Game");
    }

    //ゲーム終了ボタンのリスナ
    void QuitGame()
    {
        // The quit button goes back to the Title scene rather than exiting the application.
        SceneManager.LoadScene("Title");
    }
}
