/*
 * Keeps health between 0 and maxHealth and shows it as the fill of the bar Image.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 体力の管理とバーの表示を行う
/// </summary>
public class HealthController : MonoBehaviour
{
    [SerializeField]
    private Image   bar;
    [SerializeField]
    private int     maxHealth = 100;

    private int     health;

    // Use this for initialization
    void Start ()
    {
        health = maxHealth;
    }

    //体力を増減させる(足りない時は変化させずにfalseを返す)
    public bool AddHealth( int value )
    {
        // A cost larger than what remains is refused and leaves health unchanged: at 20, -30
        // returns false, while +30 at 90 clamps to 100 and fills the bar to 1.
        if ( health + value < 0 )
        {
            return false;
        }

        health += value;

        if ( health > maxHealth )
        {
            health = maxHealth;
        }

        bar.fillAmount = (float)health / maxHealth;

        return true;
    }
}
