/*
 * Runs a mobile slot game session on top of GameController. It subscribes to slot events in Awake
 * and inserts starting credits on the first Update. Each bet and payout is mirrored into the
 * stored bankroll through PersistentData. In tournament mode it instead counts down a
 * server-supplied number of spins, shows an end panel with the final credits, and submits that
 * score before loading the tournament menu. Outside tournaments, players without the 'owned' flag
 * get an ad or purchase screen after a number of spins, and while the purchase script is active it
 * takes over drawing and the game frame. Big payouts relative to the bet set off particle and
 * sound celebrations.
 */
using System;
using System.Collections;
using UnityEngine;

public class MobileGameController : GameController
{
  /// <summary>
  /// Credits added to the bankroll and inserted into the machine, outside tournaments, whenever the
  /// last bet exceeds the credits left.
  /// </summary>
  private const int REFRESH_DEPOSIT_AMOUNT = 5000;
  /// <summary>
  /// Granted when the stored bankroll is exactly zero on first run, and also the cap on credits
  /// inserted into the machine at start.
  /// </summary>
  private const int INITIAL_DEPOSIT_AMOUNT = 10000;

  /// <summary>
  /// Read from LevelLoader on first run; it moves spin accounting from the bankroll to the
  /// tournament spin counter and turns off ads and bankroll top-ups.
  /// </summary>
  protected bool inTournament = false;
  /// <summary>
  /// Once set, Update skips the base game frame and particles, and OnGUI draws the score submission
  /// panel.
  /// </summary>
  private bool showTournamentEnded = false;
  /// <summary>
  /// Keeps a second click from starting another submitTournamentScore coroutine while one is
  /// running.
  /// </summary>
  private bool submittingTournamentScore = false;
  /// <summary>
  /// Set when score submission finishes; the next Update then loads the tournament menu.
  /// </summary>
  private bool quitFlag = false;
  private bool showingPaychart = false;

  /// <summary>
  /// Set from the tournament detail response and lowered on each paid spin; the tournament ends at
  /// a ready-for-spin event where it is zero or below.
  /// </summary>
  private int tournamentSpinsRemaining = 0;
  private int tournamentScore = 0;
  private int tournamentId = 0;
  /// <summary>
  /// Total bet of the last spin (credits per line times lines); used as the divisor for payout
  /// multipliers and as the top-up threshold.
  /// </summary>
  protected int betAmount = 0;

  public GUISkin submitScoreSkin;

  public GameObject animatedCoinParticlePrefab;
  public GameObject blueConfettiParticlePrefab;
  public GameObject celebrationStarsParticlePrefab;
  public GameObject redConfettiParticlePrefab;

  protected PhantomParticleSystem coinParticleSystem;
  protected PhantomParticleSystem confettiParticleSystem;
  protected PhantomParticleSystem celebrationStarsParticleSystem;

  protected ParticleSystemFactory particleSystemFactory;

  /// <summary>
  /// One-frame delay: set to 1 when the ad threshold is crossed, so CheckForDisplayAd tries the ad
  /// on the next Update.
  /// </summary>
  private int countdownToAd = 0;
  private const int initialSpinsBeforeAd = 10;
  private const int spinsBetweenAds = 50;
  // hide for first time user first 10 spins
  private int spinsUntilNextAd = initialSpinsBeforeAd;
  /// <summary>
  /// Makes the first Update start onFirstRun in place of a game frame.
  /// </summary>
  private bool firstRun = true;
  /// <summary>
  /// Counts ready-for-spin events; only the count equal to initialSpinsBeforeAd is acted on.
  /// </summary>
  private int spinNumber = 0;

  public PurchaseScript purchaseScript;
  public GUISkin purchaseSkin;
  public Texture2D background;
  public AudioClip buttonClick;

  /// <summary>
  /// Static, so the device ad layer is set up once per process even when this scene loads again.
  /// </summary>
  private static bool vdoAdInited = false;

  override public IEnumerator Start ()
  {
    base.Start();

    DrawUtils.SetStretchMode(StretchMode.FILL_SCREEN);

    // These particle systems are advanced and drawn by hand in Update, not by the engine.
    particleSystemFactory = new ParticleSystemFactory(this);
    coinParticleSystem = particleSystemFactory.CreateCoinParticleSystem();
    confettiParticleSystem = particleSystemFactory.CreateConfettiParticleSystem();
    celebrationStarsParticleSystem = particleSystemFactory.CreateStarParticleSystem();
    // Replaces any inspector-assigned PurchaseScript with a fresh one bound to this controller;
    // OnDestroy calls Deinit on it.
    purchaseScript = new PurchaseScript();
    purchaseScript.Init(this, purchaseSkin, background, buttonClick);

    if (!vdoAdInited) {
      Device.initAd();
      vdoAdInited = true;
    }
    
    return null;
  }

  override public void Awake()
  {    
    // CASH_OUT also registers a veto handler, which always returns ALLOW.
    SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CASH_OUT, onCashout, onVetoCashout);
    SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, onPayout);
    SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, onReadyForNewSpin);    
    SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.WINNING_SPIN, onWinningSpin);
    SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, onSpinStarted);
    SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, onShowPaycharts);
    SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, onClosePaycharts);
  }

  override public void OnDestroy()
  {
    // Removes the same event type and handler pairs that Awake added.
    SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CASH_OUT, onCashout, onVetoCashout);
    SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT, onPayout);
    SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, onReadyForNewSpin);    
    SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.WINNING_SPIN, onWinningSpin);
    SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, onSpinStarted);
    SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, onShowPaycharts);
    SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, onClosePaycharts);
    base.OnDestroy();
    purchaseScript.Deinit();
  }

  /// <summary>
  /// Started once, from the first Update. In a tournament it loads the spin allowance and entry fee
  /// from the server; otherwise it inserts starting credits.
  /// </summary>
  private IEnumerator onFirstRun()
  {
    inTournament = LevelLoader.getBool("inTournament");
    if (inTournament) {
      tournamentId = LevelLoader.getInt("tournamentId");
      string url = GameData.server + "/tournament_detail.php?tid=" + WWW.EscapeURL(tournamentId.ToString());
      WWW www = new WWW(url);
      yield return www;
      JSONObject jo = new JSONObject(www.text);
      tournamentSpinsRemaining = jo.getInteger("spins");
      
      int entryFee = jo.getInteger("entryFee");
      // The fee is deducted only when the bankroll covers it; the tournament goes ahead with the
      // server's spin count either way.
      if (PersistentData.getBankroll() >= entryFee) {
        PersistentData.subtractBankroll(entryFee);
        StartCoroutine(PersistentData.trySyncBankroll());
      }
    }

    ((FiveReelSlotGame)myGame).SetTournamentMode(inTournament);

    // Example: a bankroll of 3000 inserts 3000 credits; a bankroll of 0 is first raised to 10000,
    // then 10000 is inserted; 25000 inserts only 10000.
    if (!inTournament) {
      long maxDeposit = PersistentData.getBankroll();
      if (maxDeposit == 0) {
        PersistentData.addBankroll(INITIAL_DEPOSIT_AMOUNT);
        maxDeposit = INITIAL_DEPOSIT_AMOUNT;
      }

      int deposit = (int)Mathf.Min(INITIAL_DEPOSIT_AMOUNT, maxDeposit);
      SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(deposit, 0, false));
    }
  }

  override public void Update()
  {
    if (firstRun) {
        firstRun = false;
        StartCoroutine(onFirstRun());
        return;
    }

    CheckForDisplayAd();

    // While the end panel or purchase screen is showing, the base frame and particles are skipped;
    // during a purchase screen only myGame.UpdateGame runs.
    if (!showTournamentEnded && !purchaseScript.Active()) {
      base.Update();

      coinParticleSystem.Update();
      coinParticleSystem.Draw();

      confettiParticleSystem.Update();
      confettiParticleSystem.Draw();

      celebrationStarsParticleSystem.Update();
      celebrationStarsParticleSystem.Draw();
    }
    else if (purchaseScript.Active()) {
      myGame.UpdateGame();
    }

    if (quitFlag)
      Application.LoadLevel("TournamentsMenu");
  }

  public void onCashout(SlotEvent e)
  {
    // Sends the bankroll delta to the server first, then loads the Carousel scene through
    // LoadLevelAfter.
    StartCoroutine(LoadLevelAfter(PersistentData.trySyncBankroll(), "Carousel"));
  }

  public VetoVote onVetoCashout(SlotEvent e)
  {
    return VetoVote.ALLOW;
  }

  public void onPayout(SlotEvent e)
  {
    SlotEventPayout paid = (SlotEventPayout)e;
    int creditsPaid = paid.creditsPaid;
    // Payout over total bet; for example, 600 credits on a 40-credit bet gives 15, which lands in
    // the middle tier because the top tier needs strictly more than 15.
    float multiplier = (float)creditsPaid / betAmount;
    // In tournaments winnings stay in the machine only and the stored bankroll is not credited.
    if (!inTournament) {
      PersistentData.addBankroll(creditsPaid);
    }

    if (multiplier > 15)
    {
      coinParticleSystem.Start();
      celebrationStarsParticleSystem.Start();
      confettiParticleSystem.Start();
      GameObject.Find("CelebrationCoins").GetComponent<AudioSource>().Play();
      GameObject.Find("CelebrationConfettiLarge").GetComponent<AudioSource>().Play();
    }
    else if (multiplier > 10)
    {
      confettiParticleSystem.Start();
      celebrationStarsParticleSystem.Start();
      GameObject.Find("CelebrationConfettiMed").GetComponent<AudioSource>().Play();
    }
    else if (multiplier >= 5)
    {
      confettiParticleSystem.Start();
      GameObject.Find("CelebrationConfettiSmall").GetComponent<AudioSource>().Play();
    }

    // The share request is sent without waiting for its reply, and only when the multiplier is
    // strictly above 5; exactly 5 gets the small celebration but no post.
    if (PersistentData.facebookEnabled && multiplier > 5) {
      string url = GameData.server + "/facebook/post.php";
      url += "?userId=" + WWW.EscapeURL(PersistentData.userId.ToString());
      url += "&secret=" + WWW.EscapeURL(PersistentData.secret);
      WWW www = new WWW(url);
    }
  }

  /// <summary>
  /// Called every frame. When countdownToAd is 1 it asks the device to show an ad: if one shows,
  /// the purchase screen opens and the next ad is put off spinsBetweenAds spins; if not, the
  /// purchase screen is hidden. The counter returns to 0 after each attempt.
  /// </summary>
  public void CheckForDisplayAd() 
  {
    if (inTournament) 
      return;
    if (countdownToAd == 1) {
      bool adIsReady = Device.showAd();
      if (adIsReady) {
        purchaseScript.Show();
        spinsUntilNextAd = spinsBetweenAds;
      }
      else {
        purchaseScript.Hide();
      }
      countdownToAd = 0;
    }
    else if (countdownToAd > 0) {
      countdownToAd--;
    }
  }

  public virtual void onReadyForNewSpin(SlotEvent e) 
  {
    SlotEventReadyForNewSpin ready = (SlotEventReadyForNewSpin)e;
    // Starting from 10, the counter first drops below zero on the 11th ready event. It triggers
    // again on every later event until CheckForDisplayAd resets it to 50 after a shown ad.
    if (!inTournament && (!PlayerPrefs.HasKey("owned") || PlayerPrefs.GetInt("owned") != 1)) {
      spinsUntilNextAd--;
      if (spinsUntilNextAd < 0) {
        if (Device.adIsReady()) {
          purchaseScript.Show();
        }
        countdownToAd = 1;
      }
    }

    if (inTournament) 
    {
      // When the spin allowance is used up, the credits left in the machine become the tournament
      // score.
      if (tournamentSpinsRemaining <= 0) 
      {
        tournamentScore = ready.creditsIn;
        showTournamentEnded = true;
      }
    }
    else if (betAmount > ready.creditsIn)
    {
      // Refills the machine outside tournaments so play can continue when the credits left cannot
      // cover the last bet.
      PersistentData.addBankroll(REFRESH_DEPOSIT_AMOUNT);
      SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(REFRESH_DEPOSIT_AMOUNT, 0, false));
    }

    ++spinNumber;
    // On the 10th ready event only, a PlayerPrefs counter is raised by one, stopping at 3 across
    // sessions.
    if (spinNumber == initialSpinsBeforeAd) {
        string pingKey = "tjPpaSent";
        int sent = 0;
        if (PlayerPrefs.HasKey(pingKey)) {
            sent = PlayerPrefs.GetInt(pingKey);
        }
        if (sent < 3) {
            PlayerPrefs.SetInt(pingKey, sent + 1);
        }
    }
  }

  public void onWinningSpin(SlotEvent e) {
  }

  public void onSpinStarted(SlotEvent e)
  {
    SlotEventSpinStarted spinStarted = (SlotEventSpinStarted)e;
    // For example, 5 credits per line on 20 lines gives a bet of 100; free spins neither use a
    // tournament spin nor charge the bankroll.
    betAmount = spinStarted.creditsPerLine * spinStarted.linesPlayed;

    if (inTournament && !spinStarted.bFreeSpin)
      tournamentSpinsRemaining--;
    else if (!spinStarted.bFreeSpin)
      PersistentData.subtractBankroll(betAmount);
  }

  public void onShowPaycharts(SlotEvent e)
  {
    // While a paychart is open, OnGUI hides the tournament spin counter.
    showingPaychart = true;
  }

  public void onClosePaycharts(SlotEvent e)
  {
    showingPaychart = false;
  }

  public void OnGUI() 
  {
    // The purchase screen replaces all other GUI while it is active.
    if (purchaseScript.Active()) {
      purchaseScript.OnGUI();
    }
    else {
      // Scales a 1024x768 layout to the screen, so the fixed rectangles below fit any resolution.
      GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1024f, Screen.height / 768f, 1));

      GUI.skin = submitScoreSkin;

      if (inTournament && !showingPaychart) 
        GUI.Label(new Rect(10, 710, 450, 60), "Spins Remaining " + tournamentSpinsRemaining, submitScoreSkin.customStyles[2]);

      if (showTournamentEnded) 
      {
        GUI.Box(new Rect(80, 212, 860, 330), string.Empty, submitScoreSkin.customStyles[0]);
        GUI.Label(new Rect(266, 344, 486, 60), tournamentScore.ToString());

        // The button is drawn and tested first; the flag then ignores clicks while a submission is
        // running.
        if (GUI.Button(new Rect(420, 415, 184, 56), string.Empty, submitScoreSkin.customStyles[1]) && !submittingTournamentScore) 
        {
          submittingTournamentScore = true;
          StartCoroutine(submitTournamentScore());
        }
      }
    }
  }

  override public void OnApplicationPause(bool pause)
  {
    // Runs on both pause and resume, since the pause flag is not checked.
    StartCoroutine(PersistentData.trySyncBankroll());
  }

  /// <summary>
  /// Makes two requests. The first returns t and c; the second repeats the same URL plus t and an
  /// MD5 over c, t - 7, the score, the user id and the device id. The quit flag is set after the
  /// second request, whatever its reply.
  /// </summary>
  public IEnumerator submitTournamentScore()
  {
    string url = GameData.server + "/submit_tournament_score.php";
    url += "?uid=" + WWW.EscapeURL(PersistentData.userId.ToString());
    url += "&secret=" + WWW.EscapeURL(PersistentData.secret);
    url += "&score=" + tournamentScore;
    url += "&tournamentId=" + tournamentId;

    WWW www = new WWW(url);
    yield return www;

    JSONObject jo = new JSONObject(www.text);
    long t = (long)jo.getULong("t");
    string c = jo.getString("c");
    string data = c + (t - 7) + tournamentScore.ToString() + PersistentData.userId.ToString() + Device.getDeviceId();
    string a = Util.Md5Sum(data);

    url += "&t=" + t;
    url += "&a=" + a;

    WWW www2 = new WWW(url);

    yield return www2;
    quitFlag = true;
  }

  /// <summary>
  /// Reads the bought quantity from the 'pod' field, hands it to the purchase script, then syncs
  /// stars with the server.
  /// </summary>
  private void PurchaseSuceeded(string data)
  {
    JSONObject jo = new JSONObject(data);
    int quantity = jo.getInteger("pod");
    Debug.Log("JSON: " + data);
    Debug.Log("Quantity: " + quantity);
    purchaseScript.PurchaseSuceeded(quantity);
    StartCoroutine(PersistentData.trySyncStars());
  }

  private void PurchaseFailed(string data)
  {
    purchaseScript.PurchaseFailed();
  }

  private void AdFinished(string data)
  {
  }

  /// <summary>
  /// Adds the numeric string as stars and switches the purchase screen to its remove-ads message;
  /// Convert.ToInt32 throws on non-numeric text.
  /// </summary>
  private void AddTapjoyPoints(string data)
  {
    PersistentData.addStars(Convert.ToInt32(data));
    purchaseScript.state = PurchaseScript.States.RemoveAdsMessage;
  }

  private void TapjoyError(string data)
  {
    purchaseScript.state = PurchaseScript.States.AdSupportedMessage;
  }  
}
