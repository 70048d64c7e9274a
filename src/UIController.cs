/*
 * Wires the menu, special-move, gutter and help buttons to their handlers at start. Each frame it
 * redraws the strike and spare marks, the combo text and the score. The setters only store flags
 * and counts that other code passes in, so their effect appears at the next Update. ShowResult
 * opens the result view and writes the given text into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

    // ResultView
    [SerializeField]
    private ResultView resultView;

    //ボタン
    [SerializeField]
    private Button menuOpenButton;
    [SerializeField]
    private Button activeDeathblowButton;
    [SerializeField]
    private Button gatterOnOffButton;
    [SerializeField]
    private Button helperButton;
    [SerializeField]
    private Button showScoreBoardButton;

    //ストライクマーク
    [SerializeField]
    private Image strike;
    [SerializeField]
    private bool bstrike;

    //スペアマーク
    [SerializeField]
    private Image spare;
    [SerializeField]
    private bool bspare;

    //コンボ
    [SerializeField]
    private Text combo;
    private int ncombo;

    //スコア
    [SerializeField]
    private Text score;

    //Gameparameter
    [SerializeField]
    private GameParameter gameParameter;
    [SerializeField]
    private OptionController optionController;
    [SerializeField]
    private BallController ballController;
    [SerializeField]
    private GameObject gatterLane;
    
    //ガター
    [SerializeField]
    private bool gatterOnOff;

    //アシストON/OFF
    [SerializeField]
    private bool helperOnOff;


    // Start is called before the first frame update
    void Start(){

        menuOpenButton.onClick   .AddListener( optionController.ShowWidget);
        activeDeathblowButton.onClick    .AddListener(ballController.ActiveDeathBlow);
        showScoreBoardButton.onClick    .AddListener(optionController.ShowWidget);
        helperButton.onClick    .AddListener(optionController.ShowWidget);
        gatterOnOffButton.onClick.AddListener(ControlGatterLane);

        // The flag is flipped here because ControlGatterLane flips it again, so the lane starts in
        // the state set in the inspector.
        gatterOnOff ^= true;
        ControlGatterLane();
    }

    // Update is called once per frame
    void Update() {
       strike.gameObject.SetActive( bstrike);
       spare .gameObject.SetActive( bspare);

       // A combo of zero or less shows empty text rather than "0 Combo".
       if(ncombo > 0 ){
           combo.text = (ncombo + " Combo");

       }else{
           combo.text = string.Empty;
       }

       // The score is read from the shared game parameters each frame, so no setter is needed for
       // it.
       score.text = ( "UserScore : "+gameParameter.UserScore);
    }


    private void ControlGatterLane( ){
        // Each call flips the flag and sets the lane's active state from it, so the two stay in
        // step on every button press.
        gatterOnOff ^= true;
        gatterLane.SetActive( gatterOnOff);
    }
    public void SetCombo(int nCom) {
        ncombo = nCom;
    }

    public void SetDrawStrike(bool b) {
       bstrike = b;
    }

    public void SetDrawSpare(bool b) {
        bspare = b;
    }

    public void ShowResult(string result){
        resultView.Open();
        resultView.Write( result);
    }
}
