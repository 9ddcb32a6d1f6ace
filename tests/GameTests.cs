/*
 * Drives the game through text commands (click, press, release, wait, back) given to Game.Run
 * after Game.Start builds a fresh world. Each test then checks scene objects, PlayerPrefs and the
 * calls recorded in GameActivity.current.calls. The static helpers look the scene up again on
 * every access. A read made after Play, after a scene load or after a second Play therefore sees
 * the current world, not objects held from before.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Each test plays from a fresh world through play/, as a user types it.</summary>
public class GameTests
{
    /// <summary>
    /// This is the recording list itself, not a snapshot, so counts taken after later commands
    /// include every call made since.
    /// </summary>
    static List<string> Ads => GameActivity.current.calls;
    static UImanager UI => Object.FindObjectOfType<UImanager>();
    static LEVELMANAGER Levels => Object.FindObjectOfType<LEVELMANAGER>();
    static string Scene => SceneManager.GetActiveScene().name;
    static GameObject Player => GameObject.Find("Player");
    /// <summary>
    /// The racers are found by the names AI1 to AI4, always in that order, so AIs[0] is AI1 in
    /// every test that picks one racer.
    /// </summary>
    static GameObject[] AIs => new[] { 1, 2, 3, 4 }.Select(i => GameObject.Find("AI" + i)).ToArray();
    /// <summary>
    /// Falls back to 0 when the key is unset. In these tests the value is the index of the active
    /// level, so 1 means levels[1].
    /// </summary>
    static int Saved => PlayerPrefs.GetInt("LEVELS", 0);
    static Transform Obj(string name) => GameObject.Find(name).transform;

    /// <summary>
    /// Play resets the world before running its lines; Run keeps the current world. Calling Play
    /// twice in one test (see the start screen test) starts over mid-test.
    /// </summary>
    static void Play(params string[] lines)
    {
        Game.Start(null);
        Run(lines);
    }

    static void Run(params string[] lines)
    {
        foreach (var l in lines) Game.Run(l);
    }

    /// <summary>
    /// A default BoxCollider is a unit cube centred on the object. A box placed at a racer's
    /// position therefore overlaps that racer at once.
    /// </summary>
    static GameObject Box(Vector3 at)
    {
        var g = new GameObject("box") { tag = "OBSTACLES" };
        g.AddComponent<BoxCollider>();
        g.transform.position = at;
        return g;
    }

    /// <summary>
    /// The press is never released here, so the player stands still for 60 seconds while the
    /// computer racers finish; callers release it later.
    /// </summary>
    static void LoseRace() => Play("click Play", "click TapToStart", "press", "wait 60");

    [Fact]
    public void PlayerWinsRaceThenRankCompletePanelAndInterstitial()
    {
        // At 4.5 seconds the player has finished first, but no interstitial has been requested
        // yet. It and the complete panel only appear after a further 1.5 seconds, 6 seconds in
        // all.
        Play("click Play", "click TapToStart", "wait 4.5");
        Assert.True(UI.rankpanel.activeSelf);
        Assert.Equal("#1", UI.myranktxt.text);
        Assert.All(AIs, a => Assert.True(a.transform.position.z < Player.transform.position.z - 20));
        Assert.False(UI.levelcompletepanel.activeSelf);
        Assert.DoesNotContain("InteractionloadAd", Ads);
        Run("wait 1.5");
        Assert.True(UI.levelcompletepanel.activeSelf);
        Assert.Contains("InteractionloadAd", Ads);
    }

    [Fact]
    public void StartScreenPlayOpensSavedLevelAndSkipOpensMenu()
    {
        Play();
        // The saved level is set after Play but before the click, so the value must be read when
        // Play is clicked. Scene "1" then shows levels[1] and hides levels[0].
        PlayerPrefs.SetInt("LEVELS", 1);
        Run("click Play");
        Assert.Equal("1", Scene);
        Assert.False(Levels.levels[0].activeSelf);
        Assert.True(Levels.levels[1].activeSelf);
        Play("click Skip");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void MenuOpensLevelsUpToSavedOneAndOnlyOpenOnesStartTheRace()
    {
        Play();
        PlayerPrefs.SetInt("LEVELS", 2);
        Run("click Skip");
        var content = Object.FindObjectOfType<LevelManager>().transform;
        // With LEVELS at 2, buttons 1 to 3 are enabled (i < 3), so the saved index plus one is the
        // last open level. Clicking "4" leaves the menu open and clicking "3" loads scene "1".
        Assert.Equal(100, content.childCount);
        for (int i = 0; i < 100; i++)
        {
            Assert.Equal((i + 1).ToString(), content.GetChild(i).Find("Text").GetComponent<Text>().text);
            Assert.Equal(i < 3, content.GetChild(i).GetComponent<Button>().interactable);
        }
        Run("click 4");
        Assert.Equal("menu", Scene);
        Run("click 3");
        Assert.Equal("1", Scene);
    }

    [Fact]
    public void MenuTitleIsChineseOnlyUnderChineseSystemLanguage()
    {
        // The original culture is put back in the finally block, so a failed assert cannot leak
        // zh-CN or fr-FR into other tests.
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
            Play("click Skip");
            Assert.Equal("选择关卡", Object.FindObjectOfType<Menu1>().GetComponent<Text>().text);
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            Play("click Skip");
            Assert.Equal("Select level", Object.FindObjectOfType<Menu1>().GetComponent<Text>().text);
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }

    [Fact]
    public void HoldingStopsThePlayerAndReleasingRunsIt()
    {
        // The 0.3 second wait lets the player start running before the press. This shows that
        // holding stops a runner rather than only keeping it from starting.
        Play("click Play", "click TapToStart", "wait 0.3", "press");
        float z = Player.transform.position.z;
        Run("wait 1");
        Assert.Equal(z, Player.transform.position.z);
        Assert.False(Player.GetComponent<Animator>().GetBool("RUN"));
        Run("release", "wait 0.2");
        Assert.True(Player.transform.position.z > z + 3);
        Assert.True(Player.GetComponent<Animator>().GetBool("RUN"));
    }

    [Fact]
    public void JumpPadThrowsEachRacerWhoLandsAndRunsOn()
    {
        Play("click Play", "click TapToStart");
        var racers = AIs.Prepend(Player).ToArray();
        var seen = new HashSet<GameObject>();
        var high = new Dictionary<GameObject, float>();
        // Stepping one frame at a time lets each JUMP trigger be seen on the frame it fires.
        // seen.Add is true only the first time, so each racer's launch velocity is checked exactly
        // once. The final check needs all five racers to have risen above 1, landed again (|y| <
        // 0.01) and passed z 30.
        for (int frame = 0; frame < 750; frame++)
        {
            Engine.Step();
            foreach (var r in racers)
            {
                if (r.GetComponent<Animator>().trigger == "JUMP" && seen.Add(r)) Assert.Equal(new Vector3(0, 6, 7), r.GetComponent<Rigidbody>().velocity);
                high[r] = Math.Max(high.GetValueOrDefault(r), r.transform.position.y);
            }
        }
        Assert.Equal(5, seen.Count);
        Assert.All(racers, r => Assert.True(high[r] > 1 && Math.Abs(r.transform.position.y) < 0.01f && r.transform.position.z > 30));
    }

    [Fact]
    public void RacerHittingAnObstacleStopsAndRunsAgainFromItsStart3sLater()
    {
        Play("click Play", "click TapToStart", "wait 0.5");
        var ai = AIs[0];
        // Both boxes overlap their racers immediately. After 2 seconds both racers are back at z
        // 0. The boxes are destroyed before the 3 second mark so the restart spot is clear, and
        // the later waits show the restarted racers reach the pad again.
        var boxes = new[] { Box(Player.transform.position), Box(ai.transform.position) };
        Run("wait 0.1");
        Assert.False(Player.GetComponent<playerm>().run);
        Assert.False(ai.GetComponent<AIrun>().go);
        Assert.False(ai.GetComponent<Animator>().enabled);
        Run("wait 2");
        Assert.Equal(0, Player.transform.position.z);
        Assert.Equal(0, ai.transform.position.z);
        Assert.False(Player.GetComponent<playerm>().run);
        foreach (var b in boxes) Object.Destroy(b);
        Run("wait 1");
        Assert.True(Player.GetComponent<playerm>().run && Player.transform.position.z > 0);
        Assert.True(ai.GetComponent<AIrun>().go && ai.transform.position.z > 0);
        Run("wait 2.5");
        Assert.True(Player.transform.position.z > 30, "a respawned racer jumps the pad again");
        Run("wait 12");
        Assert.True(ai.transform.position.z > 30, "a respawned computer racer jumps the pad again");
    }

    [Fact]
    public void ComputerRacersRunAtOwnSpeedStopBeforeSolidsAndDanceAtFinish()
    {
        Play("click Play", "click TapToStart", "wait 1");
        // After 1 second each racer's z is within 3% of its speed times one second, so each starts
        // near z 0 and moves at a steady speed. The box sits 4 ahead and 1 up, so the racer stops
        // short of it and only moves on once it is gone.
        var speeds = AIs.Select(a => a.GetComponent<AIrun>().speed).ToArray();
        Assert.Equal(4, speeds.Distinct().Count());
        Assert.All(AIs, a => Assert.InRange(a.transform.position.z, a.GetComponent<AIrun>().speed * 0.97, a.GetComponent<AIrun>().speed * 1.03));
        Assert.All(speeds, s => Assert.InRange(s, 2, 8));
        var ai = AIs[0];
        var box = Box(ai.transform.position + new Vector3(0, 1, 4));
        Run("wait 0.1");
        float z = ai.transform.position.z;
        Run("wait 1");
        Assert.Equal(z, ai.transform.position.z);
        Assert.False(ai.GetComponent<Animator>().GetBool("AIRun"));
        Object.Destroy(box);
        Run("wait 0.5");
        Assert.True(ai.transform.position.z > z);
        // Between the 45 and 46 second marks no computer racer moves. Each has the DANCE trigger
        // and stands between z 68 and 70.
        Run("wait 45");
        var at = AIs.Select(a => a.transform.position.z).ToArray();
        Run("wait 1");
        Assert.Equal(at, AIs.Select(a => a.transform.position.z));
        Assert.All(AIs, a => Assert.Equal("DANCE", a.GetComponent<Animator>().trigger));
        Assert.All(at, p => Assert.InRange(p, 68, 70));
    }

    [Fact]
    public void CrownStandsOverTheLeaderAndMovesWhenOvertaken()
    {
        // A short run before the press puts the player in front, so the crown starts 2 up and 0.5
        // ahead of the player's first child. After 5 seconds held, the crown's x matches the
        // furthest computer racer.
        Play("click Play", "click TapToStart", "wait 0.2", "press", "wait 0.1");
        var crown = GameObject.FindWithTag("CROWN").transform;
        Assert.Equal(Player.transform.GetChild(0).position + new Vector3(0, 2, 0.5f), crown.position);
        Run("wait 5");
        Assert.Equal(AIs.OrderBy(a => a.transform.position.z).Last().transform.position.x, crown.position.x);
    }

    [Fact]
    public void FinishCountsPlacesInOrderAndAFifthPlaceFails()
    {
        // finish.i counts arrivals, here the four computer racers. Effects and the camera rig
        // animator stay off until the player arrives fifth, which brings the fail panel and an
        // interstitial but never the complete panel.
        LoseRace();
        var f = Object.FindObjectOfType<finish>();
        var rig = GameObject.FindWithTag("MainCamera").transform.parent.GetComponent<Animator>();
        Assert.Equal(4, f.i);
        Assert.False(f.PE1.activeSelf || rig.enabled);
        Run("release", "wait 4.5");
        Assert.Equal(5, f.myrank);
        Assert.Equal("#5", UI.myranktxt.text);
        Assert.True(UI.levelfailpanel.activeSelf && f.PE1.activeSelf && f.PE2.activeSelf && rig.enabled);
        Assert.Contains("InteractionloadAd", Ads);
        Run("wait 1.5");
        Assert.False(UI.levelcompletepanel.activeSelf);
    }

    [Fact]
    public void PlayerPassingTheCheckpointEnablesItsAnimator()
    {
        Play("click Play", "click TapToStart");
        // The checkpoint animator starts disabled and is turned on once the player passes within
        // the first 3 seconds.
        var checkpoint = Object.FindObjectOfType<Checkpoint>().GetComponent<Animator>();
        Assert.False(checkpoint.enabled);
        Run("wait 3");
        Assert.True(checkpoint.enabled);
    }

    [Fact]
    public void NextSavesTheNextLevelAndOpensIt()
    {
        // After a 6 second win, Next saves 1, activates levels[1] and shows that level's label. By
        // then the 600x90 banner has been requested exactly twice.
        Play("click Play", "click TapToStart", "wait 6", "click Next");
        Assert.Equal(1, Saved);
        Assert.True(Levels.levels[1].activeSelf);
        Assert.Equal("关卡 2", Levels.levnotext.text);
        Assert.Equal(2, Ads.Count(c => c == "BannerloadExpressAd_600_90"));
    }

    [Fact]
    public void RestartPlaysTheSameLevelAgainWithAnInterstitial()
    {
        LoseRace();
        // Restart leaves the saved level at 0, reopens levels[0] with the tap-to-start panel and
        // requests exactly one more interstitial.
        Run("release", "wait 6");
        int asked = Ads.Count(c => c == "InteractionloadAd");
        Run("click Restart");
        Assert.Equal(0, Saved);
        Assert.True(Levels.levels[0].activeSelf && UI.taptostartpanel.activeSelf);
        Assert.Equal(asked + 1, Ads.Count(c => c == "InteractionloadAd"));
    }

    [Fact]
    public void SkipOpensTheNextLevelOnlyOnceTheRewardedVideoIsReported()
    {
        // The first Skip requests a rewarded video but saves nothing. Even the second Skip leaves
        // Saved at 0 on the same step; the level moves on only during the following 0.02 seconds.
        Play("click Play", "click TapToStart", "click Skip", "wait 1");
        Assert.Contains("VRewardVideo", Ads);
        Assert.Equal(0, Saved);
        Run("click Skip");
        Assert.Equal(0, Saved);
        Run("wait 0.02");
        Assert.Equal(1, Saved);
        Assert.True(Levels.levels[1].activeSelf);
    }

    [Fact]
    public void AdsInitOnceOnStaggeredTimesAndEachCallReachesTheActivity()
    {
        Play();
        // The waits add up to 0.3, 0.6, 0.9 and 1.1 seconds, and the counts 2, 3, 4 and 5 show one
        // more init call in each step. Invariant formatting keeps the decimal point a dot under
        // any current culture.
        Assert.Equal(new[] { 2, 3, 4, 5 }, new[] { 0.3, 0.3, 0.3, 0.2 }.Select(w => { Run(FormattableString.Invariant($"wait {w}")); return Ads.Count; }));
        Assert.Equal(new[] { "Init YOUR_APP_ID 0 YOUR_BANNER_600_500_ID YOUR_BANNER_600_90_ID YOUR_INTERSTITIAL_ID 0 YOUR_REWARD_VIDEO_ID YOUR_REWARD_VIDEO_ID 0 0",
            "Init_Banner600_90", "Init_Interaction", "Init_VRewardVideo AdManager", "Init_Banner600_500 0 0 0 200" }, Ads);
        // Each public method adds exactly one call in order. Skip(5) steps past the five init
        // calls. Loading a scene afterwards adds no second Init and leaves one live
        // AdmobInterface.
        var ad = AdmobInterface.instance;
        ad.ShowBanner();
        ad.HideBanner();
        ad.ShowRect();
        ad.HiddenShowRect();
        ad.ShowInterstitialIE();
        ad.ShowRewardVideo(() => { });
        Assert.Equal(new[] { "BannerloadExpressAd_600_90", "CloseBanner600_90", "BannerloadExpressAd_600_500_custom", "CloseBanner600_500_custom",
            "InteractionloadAd", "VRewardVideo" }, Ads.Skip(5));
        Run("click Play");
        Assert.Single(Ads, c => c.StartsWith("Init "));
        Assert.Single(Engine.Live(), g => g.GetComponent<AdmobInterface>() != null);
    }

    [Fact]
    public void BackTwiceWithin1_5sQuitsElseOnlyShowsTheToast()
    {
        // The first two presses are 1.6 seconds apart, more than the 1.5 second window, so each
        // only shows the toast. The third comes 1 second after the second and quits without a
        // third toast.
        int quits = 0;
        Application.quitting += () => quits++;
        Play("back");
        Run("wait 1.6", "back");
        Assert.Equal(2, Ads.Count(c => c == "makeToast 再次按下返回退出!"));
        Assert.Equal(0, quits);
        Run("wait 1", "back");
        Assert.Equal(1, quits);
        Assert.Equal(2, Ads.Count(c => c.StartsWith("makeToast")));
    }

    [Fact]
    public void MovingPartsSwingSpinBobFireAndFade()
    {
        // Setting timeScale to 1 makes the waits and timeSinceLevelLoad advance together, so the
        // formulas can use t directly.
        Play("click Play");
        float t0 = Time.timeSinceLevelLoad;
        Time.timeScale = 1;
        var image = GameObject.Find("hint").GetComponent<Image>();
        Func<int> balls = () => Engine.Live().Count(g => g.name == "ball(Clone)");
        Run("wait 0.26");
        float t = Time.timeSinceLevelLoad;
        Assert.Equal(3 + MathF.Sin(t * 2) * 3, Obj("mover").position.y, 0.001);
        Assert.Equal(MathF.Sin(t) * 45, Obj("hammer").localEulerAngles.z, 0.001);
        Assert.Equal(90 * t, Obj("spinner").localEulerAngles.y, 0.01);
        // The block rises 6 per second from y 1 and comes back down after one second. At 0.26
        // seconds it is at 2.56; at 1.26 seconds it is at 1 + 6 × 0.74 = 5.44.
        Assert.Equal(1 + 6 * (t - t0), Obj("block").position.y, 0.01);
        Assert.Equal(0.75, image.color.a, 0.05);
        Assert.Equal(-10, GameObject.Find("ball(Clone)").GetComponent<Rigidbody>().velocity.x, 0.001);
        Run("wait 1");
        t = Time.timeSinceLevelLoad;
        Assert.Equal(1 + 6 * (2 - t + t0), Obj("block").position.y, 0.01);
        Assert.Equal(0.25, image.color.a, 0.05);
        // No ball is live at the 1.26 second mark, and one is live half a second later, so balls
        // are fired and removed over time.
        Assert.Equal(0, balls());
        Run("wait 0.5");
        Assert.Equal(1, balls());
    }
}
