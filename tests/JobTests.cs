/*
 * Each test drives the game the way a player would and checks the visible outcome. Game.Start
 * resets the Host, the globals and a fresh temporary prefs file, then loads scene 0. Clicks, taps,
 * keys and frame counts move the run forward. Assertions read the shown controls, the printed log
 * lines, the static game state and the saved prefs file. Tests share static state, so they depend
 * on the assembly-wide switch in Game.cs that turns off parallel runs. Every test that uses the
 * game calls Game.Start first, and the Host.Reset tests build their own objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job, through the example's scenes.
public class JobTests
{
    /// <summary>
    /// Game.Start sets Globals.rockets to 92, so reading 5 here means the first run replaced it.
    /// "11" is the saved lock string before any unlock; Job10 and Job16 expect "10" after level 2
    /// opens.
    /// </summary>
    [Fact]
    public void Job01_StartOpensTheLevelMenuAndGivesFiveRocketsOnTheFirstRun()
    {
        Game.Start();
        Assert.Equal(RunnerScript.GAME_STATE_MENU_LEVELS, Game.State);
        Assert.Equal(new[] { "1", "2", "3", "4" }, Host.Controls.Where(c => c.Style != null && c.Style.StartsWith("allLevels")).Select(Program.Text));
        Assert.True(Game.Shows("Rockets: 5"));
        Assert.Equal("5", Game.Saved("rockets"));
        Assert.Equal("11", Game.Saved("lockedLevels1"));
    }

    [Fact]
    public void Job02_DailyBonusOnALaterDayAddsFiveRocketsAndStampsTheDate()
    {
        // The bonus stamp is set to yesterday, so it counts as a later day. Three saved rockets
        // plus the five-rocket bonus give the 8 asserted below.
        DateTime y = DateTime.Now.AddDays(-1);
        Game.Start($"accelerationFactor=1\nrockets=3\nbonusRocketYear={y.Year}\nbonusRocketMonth={y.Month}\nbonusRocketDay={y.Day}");
        Game.Do("click bonusWelcomBGStyle");
        Assert.Equal(8, Globals.rockets);
        Assert.Equal(DateTime.Now.Day.ToString(), Game.Saved("bonusRocketDay"));
        Assert.Equal(RunnerScript.GAME_STATE_MENU_LEVELS, Game.State);
    }

    /// <summary>
    /// Level buttons are labelled one higher than the level they open, as Game.Open's click of
    /// level + 1 shows. So button "3" is the locked level 2 and button "2" loads scene 1.
    /// </summary>
    [Fact]
    public void Job03_OpenLevelLoadsAndLockedLevelOffersToBuy()
    {
        Game.Start();
        Game.Do("click 3");
        Assert.True(Game.Shows("LEVEL 2 LOCKED"));
        Assert.True(Game.Shows("buyDollar199"));
        Game.Do("click backButtonStyle");
        Game.Do("click 2");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Job04_LevelMainMenuShowsAfterATap()
    {
        Game.Start();
        Game.Open(1);
        // Game.Open has already waited two frames, so the missing play button shows the level menu
        // waits for a tap rather than a frame.
        Assert.False(Game.Shows("playButtonStyle"));
        Host.Tap();
        foreach (string shown in new[] { "Top Score: 0 meters.", "Total Coins:0.", "Rockets: 5", "homeIconStyle", "helpButtonStyle",
            "freeRocketButtonStyle", "settingsButtonStyle", "buyButtonStyle", "playButtonStyle" })
            Assert.True(Game.Shows(shown), shown);
        Game.Do("click freeRocketButtonStyle");
        Assert.True(Game.Shows("Come back tomorrow & get 5 free rockets"));
    }

    [Fact]
    public void Job05_RunBuildsSpeedSteersAndJumpsOnlyFromTheGround()
    {
        Game.Start();
        Game.Play(1);
        Host.Frames(40);
        RunnerScript r = Game.Runner;
        Rigidbody body = Game.Justin.GetComponent<Rigidbody>();
        // After 40 frames of running from a standstill the speed must fall within this band; three
        // more frames must then keep the runner grounded.
        Assert.InRange(r.speed, 0.56f, 0.64f);
        for (int i = 0; i < 3; i++)
        {
            Host.Frame();
            Assert.Equal(1, r.isGrounded);
        }
        float x = Game.Justin.position.x;
        // Holding right for five frames moves exactly one unit, 0.2 a frame. A tilt of -0.5 for
        // one frame moves back half a unit, so the net is x + 0.5.
        Host.Key("right", 5);
        Assert.Equal(x + 1, Game.Justin.position.x, 3);
        Host.Tilt(-0.5f);
        Host.Frame();
        Host.Tilt(0);
        Assert.Equal(x + 0.5f, Game.Justin.position.x, 3);
        Host.Key("up", 1);
        Assert.Equal(9, body.velocity.y);
        Host.Frames(3);
        Assert.Equal(0, r.isGrounded);
        // A touch while airborne must not jump again. After three frames of gravity the velocity
        // is already below the jump value of 9, so a re-jump would reset it to 9 and fail this
        // check.
        Host.Touch(1);
        Assert.True(body.velocity.y < 8);
        Host.Frames(60);
        Assert.Equal(1, r.isGrounded);
        Host.Touch(1);
        Assert.Equal(9, body.velocity.y);
        // The score is whole five-unit steps from the start z. For example, 23 units run gives
        // floor(23 / 5) = 4.
        Assert.Equal((int)Math.Floor((Game.Justin.position.z - r.initiallocationz) / 5), r.score);
    }

    [Fact]
    public void Job06_CoinsShowNearThePlayerAndArePickedUpOnce()
    {
        Game.Start();
        Game.Play(1);
        // Coins appear only as the runner nears them. After 110 frames three have been collected,
        // each counted once in coins, in totalcoins and in the sound log.
        Assert.DoesNotContain(Host.Active(), g => g.name == "Coin");
        Host.Frames(110);
        RunnerScript r = Game.Runner;
        Assert.Equal(3, r.coins);
        Assert.Equal(3, r.totalcoins);
        Assert.Equal(3, Host.Printed.Count(l => l == "sound: CoinSoundEmpty"));
        GameObject coin = Host.Active().First(g => g.name == "Coin");
        // A collected coin stays in the scene but is hidden and can no longer be touched, so it
        // cannot be picked up twice.
        Assert.False(coin.GetComponent<Renderer>().enabled);
        Assert.False(coin.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void Job07_ContainersAndTrucksAreRecycledAheadAndTrucksStopWithPlay()
    {
        Game.Start();
        Game.Play(3);
        GameObject first = Game.Tagged("containerblocker")[0];
        // Jumping the runner 160 units past the start sends the first container ahead, to 210
        // beyond the runner. It is checked to zero decimal places.
        Game.MoveJustin(15, Scenes.StartZ + 160);
        Host.Frame();
        Assert.Equal(Game.Justin.position.z + 210, first.transform.position.z, 0);

        // This second Game.Start begins an unrelated run on level 2 to check trucks. A truck's
        // body velocity follows its own speed, and leaving play with escape brings it to 0.
        Game.Start();
        Game.Play(2);
        Host.Frames(5);
        GameObject truck = GameObject.FindGameObjectsWithTag("truck").First();
        Assert.Equal(truck.GetComponent<truckScript>().speed, truck.GetComponent<Rigidbody>().velocity.z);
        Assert.True(truck.transform.position.z < Scenes.StartZ + 150);
        Host.Key("escape", 1);
        Host.Frame();
        Assert.Equal(0, truck.GetComponent<Rigidbody>().velocity.z);
    }

    [Fact]
    public void Job08_HeadOnCrashFallsToGameOverSavesTopScoreAndShowsAnAd()
    {
        Game.Start();
        Game.Play(1);
        // In 250 frames on level 1 without steering, the runner crashes and the fall camera takes
        // over. The top score, above 20, is saved as text.
        Host.Frames(250);
        RunnerScript r = Game.Runner;
        Assert.Equal(RunnerScript.GAME_STATE_OVER, Game.State);
        Assert.True(GameObject.Find("FallCamera").GetComponent<Camera>().enabled);
        Assert.Contains("ad: shown", Host.Printed);
        Assert.True(r.topScore > 20);
        Assert.Equal(r.topScore.ToString(), Game.Saved("topscore"));
    }

    /// <summary>
    /// In each row, the remove-ads button is expected only on iPhone and WP8, and the share button
    /// only on iPhone and Android.
    /// </summary>
    [Theory]
    [InlineData(RuntimePlatform.LinuxPlayer, false, false)]
    [InlineData(RuntimePlatform.IPhonePlayer, true, true)]
    [InlineData(RuntimePlatform.Android, false, true)]
    [InlineData(RuntimePlatform.WP8Player, true, false)]
    public void Job09_GameOverShowsDistanceCoinsAndThePlatformsButtons(RuntimePlatform platform, bool removeAds, bool share)
    {
        Game.Start("", platform);
        Game.Play(1);
        Host.Frames(250);
        RunnerScript r = Game.Runner;
        Assert.True(Game.Shows($"Distance {r.score} meters."));
        Assert.True(Game.Shows($"Coins {r.coins}."));
        Assert.Equal(removeAds, Game.Shows("removeAdsButtonSylte"));
        Assert.Equal(share, Game.Shows("shareButtonStyle"));
        // Play again returns to the level menu and saves the run's coin total.
        Game.Do("click playAgainButtonStyle");
        Host.Frames(2);
        Assert.Equal(RunnerScript.GAME_STATE_MENU_LEVELS, Game.State);
        Assert.Equal(r.totalcoins.ToString(), Game.Saved("totalcoins"));
    }

    [Fact]
    public void Job10_PastTheLevelEndThePlayerStopsAndTheNextLevelOpens()
    {
        Game.Start();
        Game.Play(1);
        // The runner steers left for 40 frames, then runs 1150 frames to the level end. Finishing
        // level 1 unlocks level 2, turning the lock string from "11" to "10", and saves a top
        // score of 120.
        Host.Key("left", 40);
        Host.Frames(1150);
        Assert.Equal(RunnerScript.GAME_STATE_LEVELCOMPLETE, Game.State);
        Assert.True(Game.Runner.speed <= 0);
        Assert.Equal("10", Game.Saved("lockedLevels1"));
        Assert.Equal("120", Game.Saved("topscore"));
        Game.Do("click nextLevelButtonStyle");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Job11_PauseAndResumeByButtonAndByTheAppGoingToTheBackground()
    {
        Game.Start();
        Game.Play(1);
        Host.Frames(30);
        Game.Do("click pauseButtonStyle");
        // One frame lets the pause take hold before z is sampled. Ten later frames must leave it
        // unchanged.
        Host.Frame();
        float z = Game.Justin.position.z;
        Host.Frames(10);
        Assert.Equal(z, Game.Justin.position.z);
        Assert.True(Game.Shows("Game Paused"));
        Game.Do("click resumeButtonStyle");
        Host.Frames(3);
        Assert.True(Game.Justin.position.z > z);
        // Host.Pause stands for the app going to the background. That alone must set gamePaused,
        // with no button click.
        Host.Pause();
        Assert.True(Game.Runner.gamePaused);
    }

    [Fact]
    public void Job12_BackAsksBeforeQuittingAndNoResumesTheRun()
    {
        Game.Start();
        Game.Play(1);
        Host.Frames(10);
        Host.Key("escape", 1);
        Assert.Equal(RunnerScript.GAME_STATE_AREYOUSURE, Game.State);
        Assert.True(Game.Shows("Are you sure you want to quit?"));
        Game.Do("click No");
        Assert.Equal(RunnerScript.GAME_STATE_PLAYING, Game.State);
        Assert.False(Game.Runner.gamePaused);
        // Back works the same from a paused run, and answering No there also clears the pause.
        Game.Do("click pauseButtonStyle");
        Host.Frame();
        Host.Key("escape", 1);
        Assert.Equal(RunnerScript.GAME_STATE_AREYOUSURE, Game.State);
        Game.Do("click No");
        Assert.False(Game.Runner.gamePaused);
        Host.Frames(2);
        // Yes is clicked only after a few frames of play and an unrelated key press, and it must
        // still request quit.
        Host.Key("f", 1);
        Game.Do("click Yes");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Job13_LauncherSlowsToAWalkAndFireUsesOneRocket()
    {
        Game.Start();
        Game.Play(1);
        // With the launcher out, the maximum speed drops to 0.2. Fire spends one of the five
        // rockets.
        Game.Do("click rocketButtonStyle");
        Host.Frames(20);
        Assert.Equal(0.2f, Game.Runner.maxspeed);
        Game.Do("click fireButtonStyle");
        Assert.Equal(4, Globals.rockets);
        Assert.True(Game.Runner.rocketInTheAir);
        // Space while a rocket is still in the air adds a second missile but leaves the count at
        // 4, so only the fire button spends rockets.
        Host.Key("space", 1);
        Assert.Equal(2, Host.Active().Count(g => g.name == "Missile(Clone)"));
        Assert.Equal(4, Globals.rockets);
    }

    [Fact]
    public void Job14_MissileMovesAContainerFiftyUnitsBehindThePlayer()
    {
        Game.Start();
        Game.Play(1);
        // After 110 frames a container lies ahead. The loop runs up to 100 frames and stops once
        // the hit log line appears.
        Host.Frames(110);
        Game.Do("click rocketButtonStyle");
        Game.Do("click fireButtonStyle");
        for (int i = 0; i < 100 && !Host.Printed.Contains("log: *******ROCKET HIT"); i++)
            Host.Frame();
        GameObject moved = Game.Tagged("containerblocker")[0];
        // The container hit first must end between 50 and 50.25 units behind the runner. The
        // missile is gone and an explosion remains.
        Assert.InRange(Game.Justin.position.z - 50 - moved.transform.position.z, 0, 0.25f);
        Assert.False(Game.Runner.rocketInTheAir);
        Assert.DoesNotContain(Host.Active(), g => g.name == "Missile(Clone)");
        Assert.Contains(Host.Active(), g => g.name == "Explosion(Clone)");
    }

    [Fact]
    public void Job15_RocketShopSellsPacksForCoinsAndSendsMoneyPacksToBilling()
    {
        // Game.Today marks today's bonus as taken, so no bonus screen gets in the way. The
        // 1300-coin pack turns 2 rockets into 7 and 1301 coins into 1.
        Game.Start(Game.Today("totalcoins=1301\nrockets=2"));
        Game.Do("click buyButtonStyle");
        Game.Do("click coinBuyButton1300");
        Assert.True(Game.Shows("Purchase Successful"));
        Assert.Equal("7", Game.Saved("rockets"));
        Assert.Equal("1", Game.Saved("totalcoins"));
        Game.Do("click messageBGStyle");
        // A money pack goes to billing. Purchaser.paid is false outside Game.Buy, so the purchase
        // fails and rockets stay at 7.
        Game.Do("click buyDollar099");
        Assert.True(Game.Shows("Purchase failed!"));
        Assert.Equal(7, Globals.rockets);
    }

    [Fact]
    public void Job16_BillingAnswersUnpaidAndAPaidPurchaseUnlocksALevel()
    {
        Game.Start();
        Game.Do("click 3");
        Game.Do("click buyDollar199");
        Assert.True(Game.Shows("Purchase failed!"));
        Assert.True(Convert.ToBoolean(Globals.lockedLevels[1]));
        // Restoring purchases while billing answers unpaid must leave level 2 locked. Game.Open
        // then buys it with paid set and loads scene 2.
        Game.Runner.restorePurchases();
        Assert.True(Convert.ToBoolean(Globals.lockedLevels[1]));
        Game.Do("click messageBGStyle");
        Game.Open(2);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("10", Game.Saved("lockedLevels1"));
    }

    [Fact]
    public void Job17_SettingsSlidersAreSavedAndBackReturns()
    {
        Game.Start();
        Game.Open(1);
        Host.Tap();
        Game.Do("click settingsButtonStyle");
        // Each click gives a slider control and a value. The saved prefs hold the resulting
        // acceleration and volume as text, and the volume also reaches the follow camera's audio
        // source.
        Game.Do("click 2 1");
        Game.Do("click 4 0.25");
        Assert.Equal(2.2f, Game.Runner.accelerationFactor, 4);
        Assert.Equal("2.2", Game.Saved("accelerationFactor"));
        Assert.Equal("0.25", Game.Saved("musicVolume"));
        Assert.Equal(0.25f, GameObject.Find("FollowCamera").GetComponent<AudioSource>().volume);
        Game.Do("click backButtonStyle");
        Assert.Equal(RunnerScript.GAME_STATE_MAINMENU, Game.State);
    }

    [Fact]
    public void Job18_HelpHasSixPagesAndReturnsToTheScreenThatOpenedIt()
    {
        Game.Start();
        Game.Do("click helpButtonStyle");
        // Pages 1 to 5 each show their texture before Next. The sixth page has Done instead.
        for (int page = 1; page < 6; page++)
        {
            Assert.True(Game.Shows("helpTexture" + page));
            Game.Do("click nextButtonStyle");
        }
        Assert.True(Game.Shows("helpTexture6"));
        // Help returns to the screen that opened it: Done here goes back to the level menu, and
        // the cross below goes back to the main menu.
        Game.Do("click doneButtonStyle");
        Assert.Equal(RunnerScript.GAME_STATE_MENU_LEVELS, Game.State);
        Game.Open(1);
        Host.Tap();
        Game.Do("click helpButtonStyle");
        Game.Do("click crossButtonStyle");
        Assert.Equal(RunnerScript.GAME_STATE_MAINMENU, Game.State);
    }

    [Fact]
    public void Job19_ShareOnAndroidSendsTheIntent()
    {
        Game.Start("", RuntimePlatform.Android);
        Game.Do("click shareButtonStyle");
        // On Android, share prints the intent call chain it builds. Only its start is matched,
        // because the subject text follows.
        Assert.Contains(Host.Printed, l => l.StartsWith("android: startActivity setAction(android.content.Intent.ACTION_SEND) setType(text/plain) putExtra(android.content.Intent.EXTRA_SUBJECT"));
        Assert.Contains("analytics: Share Level zero", Host.Printed);
    }

    [Fact]
    public void Job20_StateIsSavedAndLoadedAcrossRuns()
    {
        Game.Start();
        Game.Play(1);
        Host.Frames(250);
        RunnerScript r = Game.Runner;
        // With keepPrefs true the same prefs file is reused. The shown totals and the 5 rockets,
        // not the 92 that Start sets, prove the state was loaded.
        Game.Start("", RuntimePlatform.LinuxPlayer, true);
        Assert.True(Game.Shows($"Top Score: {r.topScore} meters."));
        Assert.True(Game.Shows($"Total Coins:{r.totalcoins}."));
        Assert.Equal(5, Globals.rockets);
    }

    [Fact]
    public void Job21_EachScreenIsTracked()
    {
        Game.Start();
        Game.Do("click helpButtonStyle");
        Game.Do("click crossButtonStyle");
        Game.Do("click buyButtonStyle");
        Game.Do("click backButtonStyle");
        Game.Open(1);
        Host.Tap();
        Game.Do("click playButtonStyle");
        Game.Do("click pauseButtonStyle");
        Game.Do("click resumeButtonStyle");
        // Analytics lines are compared in order, with the "analytics: " prefix of 11 characters
        // cut off.
        Assert.Equal(new[] { "Home Screen Level zero", "Help Level zero", "Shop Level zero", "Main Menu", "Play", "Pause", "Resume" },
            Host.Printed.Where(l => l.StartsWith("analytics: ")).Select(l => l.Substring(11)));
    }

    [Fact]
    public void Job22_MenuCameraCirclesJustinAndATouchShowsTheMenu()
    {
        Game.Start();
        Game.Open(1);
        Transform camera = GameObject.Find("RevolvingCamera").transform;
        Vector3 before = camera.position;
        // Over 20 frames the menu camera must move more than half a unit while staying within one
        // degree of facing Justin. One touch brings up the menu.
        Host.Frames(20);
        Assert.True(Vector3.Distance(before, camera.position) > 0.5f);
        Assert.True(Vector3.Angle(camera.forward, Game.Justin.position - camera.position) < 1);
        Assert.False(Game.Shows("playButtonStyle"));
        Host.Touch(1);
        Assert.True(Game.Shows("playButtonStyle"));
    }

    [Fact]
    public void Job23_ClickingThePlaneLogsIt()
    {
        Game.Start();
        Game.Do("mouse Plane");
        Assert.Contains("log: ***CLICKED", Host.Printed);
    }

    [Fact]
    public void Job24_FreeFlyCameraLooksWithTheMouseAndMovesWithTheAxes()
    {
        // This test uses a bare object with no scene. A Mouse X of 2 gives 30 degrees. At the same
        // 15 a unit, a Mouse Y of 10 would give 150, so 90 shows a limit; the next -2 takes 30
        // off, giving 60.
        Host.Reset();
        flyControllerScript fly = new GameObject("Fly").AddComponent<flyControllerScript>();
        Host.Axis("Mouse X", 2);
        Host.Axis("Mouse Y", 10);
        Host.Frame();
        Assert.Equal(30, fly.rotationX);
        Assert.Equal(90, fly.rotationY);
        Host.Axis("Mouse X", 0);
        Host.Axis("Mouse Y", -2);
        Host.Axis("Vertical", 1);
        Host.Frame();
        Assert.Equal(60, fly.rotationY);
        // With the Vertical axis at 1 the camera moves 15 units from the origin in a single frame.
        Assert.Equal(15, fly.transform.position.magnitude, 3);
        Assert.Equal(60, Vector3.Angle(fly.transform.forward, new Vector3(0.5f, 0, 0.866f)), 0);
    }

    [Fact]
    public void Job25_RocketScriptDelme2ExplodesAtWhatItHits()
    {
        Host.Reset();
        GameObject prefab = new GameObject("Explosion");
        // The prefab is left inactive; the stub's Instantiate activates the copy.
        prefab.SetActive(false);
        GameObject rocket = new GameObject("Rocket");
        rocket.AddComponent<RocketScriptDelme2>().exploddddd = prefab;
        rocket.AddComponent<Rigidbody>().useGravity = false;
        // At 20 units a second with no gravity, the rocket reaches the wall at z 5 within the ten
        // frames. The explosion is placed at the wall's z, and the rocket itself is not destroyed.
        rocket.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
        rocket.AddComponent<Collider>();
        GameObject wall = new GameObject("Wall");
        wall.AddComponent<Collider>();
        wall.transform.position = new Vector3(0, 0, 5);
        Host.Frames(10);
        GameObject explosion = GameObject.Find("Explosion(Clone)");
        Assert.Equal(5, explosion.transform.position.z);
        Assert.Contains("log: *******ROCKET HIT", Host.Printed);
        Assert.NotNull(GameObject.Find("Rocket"));
    }

    [Fact]
    public void Job26_ResetGamePutsThePlayerBackAtTheStartWithoutAReload()
    {
        Game.Start();
        Game.Play(1);
        Host.Frames(250);
        // resetGame is called directly after the crash. It must restore the fixed start position
        // and the revolving camera, and log Main Menu last, while scene 1 stays loaded.
        Game.Runner.resetGame();
        Assert.Equal(RunnerScript.GAME_STATE_MAINMENU, Game.State);
        Assert.Equal(new Vector3(-8.279502f, 0, -3037.934f), Game.Justin.position);
        Assert.True(GameObject.Find("RevolvingCamera").GetComponent<Camera>().enabled);
        Assert.False(GameObject.Find("FallCamera").GetComponent<Camera>().enabled);
        Assert.Equal("analytics: Main Menu", Host.Printed.Last());
        Assert.Equal(1, Application.loadedLevel);
    }
}
