/*
 * Shows up to three skill icons on slot buttons and passes button clicks to callbacks registered
 * per slot. Start hides every slot, then loads three icons from Resources. They fill slots 0, 1
 * and 2 in turn, and each fill enables its slot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// スキルの画像をゲームの画面に表示させる
/// </summary>
public class SkillViewer : MonoBehaviour
{
    //スキル画像
    [SerializeField]
    private Button[]        slots   = new Button[3];

    //初期スキル設定時に何スロット目まで初期化したかを判定するための変数
    private int             importSlotNumber;

    // Use this for initialization
    void Start ()
    {
        //スロットの有効フラグを切る
        for ( int i = 0; i < 3; i++ )
        {
            slots[i].gameObject.SetActive( false );
        }

        ChangeImage( "Model/Tex/icon_kyodaika", -1 );
        ChangeImage( "Model/Tex/icon_spread", -1 );
        ChangeImage( "Model/Tex/icon_rapid", -1 );
    }

	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// テクスチャを新しいものに貼り換える
    /// </summary>
    /// <param name="path">新しい画像のリソースパス</param>
    /// <param name="index">有効にするリソースの番号</param>
    public  void    ChangeImage( string path, int index = -1 )
    {
        //範囲外のインデックスは無視する
        if ( index >= 3 ){ return; }

        //画像ファイルのリソースを取得
        Texture2D   texture = Resources.Load( path ) as Texture2D;


        //指定されたスロットに設定する
        if ( index != -1 )
        {
            // importSlotNumber advances even after an explicit index, so ChangeImage(p, 0)
            // followed by ChangeImage(p) fills slot 1. path must name a Texture2D under a
            // Resources folder, because SetTexture reads its size.
            SetTexture( texture, index );
        }
        //連続的にスロットにスキルを追加する
        else
        {
            //スロットが埋まっていたら終了する
            if ( importSlotNumber >= 3 ) { return; }

            SetTexture( texture, importSlotNumber );
        }

        //次に挿入するインデックスを更新
        importSlotNumber++;
    }

    //実際に表示させる
    private void    SetTexture( Texture2D texture, int index )
    {
        //テクスチャを張り替える
        slots[index].image.sprite   = Sprite.Create( texture, new Rect( 0, 0, texture.width, texture.height ), Vector2.zero );

        //スロットを有効化
        slots[index].gameObject.SetActive( true );
    }

    //スロットのボタンの決定ボタンのコールバックメソッドを登録する
    public void     RegistrySlotCallbackMethod( UnityAction slotEvent, int index )
    {
        // Listeners accumulate, so registering twice on one slot runs both callbacks.
        slots[index].onClick.AddListener( slotEvent );
    }
}
