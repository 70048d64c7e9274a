/*
 * Registers three missions with the mission manager at startup and then chooses which registered
 * missions run. Each mission is a pass check paired with its description text. Each check reads
 * the pin spawner's current-frame count of knocked-down pins and compares it with a fixed
 * threshold of 1, 5 or 10.
 */
using UnityEngine;

/**********************************************************
 *  各ミッションの設定項目
 *  ステージ数,メソッドの登録,ミッション説明の登録を行う
 *  登録の際、入力順で登録されるので、注意する
 *********************************************************/
public class MissionStructer : MonoBehaviour
{
    [SerializeField]
    private MissionManager  missionManager;
    [SerializeField]
    private pinSpawner      pinSpawner;

	// Use this for initialization
	void Start ()
    {
        //それぞれのステージに対し、ステージクリアしているかのメソッドを登録する
        missionManager.RegistryMissionAddMissionColumn(Break1PinsMission, "ピンを1本倒せ!!");
        missionManager.RegistryMissionAddMissionColumn(Break5PinsMission, "ピンを5本倒せ!!");
        // This third registration pairs the 10-pin check with its text, just as the two calls
        // above it do.
        missionManager.RegistryMissionAddMissionColumn(Break10PinsMission,"ピンを10本倒せ!!");

        //実行するミッションの番号を指定する
        missionManager.RegistryExecuteMissionNumber(new int[] { 0 }, 1);
    }
	
	// Update is called once per frame
	void Update ()
    {  
	}

    //ピンを1本倒せ
    private bool Break1PinsMission()
    {
        Debug.Log( "ミッション成功かどうか確認中(ミッション1):倒れたピンの数" + pinSpawner.GetNowFramePinNum() );

        // The spawner's count is all pins in the rack minus the standing ones. For example, 4 pins
        // down passes this 1-pin check but fails the 5-pin one.
        if ( pinSpawner.GetNowFramePinNum() >= 1 )
        {
            return true;
        }

        return false;
    }

    //ピンを5本倒せ
    private bool Break5PinsMission()
    {
        Debug.Log( "ミッション成功かどうか確認中(ミッション2):倒れたピンの数" + pinSpawner.GetNowFramePinNum() );

        if ( pinSpawner.GetNowFramePinNum() >= 5 )
        {
            return true;
        }

        return false;
    }

    //ピンを10本倒せ
    private bool Break10PinsMission()
    {
        Debug.Log( "ミッション成功かどうか確認中(ミッション3):倒れたピンの数" + pinSpawner.GetNowFramePinNum() );

        if ( pinSpawner.GetNowFramePinNum() >= 10 )
        {
            return true;
        }

        return false;
    }
}
