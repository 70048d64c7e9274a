using UnityEngine;

/// <summary>
/// ゲーム全体で共有するパラメータ
/// </summary>
public class GameParameter : MonoBehaviour
{
    //ボールを動かせる範囲(画面の下からの高さの割合)
    public float    HeightScrollPercentage  { get; set; } = 0.3f;
    //プレイヤーの攻撃力
    public float    PlayerPower             { get; set; } = 250.0f;
    //アシストの力
    public Vector3  UserHelperPower         { get; set; }
    //スコア
    public int      UserScore               { get; set; }
    //現在のステージ(0から)
    public int      GameRound               { get; set; }
}
