/*
 * Ends a turn by adding the knocked-over pins to the score, then asking MissionManager whether
 * this stage's mission is met. If it is, the round goes up. When the round reaches the stage
 * count, the result is shown; otherwise the mission text moves to the new stage. The pins then
 * respawn. If the mission is not met, the pins are relocated instead. Every turn ends by handing
 * the main ball back to the controller, resetting it and opening the information view.
 */
using UnityEngine;

/// <summary>
/// ターン終了時のスコア加算、ミッション判定、ステージの進行を行う
/// </summary>
public class GameRuler : MonoBehaviour
{
    [SerializeField]
    private pinSpawner              pinSpawner;
    [SerializeField]
    private MissionManager          missionManager;
    [SerializeField]
    private MissionViewer           missionViewer;
    [SerializeField]
    private UIController            uiController;
    [SerializeField]
    private GameParameter           gameParameter;
    [SerializeField]
    private BallController          ballController;
    [SerializeField]
    private UserInfomationViewer    infomationViewer;
    [SerializeField]
    private GameObject              ball;

    //ターンの切り替え処理
    public void NextTurn()
    {
        //倒したピンをスコアに加算
        gameParameter.UserScore += pinSpawner.GetCollapsedPins();

        //ミッションをクリアしたら次のステージへ
        if ( missionManager.CheckExecMission( gameParameter.GameRound ) )
        {
            gameParameter.GameRound++;

            //最後のステージなら結果を表示する
            if ( gameParameter.GameRound >= missionManager.GetStageNum() )
            {
                uiController.ShowResult( "Score : " + gameParameter.UserScore );
            }
            else
            {
                missionViewer.ChangeMissionIndex( gameParameter.GameRound );
            }

            pinSpawner.RespawnPin();
        }
        else
        {
            pinSpawner.RelocatePin();
        }

        //ボールを初期位置に戻す
        ballController.SetControllBallObj( ball );
        ballController.RocateInit();

        infomationViewer.Open();
    }
}
