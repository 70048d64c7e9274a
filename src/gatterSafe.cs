/*
 * Places every child named Left at -xpos and every child named Right at +xpos on local x, keeping
 * their y and z; the search includes inactive children.
 */
using UnityEngine;

/// <summary>
/// ガターラインをピンの幅に合わせる
/// </summary>
public class gatterSafe : MonoBehaviour
{
    //左右のガターラインの位置を設定する
    public void SetGatterSafePos( float xpos )
    {
        foreach ( Transform component in this.GetComponentsInChildren<Transform>( true ) )
        {
            if ( component.name == "Left" )
            {
                SetLinePos( component, -xpos );
            }

            if ( component.name == "Right" )
            {
                SetLinePos( component, xpos );
            }
        }
    }

    private void SetLinePos( Transform line, float xpos )
    {
        Vector3 pos = line.localPosition;
        pos.x = xpos;
        line.localPosition = pos;
    }
}
