/*
 * Tracks three skill on/off flags and lets the skill-slot buttons buy a skill with health. Start
 * clears the flags, gives the ball controller the three skill actions and registers the paid
 * callbacks with the viewer's slots, both using indices 0 to 2. Every frame the flags are mirrored
 * onto named effect objects under each main ball. The Switch methods toggle a flag at no cost, and
 * SkillFragOff clears all three.
 */
using UnityEngine;

public class SkillManager : MonoBehaviour
{
    [SerializeField]
    private GameObject      mainBall;
    [SerializeField]
    private BallController  controller;
    [SerializeField]
    private SpritBall       sprit;
    [SerializeField]
    private RapidFireBall   rapidFire;
    [SerializeField]
    private GiantBall       giant;

    [SerializeField]
    private SkillViewer     skillViewer;

    [SerializeField]
    private HealthController hpBar;

    private readonly int        SKILL_COST_1    = 15;
    private readonly int        SKILL_COST_2    = 25;
    private readonly int        SKILL_COST_3    = 50;
    //現在のスキルの ON OFF
    [SerializeField]
    bool[]                  SkillOn         = new bool[3];

    //スキルがonかどうかを判定(スキルを実行するかの判定にも使用）
    public bool             GetSkillFrag( int nNo )
    {
        // Index 0, 1 and 2 match the order used in Start for both the controller and the slots.
        return SkillOn[nNo];
    }

    // Use this for initialization
    void Start ()
    {
        SkillOn[0] = false;
        SkillOn[1] = false;
        SkillOn[2] = false;

        controller.SetSkillMethod( giant.SetGiant, 0 );
        controller.SetSkillMethod( sprit.SetSprit, 1 );
        controller.SetSkillMethod( rapidFire.SetRapidFire, 2 );

        skillViewer.RegistrySlotCallbackMethod( SkillFragOn1, 0 );
        skillViewer.RegistrySlotCallbackMethod( SkillFragOn2, 1 );
        skillViewer.RegistrySlotCallbackMethod( SkillFragOn3, 2 );

    }

	// Update is called once per frame
	void Update ()
    {
        //ボールにあるスキルエフェクトの有効可否を切り替える
        foreach(Transform component in mainBall.GetComponentsInChildren<Transform>( true ))
        {
            // The original ball and instantiated copies are matched by name, and inactive children
            // are included, so hidden clones are updated too. Each match needs a DeathBlowPlayer
            // below it, because skillin is used without a check.
            if(component.name == "MainBall" || component.name == "MainBall(Clone)")
            {
                DeathBlowPlayer     skillin = component.GetComponentInChildren<DeathBlowPlayer>( true );

                foreach ( Transform skill in skillin.GetComponentsInChildren<Transform>( true ) )
                {
                    //非アクティブ状態でも対象として抽出する
                    if ( skill.name == "bachibachi" )
                    {
                        skill.gameObject.SetActive( SkillOn[0] );
                    }

                    if ( skill.name == "Spred" )
                    {
                        skill.gameObject.SetActive( SkillOn[1] );
                    }

                    if ( skill.name == "WildFire" )
                    {
                        skill.gameObject.SetActive( SkillOn[2] );
                    }


                }

                // The container is active only while at least one flag is set, so with all three
                // flags off every effect stays hidden.
                skillin.gameObject.SetActive( ( SkillOn[0] || SkillOn[1] || SkillOn[2] ) );
            }
        }
    }

    //一つ目のスキルの状態を切り替える
    public void        SwitchSkillFrag1()
    {
        // XOR with true flips the flag, with no health cost.
        SkillOn[0]      ^= true;
    }

    //二つ目のスキルの状態を切り替える
    public void        SwitchSkillFrag2()
    {
        SkillOn[1]      ^= true;
    }

    //三つ目のスキルの状態を切り替える
    public void        SwitchSkillFrag3()
    {
        SkillOn[2]      ^= true;
    }

    
    //スキルを使うフェーズをonにしたすべてのフラグを切る
    public void     SkillFragOff()
    {
        Debug.Log("スキルオフ");
        SkillOn[0] = false;
        SkillOn[1] = false;
        SkillOn[2] = false;
    }

    private void    SkillFragOn1()
    {
        if ( !SkillOn[0] )
        {
            // The flag takes the result of AddHealth, so it turns on only when that call returns
            // true. Skill 1 asks for a change of -15. A skill that is already on is not charged
            // again.
            SkillOn[0] = hpBar.AddHealth(-SKILL_COST_1);
        }
    }

    private void    SkillFragOn2()
    {
        if ( !SkillOn[1] )
        {
            SkillOn[1] = hpBar.AddHealth(-SKILL_COST_2);
        }
    }

    private void    SkillFragOn3()
    {
        if ( !SkillOn[2] )
        {
            SkillOn[2] = hpBar.AddHealth(-SKILL_COST_3);
        }
    }

}
