/*
 * Shows the stage number and the count of standing pins, refreshing the text every frame. It hides
 * itself after being visible for more than three seconds. Start gives Close to the input manager
 * as a callback, so input can also hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserInfomationViewer : MonoBehaviour
{
    [SerializeField]
    private InputManager inputManager;
    [SerializeField]
    private GameParameter gameParameter;
    [SerializeField]
    private pinSpawner pinSpawner;
    [SerializeField]
    private Text mainColumn;
    [SerializeField]
    private Text mainArticle;

    private const int showTime = 3;
    private float currentTime;
    
    // Start is called before the first frame update
    void Start()
    {
        inputManager.SetExecInputInfomationWidget( Close);
    }

    // Update is called once per frame
    void Update()
    {
        WriteColumn();
       
        currentTime += Time.deltaTime;

        // After Switch hides the object, Unity stops calling Update on it, so it stays hidden
        // until Open or Switch is called from elsewhere.
        if( currentTime > showTime){
            
            Switch();

            currentTime = 0.0f;
        }
    }


    private void WriteColumn(){
        // The round is shown plus one, so round 0 reads as "Stage 1".
        mainColumn.text =  "Stage " + (gameParameter.GameRound+1);
        mainArticle.text = pinSpawner.GetStandPins() + "pin";
    }
    /// <summary>
    /// 表示する
    /// </summary>
    public void Open()
    {
        this.gameObject.SetActive(true);
    }


    /// <summary>
    /// 非表示にする
    /// </summary>
    public void Close()
    {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// 表示/非表示を切り替える。
    /// </summary>
    public void Switch()
    {
        this.gameObject.SetActive( this.gameObject.activeSelf ^ true);    //XOR
    }
}
