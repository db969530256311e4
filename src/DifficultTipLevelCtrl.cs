/*
 * Drives a tip panel that offers coin purchases: unlocking one level, all levels of the current
 * big level, or entry to the next scene, plus SMS coin top-ups and ad removal. The Set methods
 * fill digit sprites from numTexture and switch which world label and buttons are shown. Each Buy
 * method reads the saved "TotalCoin" balance and either spends it and reports success through
 * SetBuySuccess, or hides the panel and sets up DialogGameObject with a shortage message. Purchase
 * callbacks return through SetBuySuccess or SetBuyFail, which route to RechangeReturnUI. Scene
 * changes go through GotoScene, a Timer delay, OnTimer and LoadScene, in that order.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DifficultTipLevelCtrl : MonoBehaviour {
    public GameLevelManager gameLevelManager;
    public LevelSelector levelSelector;
    public GameLogic gameLogic;
    public ScreenControl screenControl;
    public CircularMenuLayout layout;
    public ScreenEffect screenEffect;
    public GameObject DialogGameObject;
    public GameObject RechangeGameObject;
    public GameObject LuckyGameObject;
    /// <summary>
    /// Digit sprites indexed by digit value, so it needs at least ten entries, 0 through 9.
    /// </summary>
    public Texture[] numTexture;
    /// <summary>
    /// Chooses the price tier: 2 selects the KLittleLevel3, KAllLevel3 and KEnterBigLevel3 prices,
    /// any other value the base prices.
    /// </summary>
    public int bigLevel = 1;
    /// <summary>
    /// Stays -1 until SetLittleLevelNum runs; SetBuySuccess treats -1 as buying from inside a
    /// running game rather than from the level selector.
    /// </summary>
    private int levelNum = -1;
    private Timer timer;
    /// <summary>
    /// Scene index for the pending transition; OnTimer loads only when it is 0 or more, so a delay
    /// timer that fires before GotoScene has run loads nothing.
    /// </summary>
    private int nextScene = -1;
    private AudioSource bgMusic;
    /// <summary>
    /// Set only by ChinaMobileFun; while true, the Set methods leave the world labels and big-level
    /// buttons in the reduced layout that method set up.
    /// </summary>
    private bool noNeedChangeTip;
    private bool noEnoughMoney;
    /// <summary>
    /// Selects the panel variant: only types 3 and 5 change anything in ReSetType and
    /// RechangeReturnUI, and GotoGetMoreGold stores this value as the shop's back scene.
    /// </summary>
    public int DifficultyTipType;
    /// <summary>
    /// Set by GotoRechangeItem and cleared on the next RechangeReturnUI for type 3, so that call
    /// returns to the item dialog instead of replaying.
    /// </summary>
    private bool isItemReturnFlag;
    public int ItemType;
    public virtual void Start() { ReSetType(); }
    /// <summary>
    /// Types 0, 1, 2 and 4 leave the panel as authored; only 3 and 5 run the reduced layout setup.
    /// </summary>
    public virtual void ReSetType() {
        if (DifficultyTipType == 0) {
            return;
        } else if (DifficultyTipType == 1) {
            return;
        } else if (DifficultyTipType == 2) {
            return;
        } else if (DifficultyTipType == 3) { ChinaMobileFun();
        } else if (DifficultyTipType == 4) { return;
        } else if (DifficultyTipType == 5) { ChinaMobileFun(); }
    }
    /// <summary>
    /// Sets up the reduced layout: when the GameConstants flag read here is false, it only hides
    /// the SMS child and leaves noNeedChangeTip false.
    /// </summary>
    private void ChinaMobileFun() {
        noNeedChangeTip = GameConstants.IsChinaMobile;
        if (noNeedChangeTip) {
            int coins = PlayerPrefs.GetInt("TotalCoin", 0);
            int needCoin = GameConstants.KLittleLevel;
            if (bigLevel == 2) {
                needCoin = GameConstants.KLittleLevel3;
            }
            // Compares against the one-level price of the current tier; for example, a price of
            // 300 and a balance of 250 shows the SMS child and disables ButtonLittlelevel2.
            noEnoughMoney = (coins < needCoin);
            if (noEnoughMoney) {
                this.transform.FindChild("SMS").gameObject.SetActiveRecursively(true);
                ((UIButton)(this.transform.FindChild("ButtonLittlelevel2")).GetComponent(typeof(UIButton))).controlIsEnabled = false;
            } else {
                this.transform.FindChild("SMS").gameObject.SetActiveRecursively(false);
            }
            // Hidden whatever the balance, and the Set methods skip re-enabling them because
            // noNeedChangeTip is now true.
            this.transform.FindChild("ButtonBiglevel2").active = false;
            this.transform.FindChild("ButtonBiglevel3").active = false;
            this.transform.FindChild("FantasyWorld").renderer.enabled = false;
            this.transform.FindChild("UnderSea").renderer.enabled = false;
            this.transform.FindChild("IceAge").renderer.enabled = false;
        } else {
            this.transform.FindChild("SMS").gameObject.SetActiveRecursively(false);
        }
    }
    public virtual void Update() {
    }
    /// <summary>
    /// Shared dismiss path: re-enables screen control and game logic, resets the game, parks the
    /// panel at (0, 40, 0) and zeroes DifficultTipTimes.
    /// </summary>
    public virtual void Replay() {
        this.screenControl.active = true;
        this.gameLogic.active = true;
        this.gameLogic.showGUI = true;
        this.gameLogic.Reset();
        this.transform.position = new Vector3(0, 40, 0);
        GameConstants.DifficultTipTimes = 0;
    }
    /// <summary>
    /// Shows num with as many digit sprites as it needs, right-aligned in "3"; for 123 the sprites
    /// get 1, 2 and 3, for 45 "1" is hidden and "2" and "3" get 4 and 5. num must be between 0 and
    /// 999 to stay inside numTexture.
    /// </summary>
    public virtual void SetStarNum(int num) {
        if (num > 99) {
            this.transform.FindChild("1").renderer.enabled = true;
            this.transform.FindChild("2").renderer.enabled = true;
            this.transform.FindChild("3").renderer.enabled = true;
            this.transform.FindChild("1").renderer.material.mainTexture = numTexture[num / 100];
            this.transform.FindChild("2").renderer.material.mainTexture = numTexture[num / 10 % 10];
            this.transform.FindChild("3").renderer.material.mainTexture = numTexture[num % 10];
        } else if (num > 9) {
            this.transform.FindChild("1").renderer.enabled = false;
            this.transform.FindChild("2").renderer.enabled = true;
            this.transform.FindChild("3").renderer.enabled = true;
            this.transform.FindChild("2").renderer.material.mainTexture = numTexture[num / 10];
            this.transform.FindChild("3").renderer.material.mainTexture = numTexture[num % 10];
        } else {
            this.transform.FindChild("1").renderer.enabled = false;
            this.transform.FindChild("2").renderer.enabled = false;
            this.transform.FindChild("3").renderer.enabled = true;
            this.transform.FindChild("3").renderer.material.mainTexture = numTexture[num];
        }
        // Runs after the digits, so the world label and level buttons follow bigLevel rather than
        // GameConstants.KBigLevel.
        if (!noNeedChangeTip) {
            EnterBigLevelChangeBigLevelTip(bigLevel);
        }
    }
    /// <summary>
    /// Stores the zero-based level for the Buy methods but displays it one-based; for num 9 the
    /// display value is 10, so Number31 shows 1 and Number32 shows 0. Values up to 98 keep the
    /// display within two digits.
    /// </summary>
    public virtual void SetLittleLevelNum(int num) {
        levelNum = num;
        num++;
        if (num > 9) {
            this.transform.FindChild("Number31").renderer.material.mainTexture = numTexture[num / 10];
            this.transform.FindChild("Number32").renderer.enabled = true;
            this.transform.FindChild("Number32").renderer.material.mainTexture = numTexture[num % 10];
        } else {
            this.transform.FindChild("Number31").renderer.material.mainTexture = numTexture[num];
            this.transform.FindChild("Number32").renderer.enabled = false;
        }
        if (!noNeedChangeTip) {
            ChangeBigLevelTip();
        }
    }
    /// <summary>
    /// Shows two zero-based numbers one-based in the Number1x and Number2x digit pairs, hiding the
    /// second digit below 10; for (4, 11) it shows 5 and 12.
    /// </summary>
    public virtual void SetLittleLevelGameNum(int num1, int num2) {
        num1++;
        num2++;
        if (num1 > 9) {
            this.transform.FindChild("Number11").renderer.material.mainTexture = numTexture[num1 / 10];
            this.transform.FindChild("Number12").renderer.enabled = true;
            this.transform.FindChild("Number12").renderer.material.mainTexture = numTexture[num1 % 10];
        } else {
            this.transform.FindChild("Number11").renderer.material.mainTexture = numTexture[num1];
            this.transform.FindChild("Number12").renderer.enabled = false;
        }
        if (num2 > 9) {
            this.transform.FindChild("Number21").renderer.material.mainTexture = numTexture[num2 / 10];
            this.transform.FindChild("Number22").renderer.enabled = true;
            this.transform.FindChild("Number22").renderer.material.mainTexture = numTexture[num2 % 10];
        } else {
            this.transform.FindChild("Number21").renderer.material.mainTexture = numTexture[num2];
            this.transform.FindChild("Number22").renderer.enabled = false;
        }
        if (!noNeedChangeTip) {
            ChangeBigLevelTip();
        }
    }
    /// <summary>
    /// Switches the world label and ButtonLevel2/ButtonLevel3 by the passed level; any level other
    /// than 1 or 2 leaves them unchanged.
    /// </summary>
    private void EnterBigLevelChangeBigLevelTip(int bigLevel) {
        if (bigLevel == 1) {
            this.transform.FindChild("UnderSea").renderer.enabled = true;
            this.transform.FindChild("IceAge").renderer.enabled = false;
            this.transform.FindChild("ButtonLevel2").active = true;
            this.transform.FindChild("ButtonLevel3").active = false;
        } else if (bigLevel == 2) {
            this.transform.FindChild("UnderSea").renderer.enabled = false;
            this.transform.FindChild("IceAge").renderer.enabled = true;
            this.transform.FindChild("ButtonLevel2").active = false;
            this.transform.FindChild("ButtonLevel3").active = true;
        }
    }
    /// <summary>
    /// Unlike EnterBigLevelChangeBigLevelTip, follows the global GameConstants.KBigLevel and also
    /// swaps the little-level and big-level button pairs; other values change nothing.
    /// </summary>
    private void ChangeBigLevelTip() {
        if (GameConstants.KBigLevel == 1) {
            this.transform.FindChild("FantasyWorld").renderer.enabled = false;
            this.transform.FindChild("UnderSea").renderer.enabled = true;
            this.transform.FindChild("IceAge").renderer.enabled = false;
            this.transform.FindChild("ButtonLittlelevel2").active = true;
            this.transform.FindChild("ButtonLittlelevel3").active = false;
            this.transform.FindChild("ButtonBiglevel2").active = true;
            this.transform.FindChild("ButtonBiglevel3").active = false;
        } else if (GameConstants.KBigLevel == 2) {
            this.transform.FindChild("FantasyWorld").renderer.enabled = false;
            this.transform.FindChild("UnderSea").renderer.enabled = false;
            this.transform.FindChild("IceAge").renderer.enabled = true;
            this.transform.FindChild("ButtonLittlelevel3").active = true;
            this.transform.FindChild("ButtonLittlelevel2").active = false;
            this.transform.FindChild("ButtonBiglevel3").active = true;
            this.transform.FindChild("ButtonBiglevel2").active = false;
        }
    }
    /// <summary>
    /// Buys one level from the level selector using levelNum; none of the shown code calls it.
    /// </summary>
    private void Buyonelevel() {
        print("Buyoneleve:" + levelNum);
        int coins = PlayerPrefs.GetInt("TotalCoin", 0);
        int needCoin = GameConstants.KLittleLevel;
        if (bigLevel == 2) {
            needCoin = GameConstants.KLittleLevel3;
        }
        // On shortage the panel is parked at (0, 40, 0), the dialog is set to type 2 and scaled
        // up, and KMenuShopBackScene is set to 5 for this selector path.
        if (coins < needCoin) {
            this.transform.position = new Vector3(0, 40, 0);
            ((DialogCtrl)DialogGameObject.GetComponent(typeof(DialogCtrl))).dialogType = 2;
            DialogGameObject.transform.position = new Vector3(0, 0, 1);
            DialogGameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1);
            ((TextMesh)DialogGameObject.transform.FindChild("Word").GetComponent(typeof(TextMesh))).text = "Would you want \nto get more \ngold coins ?";
            GameConstants.KMenuShopBackScene = 5;
        } else {
            // SetBuySuccess runs before the deduction; for "onelevel" it does not read the
            // balance, so the order does not change the charge.
            SetBuySuccess("onelevel");
            PlayerPrefs.SetInt("TotalCoin", coins - needCoin);
            levelSelector.ShowLittleLevel(levelNum);
            // Cleared so the level selector can show its tip again.
            LevelSelector.haveSetTip = false;
            AndroidPlugin.OnEvent("onelevel");
        }
    }
    /// <summary>
    /// In-game variant of Buyonelevel: the shortage dialog is type 3 at a different position with
    /// back scene 3, and success calls Replay before unlocking.
    /// </summary>
    private void Buyonelevelgame() {
        print("Buyonelevelgame");
        int coins = PlayerPrefs.GetInt("TotalCoin", 0);
        int needCoin = GameConstants.KLittleLevel;
        if (bigLevel == 2) {
            needCoin = GameConstants.KLittleLevel3;
        }
        if (coins < needCoin) {
            this.transform.position = new Vector3(0, 40, 0);
            GameConstants.DifficultTipTimes = 0;
            ((DialogCtrl)DialogGameObject.GetComponent(typeof(DialogCtrl))).dialogType = 3;
            DialogGameObject.transform.position = new Vector3(10, 3, -4);
            ((TextMesh)DialogGameObject.transform.FindChild("Word").GetComponent(typeof(TextMesh))).text = "Would you want \nto get more \ngold coins ?";
            GameConstants.KMenuShopBackScene = 3;
        } else {
            // Replay first resets game state; with levelNum still -1, SetBuySuccess then completes
            // the current level and opens the level menu.
            Replay();
            SetBuySuccess("onelevel");
            PlayerPrefs.SetInt("TotalCoin", coins - needCoin);
            AndroidPlugin.OnEvent("onelevel");
        }
    }
    /// <summary>
    /// Buys every level of the current big level at the KAllLevel or KAllLevel3 price.
    /// </summary>
    private void Buyalllevel() {
        print("Buyalllevel");
        int coins = PlayerPrefs.GetInt("TotalCoin", 0);
        int needCoin = GameConstants.KAllLevel;
        if (bigLevel == 2) {
            needCoin = GameConstants.KAllLevel3;
        }
        if (coins < needCoin) {
            this.transform.position = new Vector3(0, 40, 0);
            ((DialogCtrl)DialogGameObject.GetComponent(typeof(DialogCtrl))).dialogType = 2;
            DialogGameObject.transform.position = new Vector3(0, 0, 1);
            DialogGameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1);
            ((TextMesh)DialogGameObject.transform.FindChild("Word").GetComponent(typeof(TextMesh))).text = "Would you want \nto get more \ngold coins ?";
            GameConstants.KMenuShopBackScene = 5;
        } else {
            SetBuySuccess("alllevel");
            PlayerPrefs.SetInt("TotalCoin", coins - needCoin);
            // Passes 17 instead of levelNum to ShowLittleLevel.
            levelSelector.ShowLittleLevel(17);
            AndroidPlugin.OnEvent("alllevel");
        }
    }
    /// <summary>
    /// In-game variant of Buyalllevel; on shortage it also re-enables game logic and its GUI,
    /// because Replay is not called on that path.
    /// </summary>
    private void Buyalllevelgame() {
        print("Buyalllevelgame");
        int coins = PlayerPrefs.GetInt("TotalCoin", 0);
        int needCoin = GameConstants.KAllLevel;
        if (bigLevel == 2) {
            needCoin = GameConstants.KAllLevel3;
        }
        if (coins < needCoin) {
            this.gameLogic.active = true;
            this.gameLogic.showGUI = true;
            this.transform.position = new Vector3(0, 40, 0);
            GameConstants.DifficultTipTimes = 0;
            ((DialogCtrl)DialogGameObject.GetComponent(typeof(DialogCtrl))).dialogType = 3;
            DialogGameObject.transform.position = new Vector3(10, 3, -4);
            ((TextMesh)DialogGameObject.transform.FindChild("Word").GetComponent(typeof(TextMesh))).text = "Would you want \nto get more \ngold coins ?";
            GameConstants.KMenuShopBackScene = 3;
        } else {
            Replay();
            SetBuySuccess("alllevel");
            PlayerPrefs.SetInt("TotalCoin", coins - needCoin);
            AndroidPlugin.OnEvent("alllevel");
        }
    }
    /// <summary>
    /// Buys entry to the next scene at the KEnterBigLevel2 or KEnterBigLevel3 price; on shortage
    /// the dialog is type 1, receives the layout, and the back scene is 4.
    /// </summary>
    private void Buynextscene() {
        print("Buynextscene");
        int coins = PlayerPrefs.GetInt("TotalCoin", 0);
        int needCoin = GameConstants.KEnterBigLevel2;
        if (bigLevel == 2) {
            needCoin = GameConstants.KEnterBigLevel3;
        }
        if (coins < needCoin) {
            this.transform.position = new Vector3(0, 40, 0);
            ((DialogCtrl)DialogGameObject.GetComponent(typeof(DialogCtrl))).layout = layout;
            ((DialogCtrl)DialogGameObject.GetComponent(typeof(DialogCtrl))).dialogType = 1;
            DialogGameObject.transform.position = new Vector3(0, 0, 1);
            DialogGameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1);
            ((TextMesh)DialogGameObject.transform.FindChild("Word").GetComponent(typeof(TextMesh))).text = "Would you want \nto get more \ngold coins ?";
            GameConstants.KMenuShopBackScene = 4;
        } else {
            SetBuySuccess("nextscene");
            PlayerPrefs.SetInt("TotalCoin", coins - needCoin);
            // The analytics event name depends on the tier: "nextscene" for bigLevel 1,
            // "snowscene" for 2, none otherwise.
            if (bigLevel == 1) {
                AndroidPlugin.OnEvent("nextscene");
            } else if (bigLevel == 2) {
                AndroidPlugin.OnEvent("snowscene");
            }
            // Back runs after the purchase, so the unlocked lock sprite is already hidden when the
            // menu regains touch.
            Back();
        }
    }
    /// <summary>
    /// Closes the panel and hands control back to the stage menu: the ad banner returns unless "AD"
    /// is 1, the Back label animation is re-enabled and layout touch is restored.
    /// </summary>
    private void Back() {
        print("Back");
        if (PlayerPrefs.GetInt("AD") != 1) {
            AndroidPlugin.ShowHideAdBanner(true);
        }
        this.transform.position = new Vector3(0, 40, 0);
        AnimPlane animPlane = (AnimPlane)GameObject.Find("/Animation Planes/Back/Label").GetComponent(typeof(AnimPlane));
        animPlane.SetEnabled(true);
        StageMenu.haveSetTip = false;
        layout.canTouch = true;
    }
    /// <summary>
    /// Both ad answers show little level 1 through the scene's "Level Selector" and then destroy
    /// this panel's GameObject.
    /// </summary>
    private void ADNo() {
        ((LevelSelector)GameObject.Find("Level Selector").GetComponent(typeof(LevelSelector))).ShowLittleLevel(1);
        KillMe();
    }
    private void ADYes() {
        // Only starts the purchase; the banner is hidden and "AD" saved when SetBuySuccess
        // receives "removead".
        AndroidPlugin.Purchase("removead");
        ((LevelSelector)GameObject.Find("Level Selector").GetComponent(typeof(LevelSelector))).ShowLittleLevel(1);
        KillMe();
    }
    /// <summary>
    /// Single result handler for purchases; names are matched exactly and an unknown name does
    /// nothing.
    /// </summary>
    public virtual void SetBuySuccess(string name) {
        if (name == "onelevel") {
            // A levelNum of -1 means no selector level was set, so the current level is completed
            // and the level menu opened; otherwise the chosen level is unlocked and the selector
            // refreshed.
            if (levelNum == -1) {
                gameLevelManager.OnCurrentLevelComplete();
                gameLogic.OnMenuCommand(GameConstants.KMenuLevelMenu);
            } else {
                gameLevelManager.UnlockNumLevel(GameConstants.KBigLevel, levelNum);
                levelSelector.SetDifficulty((GameDifficulty) GameConstants.KBigLevel, levelNum, false);
            }
            print("SetBuySuccess: " + name);
        }
        if (name == "alllevel") {
            // Marks the whole difficulty complete before the same -1 split as the one-level case.
            gameLevelManager.SetLevelComplete((GameDifficulty) GameConstants.KBigLevel);
            if (levelNum == -1) {
                gameLogic.OnMenuCommand(GameConstants.KMenuLevelMenu);
            } else {
                levelSelector.SetDifficulty((GameDifficulty) GameConstants.KBigLevel, levelNum, false);
            }
            print("SetBuySuccess: " + name);
        }
        if (name == "nextscene") {
            // Saves the entry flag and hides the matching lock sprite under Animation
            // Planes/Selector; other bigLevel values do nothing.
            if (bigLevel == 1) {
                PlayerPrefs.SetInt("Level2Enter", 1);
                GameObject.Find("Animation Planes").transform.FindChild("Selector").FindChild("Lock1").renderer.enabled = false;
            } else if (bigLevel == 2) {
                PlayerPrefs.SetInt("Level3Enter", 1);
                GameObject.Find("Animation Planes").transform.FindChild("Selector").FindChild("Lock2").renderer.enabled = false;
            }
            print("SetBuySuccess: " + name);
        }
        if (name == "removead") {
            AndroidPlugin.ShowHideAdBanner(false);
            PlayerPrefs.SetInt("AD", 1);
            print("SetBuySuccess: " + name);
        }
        if (name == "smscharge1000") {
            AndroidPlugin.ShowHideAdBanner(false);
            // Coins are added before RechangeReturnUI so its balance check sees the top-up; with a
            // balance of 200 and a price of 300, the new 1200 buys the level and leaves 900.
            // GoToShop then starts a scene change.
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin", 0) + 1000);
            RechangeReturnUI(true);
            GoToShop();
            print("SetBuySuccess: " + name);
        }
        if (name == "smscharge3000") {
            AndroidPlugin.ShowHideAdBanner(false);
            PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin", 0) + 3000);
            // The false flag sends type 3 panels to LuckyReturn instead of Replay.
            RechangeReturnUI(false);
            print("SetBuySuccess: " + name);
        }
    }
    /// <summary>
    /// A failed top-up takes the same return path as success without adding coins, so a level is
    /// bought only if the existing balance already covers it.
    /// </summary>
    public virtual void SetBuyFail(string name) {
        print("SetBuyFail: " + name);
        if (name == "smscharge1000") {
            RechangeReturnUI(true);
        }
        if (name == "smscharge3000") {
            RechangeReturnUI(false);
        }
    }
    private void KillMe() {
        Destroy(gameObject);
    }
    /// <summary>
    /// Records DifficultyTipType as the shop's back scene before leaving.
    /// </summary>
    private void GotoGetMoreGold() {
        LevelSelector.haveSetTip = false;
        GameConstants.KMenuShopBackScene = DifficultyTipType;
        GotoScene(GameConstants.KScreenShop);
    }
    private void GoToShop() {
        GotoScene(GameConstants.KScreenShop);
    }
    /// <summary>
    /// Closes the item dialog by moving "ItemSMSDialog" to (0, 60, 0) and restores screen control.
    /// </summary>
    private void ReturnGame() {
        DressRoom.haveShowDialogFlag = false;
        this.screenControl.active = true;
        GameObject obj = GameObject.Find("ItemSMSDialog");
        obj.transform.position = new Vector3(0, 60, 0);
    }
    private void GotoRechangeItem() {
        isItemReturnFlag = true;
        AndroidPlugin.SMSCharge("smscharge1000");
    }
    private void GotoRechange() {
        AndroidPlugin.SMSCharge("smscharge1000");
    }
    private void GotoRechange3000() {
        AndroidPlugin.SMSCharge("smscharge3000");
    }
    /// <summary>
    /// KScreenTransitionDelay is added by GotoScene; K6sDelay is handled like a successful
    /// 1000-coin top-up for the return path.
    /// </summary>
    public virtual void OnTimer(TimerId id) {
        if (id == TimerId.KScreenTransitionDelay && nextScene >= 0) {
            StartCoroutine_Auto(LoadScene(nextScene));
        } else if (id == TimerId.K6sDelay) {
            RechangeReturnUI(true);
        }
    }
    /// <summary>
    /// Restores the UI after a top-up and buys one level if the balance now covers it. For type 3,
    /// an item top-up returns to the item dialog, flag true replays the game, and flag false goes
    /// to LuckyReturn.
    /// </summary>
    private void RechangeReturnUI(bool flag) {
        int coins = PlayerPrefs.GetInt("TotalCoin", 0);
        int needCoin = GameConstants.KLittleLevel;
        if (bigLevel == 2) {
            needCoin = GameConstants.KLittleLevel3;
        }
        if (DifficultyTipType == 3) {
            if (isItemReturnFlag) {
                isItemReturnFlag = false;
                ReturnGame();
            } else if (flag) {
                this.transform.position = new Vector3(0, 40, 0);
                Replay();
                // Replay has already run, so the level is completed with levelNum as left by the
                // Set methods.
                if (coins >= needCoin) {
                    SetBuySuccess("onelevel");
                    PlayerPrefs.SetInt("TotalCoin", coins - needCoin);
                    AndroidPlugin.OnEvent("onelevel");
                }
            } else {
                LuckyReturn();
            }
        }
        // Type 5 is the selector variant: it refreshes the selector without a value, then unlocks
        // levelNum if the balance allows.
        if (DifficultyTipType == 5) {
            this.transform.position = new Vector3(0, 40, 0);
            levelSelector.ShowLittleLevelNoValue();
            if (coins >= needCoin) {
                SetBuySuccess("onelevel");
                PlayerPrefs.SetInt("TotalCoin", coins - needCoin);
                levelSelector.ShowLittleLevel(levelNum);
                LevelSelector.haveSetTip = false;
                AndroidPlugin.OnEvent("onelevel");
            }
        }
    }
    /// <summary>
    /// Fades to black, stops any AudioSource on this object and schedules the load 0.4 seconds
    /// later; without a Timer component nothing is scheduled here.
    /// </summary>
    private void GotoScene(int scene) {
        screenEffect.FlashOn("black", 0.3f);
        nextScene = scene;
        bgMusic = (AudioSource)GetComponent(typeof(AudioSource));
        if (bgMusic != null) bgMusic.Stop();
        timer = (Timer)GetComponent(typeof(Timer));
        if (timer != null) timer.AddTimer(TimerId.KScreenTransitionDelay, 0.4f);
    }
    private IEnumerator LoadScene(int scene) {
        // The loading info appears only for scene indices from KScreenStage through KScreenGame
        // inclusive.
        if (scene >= GameConstants.KScreenStage && scene <= GameConstants.KScreenGame) {
            screenEffect.ShowInfoLoading();
        }
        // Loads nextScene as stored by GotoScene, and the coroutine waits until the async load
        // finishes.
        AsyncOperation async = Application.LoadLevelAsync(nextScene);
        yield return async;
    }
    /// <summary>
    /// Moves the lucky object to local (0, 200, 0) and then resumes the game through Replay.
    /// </summary>
    public virtual void LuckyReturn() {
        LuckyGameObject.transform.localPosition = new Vector3(0, 200, 0);
        Replay();
    }
    public virtual void Main() {
    }
}
