using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// スキルの数を管理する
/// Gameへの移行時の重複削除
/// </summary>
public class SkillDatabase : MonoBehaviour
{
    /// <summary>
    /// The order matches skill slots 0, 1 and 2 in SkillManager for the first three entries.
    /// </summary>
    public enum SkillDataList{
        Giant,              //Q(bachibach)
        Split,              //W(wild Fire)
        Continuity,         //E(spred)   
        Homing,             //残
        Heal,               //残
        BigPin,             //実装不可能(コライダーが凹み付きを評価出来ない)
    }

    //スキル本体
    //getter & setterを設定すると危険(削除される可能性)を防ぐためにprivateに設定する事を推奨
    //更新する必要がある時はメソッドを作って変更を行う
    [SerializeField]
    private GameObject[]                        skills;

    //システムデータベース
    private Dictionary<int, GameObject>         skillDatabase   = new Dictionary<int, GameObject>();
    /// <summary>
    /// Only grows, so keys are never reused within a session.
    /// </summary>
    private int                                 registryNumber  = 0;

    //ユーザーデータベース
    private Dictionary< int, GameObject>        userSkillDatabase   = new Dictionary<int, GameObject>();
    private int                                 userSkillNumber     = 0;

    /// <summary>
    /// Kept alive across scene loads. A copy in a scene loaded later removes itself, so only the
    /// first one stays.
    /// </summary>
    private void Awake()
    {
        //既に引き継がれているデータベースがあれば重複を削除する
        if ( FindObjectsOfType<SkillDatabase>().Length > 1 )
        {
            Destroy( gameObject );
            return;
        }

        //次のシーンに引き継いでいく用に独立させる
        DontDestroyOnLoad( gameObject );
    }

    private void OnDestroy()
    {
        Destroy( gameObject );
    }

    // Use this for initialization
    void Start ()
    {
        //使用できるスキルの数を取得して入力
        for ( int i = 0;i < skills.Length;i++)
        {             
            // Keys are assigned in array order starting at 0, so the key equals the array index.
            Registry( skills[i] );
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    //スキルのデータをデータベースに登録する
    private void    Registry( GameObject skill )
    {
        //スキルデータを辞書配列に登録(動的に登録可能)
        skillDatabase[registryNumber] = skill;
        //登録するときに番号も増やす
        ++registryNumber;
    }

    private void    RegistryUserDatabase( GameObject skill )
    {
        //ユーザーデータベースにスキルを登録する
        userSkillDatabase[userSkillNumber] = skill;

        //次に登録する番号を増やしておく
        ++userSkillNumber;
    }

    private void    LoadFromCloudUserData()
    {
    }

    //DBに格納されているスキルを取得
    private GameObject[]   GetAllSkills()
    {
        return  skills;
    }
}
