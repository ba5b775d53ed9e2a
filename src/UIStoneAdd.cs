/*
 * Keeps the state of a two-slot window. Public fields record the position, type, ids and levels of
 * the left and right items, and the cached widgets show their icons, quality frames, level labels,
 * success rate and costs. Show clears the display and state each time the window opens. Hide
 * clears ids, levels, sprite names and type again and deactivates the object. Type -1 and id 0
 * mark the empty state that both methods restore.
 */
using UnityEngine;
using com.game;
using com.game.proto;
public class UIStoneAdd : UIWindow {
    bool bInit;
    public int curpos;
    public int curtype = -1;
    public long leftgoodid;
    public long rightgoodid;
    public int leftSlv;
    public int rightRlv;

    UISprite leftgoodsprite;
    UISprite rightgoodsprite;

    UISprite leftquitly;
    UISprite rightquitly;

    UILabel SucessRate;
    UILabel paygold;
    UILabel paystone;

    UIToggle checkgold;
    UIToggle checkgem;

    UILabel leftstrlvlabel;
    UILabel rightstrlvlabel;

    Transform bhelp;
    UITexture m_bg1Texture;

	void Start () {
    }

	void Update () {
    }

	/// <summary>
	/// Finds the child widgets by their prefab paths once. bInit is set at the end, so later calls
	/// return immediately.
	/// </summary>
	void InitCompent () {
        if (bInit) {
            return;
        }
        leftgoodsprite = transform.FindChild ("ObjectLeft/SpriteIcon").GetComponent<UISprite> ();
        leftquitly = transform.FindChild ("ObjectLeft/SpriteLevel").GetComponent<UISprite> ();
        rightgoodsprite = transform.FindChild ("ObjectRight/SpriteIcon").GetComponent<UISprite> ();
        rightquitly = transform.FindChild ("ObjectRight/SpriteLevel").GetComponent<UISprite> ();
        SucessRate = transform.FindChild ("Rate/Label").GetComponent<UILabel> ();
        checkgold = transform.FindChild ("CheckCom").GetComponent<UIToggle> ();
        checkgem = transform.FindChild ("CheckGem").GetComponent<UIToggle> ();
        paygold = transform.FindChild ("CheckCom/LabelMoney").GetComponent<UILabel> ();
        paystone = transform.FindChild ("CheckGem/LabelGem").GetComponent<UILabel> ();

        leftstrlvlabel = transform.FindChild ("ObjectLeft/Label").GetComponent<UILabel> ();
        rightstrlvlabel = transform.FindChild ("ObjectRight/Label").GetComponent<UILabel> ();

        bhelp = transform.FindChild ("DescPanel");
        m_bg1Texture = transform.FindChild("bg1").GetComponent<UITexture>();
        bInit = true;
    }

	public override void Show () {
        base.Show ();
        InitCompent ();
        // The help panel starts hidden each time the window opens.
        bhelp.gameObject.SetActive (false);
        leftstrlvlabel.text = string.Empty;
        rightstrlvlabel.text = string.Empty;
        SucessRate.text = string.Empty;
        // The gold payment option is selected by default.
        checkgold.value = true;
        paygold.text = string.Empty;
        paystone.text = string.Empty;
        leftSlv = 0;
        rightRlv = 0;
        leftgoodid = 0;
        rightgoodid = 0;
        curtype = -1;
        rightgoodsprite.gameObject.SetActive (false);
        rightquitly.gameObject.SetActive (false);
        leftgoodsprite.gameObject.SetActive (false);
        leftquitly.gameObject.SetActive (false);
        gameObject.SetActive (true);
        // The background texture is loaded only when none is assigned.
        if(m_bg1Texture.mainTexture == null)
        {
            StartCoroutine(Helper.SetTexture("XQ_bed", m_bg1Texture));
        }
    }

	public override void Hide () {
        base.Hide ();
        // curpos is reset only here, not in Show.
        curpos = 0;
        leftgoodsprite.spriteName = string.Empty;
        leftquitly.spriteName = string.Empty;
        leftgoodid = 0;
        rightgoodid = 0;
        rightgoodsprite.spriteName = string.Empty;
        rightquitly.spriteName = string.Empty;
        rightgoodid = 0;
        leftSlv = 0;
        rightRlv = 0;
        leftstrlvlabel.text = string.Empty;
        rightstrlvlabel.text = string.Empty;
        curtype = -1;
        gameObject.SetActive (false);
    }
}
