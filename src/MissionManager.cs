/*
 * Keeps missions as predicates with their descriptions, numbered in registration order, and maps
 * each stage to the number of the mission it uses, so one mission can serve several stages.
 * CheckExecMission answers false before StartMission has been called and for any stage at or past
 * stageNum; otherwise it runs that stage's predicate.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ミッションの登録と、ステージ毎のミッションの実行を行う
/// </summary>
public class MissionManager : MonoBehaviour
{
    //ミッションをクリアしたかを返すメソッドのデリゲート型
    public delegate bool MissionMethod();

    //登録されたミッション(登録順に0から)
    private List<MissionMethod> missions        = new List<MissionMethod>();
    private List<string>        missionColumns  = new List<string>();

    //各ステージで実行するミッションの番号
    private int[]               execMissionNumbers = new int[0];
    private int                 stageNum;

    //ミッションの開始フラグ
    private bool                bStart;

    //ミッションとその説明を登録する
    public void     RegistryMissionAddMissionColumn( MissionMethod method, string column )
    {
        missions.Add( method );
        missionColumns.Add( column );
    }

    //各ステージで実行するミッションの番号とステージ数を登録する
    public void     RegistryExecuteMissionNumber( int[] numbers, int stageNum )
    {
        execMissionNumbers  = numbers;
        this.stageNum       = stageNum;
    }

    public void     StartMission()
    {
        bStart = true;
    }

    //ステージのミッション説明の取得
    public string   GetExecMissionColums( int index )
    {
        // Unlike CheckExecMission, this neither waits for StartMission nor checks stageNum, so an
        // index past the numbers array throws.
        return missionColumns[execMissionNumbers[index]];
    }

    //ステージのミッションをクリアしたか
    public bool     CheckExecMission( int index )
    {
        if ( !bStart || index >= stageNum )
        {
            return false;
        }

        return missions[execMissionNumbers[index]]();
    }

    public int      GetStageNum()
    {
        return stageNum;
    }
}
