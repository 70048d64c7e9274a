/*
 * Title-screen buttons that load the Game or rule scene by name. The click listeners are added
 * once, in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// シーンの変更を行なう
/// </summary>
public class SceneSelecter : MonoBehaviour
{
    [SerializeField]
    private Button      toGameScene;
    [SerializeField]
    private Button      toDesciptor;

    // Use this for initialization
    void Start ()
    {
        // The scene names must exist in the build settings, or LoadScene fails when the button is
        // clicked.
        toGameScene.onClick.AddListener( () => ToGameScene() );
        toDesciptor.onClick.AddListener( () => ToDescriptor() );
    }



    //ゲーム
    public void ToGameScene()
    {
        /*Scene変更*/
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
    }

    //説明画面に飛ぶ
    public void ToDescriptor()
    {
        /*Scene変更*/
        UnityEngine.SceneManagement.SceneManager.LoadScene("rule");
    }
}
