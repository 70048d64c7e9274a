/*
 * Shows the text of the active mission in a UI Text and hides itself until it is shown again.
 * Start begins the mission in the mission manager, hooks the mission button to close this widget,
 * and then closes it, so the widget starts hidden. Each frame the text is refreshed from the
 * mission at missionIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionViewer : MonoBehaviour
{
    [SerializeField]
    private MissionManager  missionManager;
    [SerializeField]
    private Text            missionColumn;
    [SerializeField]
    private InputManager    inputManager;

    //missionManager.GetExecMissionColums()の引数を格納する
    private int             missionIndex;

	/// Use this for initialization
	void Start ()
    {
        missionManager.StartMission();

        inputManager.SetExecInputMissionWidgetButton(CloseMission);

        CloseMission();
    }

    // Update is called once per frame
    void Update ()
    {
        // Unity only runs Update while this object is active, so the text is refreshed only while
        // the widget is shown.
        WriteMissionColumn();
	}

    //ミッション説明の書き込み処理
    private void WriteMissionColumn()
    {
        string missionStr   = missionManager.GetExecMissionColums( missionIndex );

        missionColumn.text  = missionStr;
    }

    //書き込みインデックスを変更する
    public void ChangeMissionIndex( int index )
    {
        missionIndex = index;
    }

    public void    ShowMission()
    {
        gameObject.SetActive( true );
    }

    public void    CloseMission()
    {
        gameObject.SetActive( false );
    }
}
