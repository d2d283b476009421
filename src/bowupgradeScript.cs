/*
 * Runs a bow shop screen: on start it restores owned bows, score and money from PlayerPrefs, lays
 * out GUITexture and GUIText elements sized from the screen, and opens the panel for the bow in
 * BowSwitcher.currentBow. Each mouse press in Update is hit-tested against these elements. A
 * thumbnail press goes to showBowInfo, which shows that bow's preview, info panel and cost, and
 * picks one of three action buttons through showbutton. A press on the action button calls
 * selectBowOnCondition, which equips an owned bow or buys one when GameController.moneyavailable
 * covers its cost, then writes score and money back. Other buttons load the next level or the
 * menu, or ask the ad manager for more games.
 */
using UnityEngine;

public class bowupgradeScript : MonoBehaviour
{
    /// <summary>
    /// Public and set outside this script, unlike the other elements, which are looked up by name
    /// in Start; Start stretches it over the whole screen.
    /// </summary>
    public GUITexture background;
    /// <summary>
    /// bow1 to bow6 are the clickable thumbnails, placed in a grid of two columns and three rows;
    /// Update tests presses against their screen rectangles.
    /// </summary>
    GUITexture bow1;
    GUITexture bow2;
    GUITexture bow3;
    GUITexture bow4;
    GUITexture bow5;
    GUITexture bow6;
    /// <summary>
    /// bw1 to bw6 are large previews placed at nearly the same spot; showBowInfo keeps exactly one
    /// of them active together with the matching info panel.
    /// </summary>
    GUITexture bw1;
    GUITexture bw2;
    GUITexture bw3;
    GUITexture bw4;
    GUITexture bw5;
    GUITexture bw6;
    GUITexture info1;
    GUITexture info2;
    GUITexture info3;
    GUITexture info4;
    GUITexture info5;
    GUITexture info6;
    GUITexture availabletxt;
    GUITexture costtxt;
    GUITexture buybtn;
    GUITexture equip;
    GUITexture equiped;
    GUITexture nextbtn;
	GUITexture moregames_btn;
    GUIText bowcost;
    GUIText money;
    GUITexture loadingpage;
    /// <summary>
    /// The bow most recently shown by showBowInfo, from 1 to 6. selectBowOnCondition acts on this
    /// value, so the action button always applies to the panel currently on screen.
    /// </summary>
    int bow_to_select;
    GUIText statustext;
    GUITexture DummyBowUpgrade;
    GUITexture TransparentBG;
    GUITexture homebtn;
    /// <summary>
    /// Static, so the flags outlive this component. Start reloads them from the PlayerPrefs keys
    /// bow2buy to bow6buy, and a purchase sets them true. Bow 1 has no flag and is treated as
    /// always owned.
    /// </summary>
    public static bool bow2purchased = false;
    public static bool bow3purchased = false;
    public static bool bow4purchased = false;
    public static bool bow5purchased = false;
    public static bool bow6purchased = false;
    /// <summary>
    /// Costs are compared with &gt;=, so the exact amount is enough: with 3000 money, bow 2 can be
    /// bought and leaves 0.
    /// </summary>
    int bow2cost = 3000;
    int bow3cost = 5000;
    int bow4cost = 10000;
    int bow5cost = 15000;
    int bow6cost = 20000;

    void Start()
    {
        // A Unity object converts to false when it is null or destroyed, so no ad is requested
        // when there is no manager instance.
        if (OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install every flag is
        // false; only a stored value of exactly 1 counts as bought.
        if (PlayerPrefs.GetInt("bow2buy") == 1)
        {
            bow2purchased = true;
        }
        else
        {
            bow2purchased = false;
        }
        if (PlayerPrefs.GetInt("bow3buy") == 1)
        {
            bow3purchased = true;
        }
        else
        {
            bow3purchased = false;
        }
        if (PlayerPrefs.GetInt("bow4buy") == 1)
        {
            bow4purchased = true;
        }
        else
        {
            bow4purchased = false;
        }
        if (PlayerPrefs.GetInt("bow5buy") == 1)
        {
            bow5purchased = true;
        }
        else
        {
            bow5purchased = false;
        }
        if (PlayerPrefs.GetInt("bow6buy") == 1)
        {
            bow6purchased = true;
        }
        else
        {
            bow6purchased = false;
        }
        // A stored value of 0 or below becomes 0, and a positive one is used as is. For example, a
        // stored -50 gives a total score of 0.
        if (PlayerPrefs.GetInt("archeryscore") > 0)
        {
            GameController.totalscore = PlayerPrefs.GetInt("archeryscore");
        }
        else
        {
            GameController.totalscore = 0;
        }
        if (PlayerPrefs.GetInt("archerymoney") > 0)
        {
            GameController.moneyavailable = PlayerPrefs.GetInt("archerymoney");
        }
        else
        {
            GameController.moneyavailable = 0;
        }
        // For GUITexture, pixelInset gives the size in pixels, the transform's x and y place it as
        // a fraction of the screen, and z orders drawing, with higher values in front.
        background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        background.transform.position = new Vector3(0, 0, 0);

        // GameObject.Find only returns active objects, so each element is found while it is still
        // active in the scene, before the SetActive(false) calls below hide it.
        bow1 = GameObject.Find("boww1").guiTexture;
        // Both sides scale with Screen.height, so the thumbnail keeps its shape on any aspect
        // ratio. At a height of 720 it is 151.2 by 122.4 pixels.
        bow1.pixelInset = new Rect(0, 0, Screen.height * 0.21f, Screen.height * 0.17f);
        // Columns sit at x 0.26 and 0.41, and rows at y 0.52, 0.33 and 0.15, from bow 1 down to
        // bow 6.
        bow1.transform.position = new Vector3(0.26f, 0.52f, 1f);

        bow2 = GameObject.Find("boww2").guiTexture;
        bow2.pixelInset = new Rect(0, 0, Screen.height * 0.21f, Screen.height * 0.17f);
        bow2.transform.position = new Vector3(0.26f, 0.33f, 1f);

        bow3 = GameObject.Find("boww3").guiTexture;
        bow3.pixelInset = new Rect(0, 0, Screen.height * 0.21f, Screen.height * 0.17f);
        bow3.transform.position = new Vector3(0.26f, 0.15f, 1f);

        bow4 = GameObject.Find("boww4").guiTexture;
        bow4.pixelInset = new Rect(0, 0, Screen.height * 0.21f, Screen.height * 0.17f);
        bow4.transform.position = new Vector3(0.41f, 0.52f, 1f);

        bow5 = GameObject.Find("boww5").guiTexture;
        bow5.pixelInset = new Rect(0, 0, Screen.height * 0.21f, Screen.height * 0.17f);
        bow5.transform.position = new Vector3(0.41f, 0.33f, 1f);

        bow6 = GameObject.Find("boww6").guiTexture;
        bow6.pixelInset = new Rect(0, 0, Screen.height * 0.21f, Screen.height * 0.17f);
        bow6.transform.position = new Vector3(0.41f, 0.15f, 1f);

        availabletxt = GameObject.Find("available_txt").guiTexture;
        // Sized from Screen.width; at 1280 wide this is 160 by 64 pixels.
        availabletxt.pixelInset = new Rect(0, 0, Screen.width * 0.125f, Screen.width * 0.05f);
        availabletxt.transform.position = new Vector3(0.63f, 0.647f, 2f);

        bw1 = GameObject.Find("bow01").guiTexture;
        bw1.pixelInset = new Rect(0, 0, Screen.width * 0.15f, Screen.width * 0.175f);
        bw1.transform.position = new Vector3(0.63f, 0.37f, 2f);
        // The scale set here is a starting value only. showBowInfo resets it to -0.21 before each
        // grow tween.
        bw1.transform.localScale = new Vector3(-0.3f, -0.3f, 0f);
        // Hidden until showBowInfo picks which preview to show.
        bw1.gameObject.SetActive(false);

        bw2 = GameObject.Find("bow02").guiTexture;
        bw2.pixelInset = new Rect(0, 0, Screen.width * 0.15f, Screen.width * 0.175f);
        bw2.transform.position = new Vector3(0.63f, 0.37f, 2f);
        bw2.transform.localScale = new Vector3(-0.3f, -0.3f, 1f);
        bw2.gameObject.SetActive(false);

        bw3 = GameObject.Find("bow03").guiTexture;
        bw3.pixelInset = new Rect(0, 0, Screen.width * 0.15f, Screen.width * 0.175f);
        bw3.transform.position = new Vector3(0.61f, 0.38f, 2f);
        bw3.transform.localScale = new Vector3(-0.3f, -0.3f, 1f);
        bw3.gameObject.SetActive(false);

        bw4 = GameObject.Find("bow04").guiTexture;
        bw4.pixelInset = new Rect(0, 0, Screen.width * 0.15f, Screen.width * 0.175f);
        bw4.transform.position = new Vector3(0.61f, 0.38f, 2f);
        bw4.transform.localScale = new Vector3(-0.3f, -0.3f, 1f);
        bw4.gameObject.SetActive(false);

        bw5 = GameObject.Find("bow05").guiTexture;
        bw5.pixelInset = new Rect(0, 0, Screen.width * 0.15f, Screen.width * 0.175f);
        bw5.transform.position = new Vector3(0.62f, 0.37f, 2f);
        bw5.transform.localScale = new Vector3(-0.3f, -0.3f, 1f);
        bw5.gameObject.SetActive(false);

        bw6 = GameObject.Find("bow06").guiTexture;
        bw6.pixelInset = new Rect(0, 0, Screen.width * 0.15f, Screen.width * 0.175f);
        bw6.transform.localScale = new Vector3(-0.3f, -0.3f, 1f);
        bw6.transform.position = new Vector3(0.61f, 0.38f, 2f);
        bw6.gameObject.SetActive(false);

        info1 = GameObject.Find("bowinfo1").guiTexture;
        info1.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.width * 0.1f);
        info1.transform.position = new Vector3(0.61f, 0.15f, 3f);
        info1.gameObject.SetActive(false);

        info2 = GameObject.Find("bowinfo2").guiTexture;
        info2.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.width * 0.1f);
        info2.transform.position = new Vector3(0.61f, 0.15f, 3f);
        info2.gameObject.SetActive(false);

        info3 = GameObject.Find("bowinfo3").guiTexture;
        info3.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.width * 0.1f);
        info3.transform.position = new Vector3(0.61f, 0.15f, 3f);
        info3.gameObject.SetActive(false);

        info4 = GameObject.Find("bowinfo4").guiTexture;
        info4.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.width * 0.1f);
        info4.transform.position = new Vector3(0.61f, 0.15f, 3f);
        info4.gameObject.SetActive(false);

        info5 = GameObject.Find("bowinfo5").guiTexture;
        info5.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.width * 0.1f);
        info5.transform.position = new Vector3(0.61f, 0.15f, 3f);
        info5.gameObject.SetActive(false);

        info6 = GameObject.Find("bowinfo6").guiTexture;
        info6.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.width * 0.1f);
        info6.transform.position = new Vector3(0.61f, 0.15f, 3f);
        info6.gameObject.SetActive(false);

        costtxt = GameObject.Find("cost").guiTexture;
        costtxt.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.width * 0.04f);
        costtxt.transform.position = new Vector3(0.82f, 0.9f, 2f);

        bowcost = GameObject.Find("bowcost").guiText;
        // The font size follows screen height, rounded to whole points. At 720 high, 21.6 rounds
        // to 22.
        bowcost.fontSize = Mathf.RoundToInt(Screen.height * 0.03f);
        bowcost.transform.position = new Vector3(0.69f, 0.7f, 3f);

        money = GameObject.Find("money").guiText;
        money.fontSize = Mathf.RoundToInt(Screen.height * 0.04f);
        money.transform.position = new Vector3(0.89f, 0.95f, 3f);
        // The balance text is set only after the PlayerPrefs load above, so it shows the restored
        // balance.
        money.text = GameController.moneyavailable.ToString();

        buybtn = GameObject.Find("buybtn").guiTexture;
        buybtn.pixelInset = new Rect(0, 0, Screen.width * 0.08f, Screen.width * 0.04f);
        // buy, equip and equiped share one position, and showbutton keeps only one of them active
        // at a time.
        buybtn.transform.position = new Vector3(0.638f, 0.34f, .3f);
        buybtn.gameObject.SetActive(false);

        equip = GameObject.Find("equip").guiTexture;
        equip.pixelInset = new Rect(0, 0, Screen.width * 0.12f, Screen.width * 0.04f);
        equip.transform.position = new Vector3(0.638f, 0.34f, .3f);
        equip.gameObject.SetActive(false);

        equiped = GameObject.Find("equiped").guiTexture;
        equiped.pixelInset = new Rect(0, 0, Screen.width * 0.12f, Screen.width * 0.04f);
        equiped.transform.position = new Vector3(0.638f, 0.34f, .3f);
        equiped.gameObject.SetActive(false);

        moregames_btn = GameObject.Find("moregames_btn").guiTexture;
        moregames_btn.pixelInset = new Rect(0, 0, Screen.width * 0.07f, Screen.width * 0.07f);
        // y = -1 starts the button below the visible screen, and iTween slides it up. The delays
        // of 0.2, 0.4 and 0.9 seconds stagger more games, home and next.
        moregames_btn.transform.position = new Vector3(0.08f, -1f, .3f);
        iTween.MoveTo(moregames_btn.gameObject, iTween.Hash("y", 0.19f, "time", 0.5f, "easeType", "easeOutExpo", "delay", .2f));

        nextbtn = GameObject.Find("nextbtn").guiTexture;
        nextbtn.pixelInset = new Rect(0, 0, Screen.width * 0.07f, Screen.width * 0.07f);
        nextbtn.transform.position = new Vector3(0.85f, -1f, .3f);
        iTween.MoveTo(nextbtn.gameObject, iTween.Hash("y", 0.01f, "time", 0.5f, "easeType", "easeOutExpo", "delay", .9f));

        homebtn = GameObject.Find("homebtn").guiTexture;
        homebtn.pixelInset = new Rect(0, 0, Screen.width * 0.07f, Screen.width * 0.07f);
        homebtn.transform.position = new Vector3(0.08f, -1f, .3f);
        iTween.MoveTo(homebtn.gameObject, iTween.Hash("y", 0.04f, "time", 0.5f, "easeType", "easeOutExpo", "delay", .4f));

        statustext = GameObject.Find("statustext").guiText;
        statustext.fontSize = Mathf.RoundToInt(Screen.height * 0.027f);
        statustext.transform.position = new Vector3(0.698f, 0.54f, 4f);

        TransparentBG = GameObject.Find("TransparentBG").guiTexture;
        // A tiny square, about 2.56 pixels at 1280 wide. showBowInfo and selectBowOnCondition
        // switch it on and off.
        TransparentBG.pixelInset = new Rect(0, 0, Screen.width * 0.002f, Screen.width * 0.002f);

        loadingpage = GameObject.Find("loading..").guiTexture;
        loadingpage.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // z = 10 draws it in front of every other element set up here once the next button
        // activates it.
        loadingpage.transform.position = new Vector3(0f, 0f, 10f);
        loadingpage.gameObject.SetActive(false);

        // Runs last because it uses the previews, info panels, buttons, status text and
        // TransparentBG found above. The screen opens on the bow that is currently equipped.
        showBowInfo(BowSwitcher.currentBow);
    }

    /// <summary>
    /// Shows the panel for bow cbow (1 to 6). It activates that bow's preview and info panel and
    /// hides the rest, replays the preview's grow tween, writes the cost, and picks the action
    /// button. Owned bows get equiped when they match BowSwitcher.currentBow and equip otherwise.
    /// Unowned bows get buy with an affordability status. Any cbow outside 1 to 6 matches no
    /// branch, so nothing changes and bow_to_select keeps its earlier value.
    /// </summary>
    public void showBowInfo(int cbow)
    {
        if (cbow == 1)
        {
            bow_to_select = 1;
            // Bow 1 costs nothing and has no purchase flag, so it always gets equip or equiped and
            // never shows TransparentBG.
            bowcost.text = "0";
            bw1.gameObject.SetActive(true);
            // The scale is reset before each tween, so the grow animation replays on every press,
            // even on the bow already shown.
            bw1.transform.localScale = new Vector3(-0.21f, -0.21f, 0f);
            iTween.ScaleTo(bw1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            info1.gameObject.SetActive(true);
            bw2.gameObject.SetActive(false);
            info2.gameObject.SetActive(false);
            bw3.gameObject.SetActive(false);
            info3.gameObject.SetActive(false);
            bw4.gameObject.SetActive(false);
            info4.gameObject.SetActive(false);
            bw5.gameObject.SetActive(false);
            info5.gameObject.SetActive(false);
            bw6.gameObject.SetActive(false);
            info6.gameObject.SetActive(false);
            statustext.text = string.Empty;
            TransparentBG.gameObject.SetActive(false);

            // The equipped bow shows the equiped state; any other owned bow offers equip.
            if (BowSwitcher.currentBow == 1)
            {
                showbutton("equiped");
            }
            else
            {
                showbutton("equip");
            }
        }
        // These are separate ifs rather than else-ifs; because cbow matches only one value, at
        // most one branch runs.
        if (cbow == 2)
        {
            bow_to_select = 2;
            bowcost.text = bow2cost.ToString();
            bw1.gameObject.SetActive(false);
            info1.gameObject.SetActive(false);
            bw2.transform.localScale = new Vector3(-0.21f, -0.21f, 0f);
            bw2.gameObject.SetActive(true);
            info2.gameObject.SetActive(true);
            iTween.ScaleTo(bw2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            bw3.gameObject.SetActive(false);
            info3.gameObject.SetActive(false);
            bw4.gameObject.SetActive(false);
            info4.gameObject.SetActive(false);
            bw5.gameObject.SetActive(false);
            info5.gameObject.SetActive(false);
            bw6.gameObject.SetActive(false);
            info6.gameObject.SetActive(false);

            // Owned bow: TransparentBG is hidden and the status is cleared, just like for bow 1.
            if (bow2purchased)
            {
                TransparentBG.gameObject.SetActive(false);
                statustext.text = string.Empty;
                if (BowSwitcher.currentBow == 2)
                {
                    showbutton("equiped");
                }
                else
                {
                    showbutton("equip");
                }
            }
            else
            {
                // Unowned bow: the status depends on the balance. With 12000 money, bow 4 (10000)
                // shows AVAILABLE and bow 5 (15000) shows NOT ENOUGH MONEY.
                TransparentBG.gameObject.SetActive(true);
                if (GameController.moneyavailable >= bow2cost)
                {
                    statustext.text = "AVAILABLE";
                    showbutton("buy");
                }
                else
                {
                    // Both branches show the buy button. selectBowOnCondition checks the balance
                    // again, so a press with too little money buys nothing.
                    statustext.text = "NOT  ENOUGH MONEY";
                    showbutton("buy");
                }
            }
        }
        // Same flow as bow 2, with a cost of 5000 and the bow3purchased flag.
        if (cbow == 3)
        {
            bow_to_select = 3;
            bowcost.text = bow3cost.ToString();
            bw1.gameObject.SetActive(false);
            info1.gameObject.SetActive(false);
            bw2.gameObject.SetActive(false);
            info2.gameObject.SetActive(false);
            bw3.gameObject.SetActive(true);
            info3.gameObject.SetActive(true);
            bw3.transform.localScale = new Vector3(-0.21f, -0.21f, 0f);
            iTween.ScaleTo(bw3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            bw4.gameObject.SetActive(false);
            info4.gameObject.SetActive(false);
            bw5.gameObject.SetActive(false);
            info5.gameObject.SetActive(false);
            bw6.gameObject.SetActive(false);
            info6.gameObject.SetActive(false);

            if (bow3purchased)
            {
                TransparentBG.gameObject.SetActive(false);
                statustext.text = string.Empty;
                if (BowSwitcher.currentBow == 3)
                {
                    showbutton("equiped");
                }
                else
                {
                    showbutton("equip");
                }
            }
            else
            {
                TransparentBG.gameObject.SetActive(true);
                if (GameController.moneyavailable >= bow3cost)
                {
                    statustext.text = "AVAILABLE";
                    showbutton("buy");
                }
                else
                {
                    statustext.text = "NOT  ENOUGH MONEY";
                    showbutton("buy");
                }
            }
        }
        // Same flow with a cost of 10000 and the bow4purchased flag.
        if (cbow == 4)
        {
            bow_to_select = 4;
            bowcost.text = bow4cost.ToString();
            bw1.gameObject.SetActive(false);
            info1.gameObject.SetActive(false);
            bw2.gameObject.SetActive(false);
            info2.gameObject.SetActive(false);
            bw3.gameObject.SetActive(false);
            info3.gameObject.SetActive(false);
            bw4.gameObject.SetActive(true);
            info4.gameObject.SetActive(true);
            bw4.transform.localScale = new Vector3(-0.21f, -0.21f, 0f);
            iTween.ScaleTo(bw4.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            bw5.gameObject.SetActive(false);
            info5.gameObject.SetActive(false);
            bw6.gameObject.SetActive(false);
            info6.gameObject.SetActive(false);

            if (bow4purchased)
            {
                TransparentBG.gameObject.SetActive(false);
                statustext.text = string.Empty;
                if (BowSwitcher.currentBow == 4)
                {
                    showbutton("equiped");
                }
                else
                {
                    showbutton("equip");
                }
            }
            else
            {
                TransparentBG.gameObject.SetActive(true);
                if (GameController.moneyavailable >= bow4cost)
                {
                    statustext.text = "AVAILABLE";
                    showbutton("buy");
                }
                else
                {
                    statustext.text = "NOT  ENOUGH MONEY";
                    showbutton("buy");
                }
            }
        }
        // Same flow with a cost of 15000 and the bow5purchased flag.
        if (cbow == 5)
        {
            bow_to_select = 5;
            bowcost.text = bow5cost.ToString();
            bw1.gameObject.SetActive(false);
            info1.gameObject.SetActive(false);
            bw2.gameObject.SetActive(false);
            info2.gameObject.SetActive(false);
            bw3.gameObject.SetActive(false);
            info3.gameObject.SetActive(false);
            bw4.gameObject.SetActive(false);
            info4.gameObject.SetActive(false);
            bw5.gameObject.SetActive(true);
            info5.gameObject.SetActive(true);
            bw5.transform.localScale = new Vector3(-0.21f, -0.21f, 0f);
            iTween.ScaleTo(bw5.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            bw6.gameObject.SetActive(false);
            info6.gameObject.SetActive(false);

            if (bow5purchased)
            {
                TransparentBG.gameObject.SetActive(false);
                statustext.text = string.Empty;
                if (BowSwitcher.currentBow == 5)
                {
                    showbutton("equiped");
                }
                else
                {
                    showbutton("equip");
                }
            }
            else
            {
                TransparentBG.gameObject.SetActive(true);
                if (GameController.moneyavailable >= bow5cost)
                {
                    statustext.text = "AVAILABLE";
                    showbutton("buy");
                }
                else
                {
                    statustext.text = "NOT  ENOUGH MONEY";
                    showbutton("buy");
                }
            }
        }
        // Same flow with a cost of 20000 and the bow6purchased flag.
        if (cbow == 6)
        {
            bow_to_select = 6;
            bowcost.text = bow6cost.ToString();
            bw1.gameObject.SetActive(false);
            info1.gameObject.SetActive(false);
            bw2.gameObject.SetActive(false);
            info2.gameObject.SetActive(false);
            bw3.gameObject.SetActive(false);
            info3.gameObject.SetActive(false);
            bw4.gameObject.SetActive(false);
            info4.gameObject.SetActive(false);
            bw5.gameObject.SetActive(false);
            info5.gameObject.SetActive(false);
            bw6.gameObject.SetActive(true);
            info6.gameObject.SetActive(true);
            bw6.transform.localScale = new Vector3(-0.21f, -0.21f, 0f);
            iTween.ScaleTo(bw6.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            if (bow6purchased)
            {
                TransparentBG.gameObject.SetActive(false);
                statustext.text = string.Empty;
                if (BowSwitcher.currentBow == 6)
                {
                    showbutton("equiped");
                }
                else
                {
                    showbutton("equip");
                }
            }
            else
            {
                TransparentBG.gameObject.SetActive(true);
                if (GameController.moneyavailable >= bow6cost)
                {
                    statustext.text = "AVAILABLE";
                    showbutton("buy");
                }
                else
                {
                    statustext.text = "NOT  ENOUGH  MONEY";
                    showbutton("buy");
                }
            }
        }
    }

    /// <summary>
    /// Handles input only on the frame the primary mouse button goes down, testing
    /// Input.mousePosition against each element's screen rectangle.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The else-if chain handles at most one thumbnail per press, and the earlier bow wins
            // where rectangles overlap.
            if ((bow1.GetScreenRect()).Contains(Input.mousePosition))
            {
                showBowInfo(1);
            }
            else if ((bow2.GetScreenRect()).Contains(Input.mousePosition))
            {
                showBowInfo(2);
            }
            else if ((bow3.GetScreenRect()).Contains(Input.mousePosition))
            {
                showBowInfo(3);
            }
            else if ((bow4.GetScreenRect()).Contains(Input.mousePosition))
            {
                showBowInfo(4);
            }
            else if ((bow5.GetScreenRect()).Contains(Input.mousePosition))
            {
                showBowInfo(5);
            }
            else if ((bow6.GetScreenRect()).Contains(Input.mousePosition))
            {
                showBowInfo(6);
            }

            // These tests are separate ifs, independent of the thumbnail chain and of each other,
            // so every rectangle containing the press acts in that same frame.
            if ((nextbtn.GetScreenRect()).Contains(Input.mousePosition))
            {
                loadingpage.gameObject.SetActive(true);
                // The scene name is built from the level number; a leveltoload of 3 loads
                // "level3". The loading page is activated first so it covers the screen while the
                // scene loads.
                Application.LoadLevelAsync("level" + GameController.leveltoload);
            }
            if ((homebtn.GetScreenRect()).Contains(Input.mousePosition))
            {
                // Goes back to the menu scene with no loading page.
                Application.LoadLevelAsync("menupage");
            }
            // The buy, equip and equiped buttons share one position, but equip is wider than buy,
            // so its own rectangle is checked too while it is shown.
            if ((buybtn.GetScreenRect()).Contains(Input.mousePosition) || (equip.gameObject.activeInHierarchy && (equip.GetScreenRect()).Contains(Input.mousePosition)))
            {
                selectBowOnCondition();
            }
			if ((moregames_btn.GetScreenRect()).Contains(Input.mousePosition))
			{
			    Debug.Log("more games");
			    // Same existence check as in Start before the ad manager is used.
			    if (OBMENOAdsManager.Instance)
			    {
			        OBMENOAdsManager.Instance.ShowMoreGames();
			    }
			}
        }
    }

    /// <summary>
    /// Makes one of the three action buttons visible and hides the other two, then replays its grow
    /// tween from a scale of -0.02. Only "buy", "equip" and "equiped" are matched; any other string
    /// leaves all three unchanged.
    /// </summary>
    void showbutton(string btn)
    {
        if (btn == "buy")
        {
            buybtn.transform.localScale = new Vector3(-0.02f, -0.02f, 0f);
            iTween.ScaleTo(buybtn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            buybtn.gameObject.SetActive(true);
            equip.gameObject.SetActive(false);
            equiped.gameObject.SetActive(false);
        }
        if (btn == "equip")
        {
            equip.transform.localScale = new Vector3(-0.02f, -0.02f, 0f);
            iTween.ScaleTo(equip.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            buybtn.gameObject.SetActive(false);
            equip.gameObject.SetActive(true);
            equiped.gameObject.SetActive(false);
        }
        if (btn == "equiped")
        {
            equiped.transform.localScale = new Vector3(-0.02f, -0.02f, 0f);
            iTween.ScaleTo(equiped.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f));
            buybtn.gameObject.SetActive(false);
            equip.gameObject.SetActive(false);
            equiped.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Acts on the bow shown by showBowInfo. Bow 1 and owned bows become the equipped bow. An
    /// unowned bow is bought when the balance covers its cost: the cost is deducted, the flag is
    /// set and saved, and the bow is equipped. If the balance is short, the bow state and balance
    /// stay as they were. The score and balance are saved to PlayerPrefs at the end of every call.
    /// </summary>
    void selectBowOnCondition()
    {
        // TransparentBG is shown on every press, including for bow 1 and when a purchase is
        // refused.
        TransparentBG.gameObject.SetActive(true);
        if (bow_to_select == 1)
        {
            TransparentBG.gameObject.SetActive(true);
            statustext.text = "SELECTED";
            BowSwitcher.currentBow = 1;
            showbutton("equiped");
        }
        if (bow_to_select == 2)
        {
            TransparentBG.gameObject.SetActive(true);
            if (bow2purchased)
            {
                statustext.text = "SELECTED";
                BowSwitcher.currentBow = 2;
                showbutton("equiped");
            }
            else
            {
                // With 4000 money, bow 2 (3000) is bought and the balance and its text drop to
                // 1000. For bow 3 (5000) this test fails and the balance is untouched.
                if (GameController.moneyavailable >= bow2cost)
                {
                    statustext.text = "PURCHASED";
                    showbutton("equiped");
                    // The >= check above means the balance never goes below zero here.
                    GameController.moneyavailable -= bow2cost;
                    BowSwitcher.currentBow = 2;
                    bow2purchased = true;
                    // Only the purchase flag goes to PlayerPrefs here; the equipped bow is kept in
                    // the static BowSwitcher.currentBow.
                    PlayerPrefs.SetInt("bow2buy", 1);
                    money.text = GameController.moneyavailable.ToString();
                }
            }
        }
        // Same flow as bow 2, with cost 5000 and the key bow3buy.
        if (bow_to_select == 3)
        {
            if (bow3purchased)
            {
                statustext.text = "SELECTED";
                BowSwitcher.currentBow = 3;
                showbutton("equiped");
            }
            else
            {
                if (GameController.moneyavailable >= bow3cost)
                {
                    statustext.text = "PURCHASED";
                    showbutton("equiped");
                    GameController.moneyavailable -= bow3cost;
                    BowSwitcher.currentBow = 3;
                    bow3purchased = true;
                    PlayerPrefs.SetInt("bow3buy", 1);
                    money.text = GameController.moneyavailable.ToString();
                }
            }
        }
        // Same flow with cost 10000 and the key bow4buy.
        if (bow_to_select == 4)
        {
            if (bow4purchased)
            {
                statustext.text = "SELECTED";
                BowSwitcher.currentBow = 4;
                showbutton("equiped");
            }
            else
            {
                if (GameController.moneyavailable >= bow4cost)
                {
                    statustext.text = "PURCHASED";
                    showbutton("equiped");
                    GameController.moneyavailable -= bow4cost;
                    BowSwitcher.currentBow = 4;
                    bow4purchased = true;
                    PlayerPrefs.SetInt("bow4buy", 1);
                    money.text = GameController.moneyavailable.ToString();
                }
            }
        }
        // Same flow with cost 15000 and the key bow5buy.
        if (bow_to_select == 5)
        {
            if (bow5purchased)
            {
                statustext.text = "SELECTED";
                BowSwitcher.currentBow = 5;
                showbutton("equiped");
            }
            else
            {
                if (GameController.moneyavailable >= bow5cost)
                {
                    statustext.text = "PURCHASED";
                    showbutton("equiped");
                    GameController.moneyavailable -= bow5cost;
                    BowSwitcher.currentBow = 5;
                    bow5purchased = true;
                    PlayerPrefs.SetInt("bow5buy", 1);
                    money.text = GameController.moneyavailable.ToString();
                }
            }
        }
        // Same flow with cost 20000 and the key bow6buy. With 25000 money, buying leaves 5000.
        if (bow_to_select == 6)
        {
            if (bow6purchased)
            {
                statustext.text = "SELECTED";
                BowSwitcher.currentBow = 6;
                showbutton("equiped");
            }
            else
            {
                if (GameController.moneyavailable >= bow6cost)
                {
                    statustext.text = "PURCHASED";
                    showbutton("equiped");
                    GameController.moneyavailable -= bow6cost;
                    BowSwitcher.currentBow = 6;
                    bow6purchased = true;
                    PlayerPrefs.SetInt("bow6buy", 1);
                    money.text = GameController.moneyavailable.ToString();
                }
            }
        }
        // Runs on every press, whether or not anything was bought. The score is not changed here,
        // only written back from GameController.totalscore; the balance written is the value after
        // any deduction.
        PlayerPrefs.SetInt("archeryscore", GameController.totalscore);
        PlayerPrefs.SetInt("archerymoney", GameController.moneyavailable);
    }
}
