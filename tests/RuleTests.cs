/*
 * Runs xUnit checks on the game through the Game and Host helpers. Each test first calls
 * Game.Start, sometimes with saved key=value lines and a platform. It then drives the game with
 * clicks, keys, taps, moves and frame steps. Finally it reads back saved values, RunnerScript
 * fields, Globals, visible text and active objects. Game.Play comes before any in-run action, and
 * tests that check two setups call Game.Start again before the second one.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, related cases grouped.
public class RuleTests
{
    [Fact]
    public void SavedStateUsesElevenAndTenForLocksAndEighteenAndNineteenForAds()
    {
        // With no seed the defaults are saved: lockedLevels0 is 10 and the other three slots are
        // 11, isAdware is 18, and both the speed and music values are 1.
        Game.Start();
        Assert.Equal("1", Game.Saved("accelerationFactor"));
        Assert.Equal("1", Game.Saved("musicVolume"));
        Assert.Equal("18", Game.Saved("isAdware"));
        Assert.Equal(new[] { "10", "11", "11", "11" }, Enumerable.Range(0, 4).Select(i => Game.Saved("lockedLevels" + i)));

        // Level 1 is always open; a value other than 11, 10 or 0 keeps the default.
        Game.Start(Game.Today("lockedLevels0=11\nlockedLevels1=10\nlockedLevels2=11\nlockedLevels3=7\nisAdware=19"));
        // Globals.lockedLevels is true for a locked slot. Slot 0 reads open despite its saved 11
        // and slot 1 is open from its 10. Slot 2 is locked from its 11, and slot 3's 7 falls back
        // to the default 11, so it is locked too.
        Assert.Equal(new object[] { false, false, true, true }, Enumerable.Range(0, 4).Select(i => Globals.lockedLevels[i]));
        // A saved 19 is kept as it is, but a saved 0 is not kept for isAdware: the default 18
        // comes back.
        Assert.Equal(19, Game.Runner.isAdware);
        Game.Start(Game.Today("isAdware=0"));
        Assert.Equal(18, Game.Runner.isAdware);
    }

    [Theory]
    [InlineData(0, 0, 0, false)]
    [InlineData(-1, 0, 0, true)]
    [InlineData(0, -1, 0, true)]
    [InlineData(0, 0, -1, true)]
    [InlineData(1, 0, 0, false)]
    [InlineData(0, 1, 0, false)]
    [InlineData(0, 0, 1, false)]
    public void DailyBonusShowsOnlyAfterTheStampedDate(int days, int months, int years, bool shown)
    {
        // The stamp moves away from today by one day, month or year. Only a stamp in the past
        // shows the bonus screen; today or a future stamp does not. Example: days=-1 stamps
        // yesterday, so shown is true.
        DateTime d = DateTime.Now.AddDays(days).AddMonths(months).AddYears(years);
        // This seed is not wrapped in Game.Today, so it is used exactly as written.
        Game.Start($"accelerationFactor=1\nrockets=3\nbonusRocketYear={d.Year}\nbonusRocketMonth={d.Month}\nbonusRocketDay={d.Day}");
        Assert.Equal(shown, Game.Shows("bonusWelcomBGStyle"));
        // Whether or not the bonus screen shows, the seeded 3 rockets stay unchanged.
        Assert.Equal(3, Globals.rockets);
    }

    [Theory]
    [InlineData(300, RuntimePlatform.LinuxPlayer, "Not enough coins")]
    [InlineData(301, RuntimePlatform.LinuxPlayer, "Purchase Successful")]
    [InlineData(300, RuntimePlatform.Android, "Not enough coins")]
    [InlineData(300, RuntimePlatform.IPhonePlayer, "buyDollar499")]
    [InlineData(300, RuntimePlatform.WindowsEditor, "buyDollar499")]
    public void CoinShopNeedsMoreCoinsThanThePriceAndOffersCoinPacksOnSomePlatforms(int coins, RuntimePlatform platform, string shown)
    {
        // Coins are seeded at 300 or 301 against a 300-coin price, and only 301 buys, so the
        // balance must be strictly greater than the price.
        Game.Start(Game.Today($"totalcoins={coins}\nrockets=1"), platform);
        Game.Do("click buyButtonStyle");
        // On Linux and Android this button goes on to the coin check. On iPhone and in the Windows
        // editor it opens the coin packs instead, which the test detects through buyDollar499.
        Game.Do("click coinBuyButton300");
        Assert.True(Game.Shows(shown));
        // A successful buy adds one rocket to the seeded 1, and a refused buy leaves it at 1.
        Assert.Equal(coins > 300 ? 2 : 1, Globals.rockets);
    }

    [Fact]
    public void FireDoesNothingWithARocketInTheAirAndAsksForRocketsAtZero()
    {
        Game.Start(Game.Today("rockets=1"));
        Game.Play(1);
        Game.Do("click rocketButtonStyle");
        Host.Frame();
        Game.Do("click fireButtonStyle");
        // A second click while the missile flies neither spends a rocket nor spawns a second
        // missile clone.
        Game.Do("click fireButtonStyle");
        Assert.Equal(0, Globals.rockets);
        Assert.Single(Host.Active(), g => g.name == "Missile(Clone)");
        // Clearing the flag by hand lets the next click reach the zero-rocket check instead of
        // being ignored.
        Game.Runner.rocketInTheAir = false;
        Game.Do("click fireButtonStyle");
        Assert.Equal(RunnerScript.GAME_STATE_SHOWING_MESSAGE, Game.State);
        Assert.True(Game.Shows("Not enough rockets."));
    }

    [Theory]
    [InlineData("containerblocker", 176, true)]
    [InlineData("containerblocker", 174, false)]
    [InlineData("containerblockerwall", 176, true)]
    [InlineData("truck", 171, true)]
    [InlineData("truck", 169, false)]
    public void CrashNeedsAHeadOnHitWithinTheObstaclesWindow(string tag, float angle, bool crash)
    {
        Game.Start();
        Game.Play(1);
        GameObject obstacle = new GameObject("Obstacle") { tag = tag };
        // The contact normal is the forward vector turned about the vertical axis, so 180 degrees
        // points straight back. Containers crash at 176 but not 174, and trucks at 171 but not
        // 169, so each tag has its own window around a head-on hit.
        Vector3 normal = Quaternion.AngleAxis(angle, Vector3.up) * Vector3.forward;
        // The collision handler is called directly with a built Collision, so no physics step is
        // involved.
        Game.Runner.OnCollisionEnter(new Collision { gameObject = obstacle, contacts = new[] { new ContactPoint { normal = normal } } });
        Assert.Equal(crash ? RunnerScript.GAME_STATE_COLLIDED : RunnerScript.GAME_STATE_PLAYING, Game.State);
    }

    // Records Justin's contacts with containers, after RunnerScript has seen them.
    class Probe : MonoBehaviour
    {
        /// <summary>
        /// Holds the first contact's normal from the most recent collision; state holds
        /// RunnerScript.gamestate read at the same moment.
        /// </summary>
        public Vector3 normal;
        public int state;

        void OnCollisionEnter(Collision col)
        {
            // Only the first contact point is read, so the collision must have at least one
            // contact.
            normal = col.contacts[0].normal;
            state = RunnerScript.gamestate;
        }
    }

    [Fact]
    public void ContainerTopAndSideAreSafeAndItsFrontCrashesWithANormalBackward()
    {
        Game.Start();
        Game.Play(1);
        // Five frames run before the tagged containers are looked up.
        Host.Frames(5);
        Probe probe = Game.Justin.gameObject.AddComponent<Probe>();
        GameObject[] containers = GameObject.FindGameObjectsWithTag("containerblocker");
        Vector3 a = containers[0].transform.position, b = containers[1].transform.position;
        // Placing the player at height 3.9 over the first container gives an upward normal, and
        // isContainered becomes 1.
        Game.Justin.position = new Vector3(a.x, 3.9f, a.z);
        Host.Frames(3);
        Assert.Equal(new Vector3(0, 1, 0), probe.normal);
        Assert.Equal(1, Game.Runner.isContainered);
        // Placing the player 1.9 to the side of the second container gives a sideways normal, and
        // play goes on.
        Game.Justin.position = new Vector3(b.x + 1.9f, 1, b.z);
        Host.Frame();
        Assert.Equal(new Vector3(1, 0, 0), probe.normal);
        Assert.Equal(RunnerScript.GAME_STATE_PLAYING, probe.state);
        // Placing the player 3.2 in front of the first container, at lower z, gives a backward
        // normal, and the state becomes collided.
        Game.Justin.position = new Vector3(a.x, 1, a.z - 3.2f);
        Host.Frame();
        Assert.Equal(new Vector3(0, 0, -1), probe.normal);
        Assert.Equal(RunnerScript.GAME_STATE_COLLIDED, probe.state);
    }

    [Fact]
    public void JumpingIntoTheOverheadBoardEndsTheRun()
    {
        Game.Start();
        Game.Play(1);
        Host.Frames(40);
        Vector3 board = GameObject.Find("overheadBoardIslamabad").transform.position;
        // The player starts four units short of the board, and one up-key press jumps into it.
        // That ends in the falling state, not the collided one.
        Game.MoveJustin(board.x, board.z - 4);
        Host.Key("up", 1);
        Host.Frames(10);
        Assert.Equal(RunnerScript.GAME_STATE_FALLING, Game.State);
    }

    [Theory]
    [InlineData(1, -3f)]
    [InlineData(3, 15f)]
    public void LanesAreLimitedPerLevel(int level, float right)
    {
        Game.Start();
        Game.Play(level);
        // Sixty frames of left reach -14.2 on every level. Holding right then overshoots each
        // level's right edge by 0.2, and one more frame pulls it back. Example: on level 1 the
        // player reads -2.8 and then -3.
        Host.Key("left", 60);
        Assert.Equal(-14.2f, Game.Justin.position.x, 3);
        Host.Key("right", 160);
        Assert.Equal(right + 0.2f, Game.Justin.position.x, 3);
        Host.Frame();
        Assert.Equal(right, Game.Justin.position.x, 3);
    }

    [Theory]
    [InlineData(1, "10", "11")]
    [InlineData(2, "10", "10")]
    [InlineData(3, "11", "10")]
    public void LevelCompleteUnlocksOnlyTheNextOfLevelsOneAndTwo(int level, string second, string third)
    {
        Game.Start();
        Game.Play(level);
        // Moving past Scenes.EndZ and waiting 100 frames finishes the level. Finishing sets the
        // played level's own slot to 10, and levels 1 and 2 also open the next slot. Level 3
        // leaves slot 3 at 11, and slot 1 stays at its default when level 3 is played.
        Game.MoveJustin(-3, Scenes.EndZ + 1);
        Host.Frames(100);
        Assert.Equal(second, Game.Saved("lockedLevels1"));
        Assert.Equal(third, Game.Saved("lockedLevels2"));
        Assert.Equal("11", Game.Saved("lockedLevels3"));
        Assert.True(Game.Shows("nextLevelButtonStyle"));
    }

    [Fact]
    public void LevelFourIsTheLastAndGoesBackToTheLevelMenu()
    {
        Game.Start();
        Game.Play(4);
        Game.MoveJustin(0, Scenes.EndZ + 1);
        Host.Frames(100);
        // After level 4 a coming-soon message is shown, and play again loads scene 0.
        Assert.True(Game.Shows("Level 5 coming soon."));
        Game.Do("click playAgainButtonStyle");
        Assert.Equal(0, Application.loadedLevel);
    }

    // Each buy button, reached as a player would, asks for the item that purchaseSuccessful grants.
    [Theory]
    [InlineData(RuntimePlatform.LinuxPlayer, "click buyButtonStyle", "buyDollar099", 10, 0, -1, "10 Rockets Added")]
    [InlineData(RuntimePlatform.LinuxPlayer, "click buyButtonStyle", "buyDollar199", 25, 0, -1, "25 Rockets Added")]
    [InlineData(RuntimePlatform.LinuxPlayer, "click buyButtonStyle", "buyDollar299", 40, 0, -1, "40 Rockets Added")]
    [InlineData(RuntimePlatform.IPhonePlayer, "click buyButtonStyle,click coinBuyButton300", "buyDollar099", 0, 2500, -1, "2500 Coins Added")]
    [InlineData(RuntimePlatform.IPhonePlayer, "click buyButtonStyle,click coinBuyButton300", "buyDollar199", 0, 6000, -1, "6000 Coins Added")]
    [InlineData(RuntimePlatform.IPhonePlayer, "click buyButtonStyle,click coinBuyButton300", "buyDollar299", 0, 10000, -1, "10,000 Coins Added")]
    [InlineData(RuntimePlatform.IPhonePlayer, "click buyButtonStyle,click coinBuyButton300", "buyDollar499", 0, 20000, -1, "20,000 Coins Added")]
    [InlineData(RuntimePlatform.LinuxPlayer, "click 3", "buyDollar199", 0, 0, 1, "Level 2 Unlocked Successfully")]
    [InlineData(RuntimePlatform.LinuxPlayer, "click 4", "buyDollar199", 0, 0, 2, "Level 3 Unlocked Successfully")]
    [InlineData(RuntimePlatform.LinuxPlayer, "click 5", "buyDollar199", 0, 0, 3, "Level 4 Unlocked Successfully")]
    [InlineData(RuntimePlatform.IPhonePlayer, "click 2,frames 2,tap,click playButtonStyle,frames 250", "removeAdsButtonSylte", 0, 0, -1, "We will not show you ads now!")]
    public void EachBuyButtonGrantsAndSavesItsItem(RuntimePlatform platform, string commands, string button, int rockets, int coins, int unlocked, string message)
    {
        // An empty seed gives the defaults, so saved rockets start at 5, slot 0 is open and the
        // other slots are at 11.
        Game.Start("", platform);
        // Commands are split on commas and run in order. The remove-ads row opens a level, taps,
        // starts play and waits 250 frames before buying.
        foreach (string command in commands.Split(','))
            Game.Do(command);
        RunnerScript r = Game.Runner;
        // Coins are captured after the commands, because the frames played may already change
        // them.
        int coinsBefore = r.coins, totalBefore = r.totalcoins;
        Game.Buy(button);
        Assert.True(Game.Shows(message));
        Assert.Equal((5 + rockets).ToString(), Game.Saved("rockets"));
        Assert.Equal((totalBefore + coins).ToString(), Game.Saved("totalcoins"));
        Assert.Equal(coinsBefore + coins, r.coins);
        // Slot 0 and the unlocked slot are expected at 10 and all others at 11; an unlocked value
        // of -1 leaves only slot 0 open.
        Assert.Equal(Enumerable.Range(0, 4).Select(i => i == unlocked || i == 0 ? "10" : "11"), Enumerable.Range(0, 4).Select(i => Game.Saved("lockedLevels" + i)));
        // Only the remove-ads button saves 19; every other button leaves the default 18.
        Assert.Equal(button == "removeAdsButtonSylte" ? "19" : "18", Game.Saved("isAdware"));
    }

    [Fact]
    public void EscapeClosesOverlaysAndAsksElsewhereWhileFClosesOnlySettings()
    {
        Game.Start();
        Game.Do("click helpButtonStyle");
        // From help and from the rocket shop, escape returns to the level menu. From the coin shop
        // it steps back to the rocket shop, and the next escape leaves that as well.
        Host.Key("escape", 1);
        Assert.Equal(RunnerScript.GAME_STATE_MENU_LEVELS, Game.State);
        Game.Do("click buyButtonStyle");
        Host.Key("escape", 1);
        Assert.Equal(RunnerScript.GAME_STATE_MENU_LEVELS, Game.State);
        Game.Do("click buyButtonStyle");
        Game.Do("click coinBuyButton300");
        Host.Key("escape", 1);
        Assert.Equal(RunnerScript.GAME_STATE_ROCKET_SHOP, Game.State);
        Host.Key("escape", 1);

        // Inside a level, both F and escape close settings. Escape from the main menu asks to quit
        // and does not pause the game.
        Game.Open(1);
        Host.Tap();
        Game.Do("click settingsButtonStyle");
        Host.Key("f", 1);
        Assert.Equal(RunnerScript.GAME_STATE_MAINMENU, Game.State);
        Game.Do("click settingsButtonStyle");
        Host.Key("escape", 1);
        Assert.Equal(RunnerScript.GAME_STATE_MAINMENU, Game.State);
        Host.Key("escape", 1);
        Assert.Equal(RunnerScript.GAME_STATE_AREYOUSURE, Game.State);
        Assert.False(Game.Runner.gamePaused);
        // F held for three frames leaves the quit prompt open, and No returns to the main menu.
        // Over help, F does not close help but raises the quit prompt.
        Host.Key("f", 3);
        Assert.Equal(RunnerScript.GAME_STATE_AREYOUSURE, Game.State);
        Game.Do("click No");
        Assert.Equal(RunnerScript.GAME_STATE_MAINMENU, Game.State);
        Game.Do("click helpButtonStyle");
        Host.Key("f", 1);
        Assert.Equal(RunnerScript.GAME_STATE_AREYOUSURE, Game.State);
    }

    [Fact]
    public void ContainersAreRecycledTenApartOnLevelThreeAndFifteenApartLeftOfTheRoadOnLevelFour()
    {
        foreach (int level in new[] { 3, 4 })
        {
            Game.Start();
            Game.Play(level);
            GameObject[] containers = Game.Tagged("containerblocker");
            // The first container's z is kept to check later that it did not move.
            float first = containers[0].transform.position.z;
            // Too near the end to find room ahead: they stay behind.
            Game.MoveJustin(1, Scenes.StartZ + 420);
            Host.Frame();
            Assert.Equal(first, containers[0].transform.position.z);
            // A hundred units earlier there is room ahead. Each container moves past the player
            // plus 200, spaced 10 apart on level 3 and 15 on level 4. Example: a player at z puts
            // the containers at z+210, z+220 and so on on level 3.
            Game.MoveJustin(1, Scenes.StartZ + 320);
            Host.Frame();
            float z = Game.Justin.position.z + 200;
            foreach (GameObject container in containers)
            {
                z += level == 3 ? 10 : 15;
                Assert.Equal(z, container.transform.position.z, 1);
                // Level 3 containers may sit anywhere from -13 to 14 in x, but level 4 keeps them
                // between -13 and -4, left of the road.
                Assert.InRange(container.transform.position.x, -13, level == 3 ? 14 : -4);
            }
        }
    }

    [Fact]
    public void TrucksAreRecycledTwentyFiveBeyondTheFarthestOnTheirSideOfTheRoad()
    {
        foreach (int level in new[] { 2, 4 })
        {
            Game.Start();
            Game.Play(level);
            GameObject[] trucks = Game.Tagged("truck");
            // Trucks are placed from 125 units past the player, each 25 beyond the one before.
            // They sit in x -13 to -5 on level 2 and 4 to 14 on level 4.
            Game.MoveJustin(level == 2 ? -3 : 0, Scenes.StartZ + 410);
            Host.Frame();
            float z = Game.Justin.position.z + 100;
            foreach (GameObject truck in trucks)
            {
                z += 25;
                Assert.Equal(z, truck.transform.position.z, 0);
                Assert.InRange(truck.transform.position.x, level == 2 ? -13 : 4, level == 2 ? -5 : 14);
            }
        }
    }

    [Fact]
    public void CoinGroupsAreRecycledFiftyApartUntilTheLevelEnd()
    {
        Game.Start();
        Game.Play(3);
        Host.Frame();
        GameObject[] groups = Game.Tagged("coinGroup");
        float justin = Game.Justin.position.z;
        // After one frame the groups sit 100, 150 and 200 units ahead of the player, all within x
        // -13 to 14.
        Assert.Equal(new[] { 100f, 150f, 200f }, groups.Select(g => (float)Math.Round(g.transform.position.z - justin)));
        Assert.All(groups, g => Assert.InRange(g.transform.position.x, -13, 14));
        // A group whose coins were collected comes back with them shown and collectable.
        Transform first = groups[0].transform;
        // Standing 6 past the first group, at its x, collects exactly one coin.
        Game.MoveJustin(first.position.x, first.position.z + 6);
        Host.Frame();
        Assert.Equal(1, Game.Runner.coins);
        // Sixty past the first group it has moved ahead of the player again, with every coin's
        // collider and renderer turned back on.
        Game.MoveJustin(1, first.position.z + 60);
        Host.Frame();
        Assert.True(first.position.z > Game.Justin.position.z);
        Assert.All(first.Cast<Transform>(), c => Assert.True(c.GetComponent<Collider>().enabled && c.GetComponent<Renderer>().enabled));
        // Near the level end no group is placed at or beyond Scenes.EndZ.
        Game.MoveJustin(1, Scenes.EndZ - 20);
        Host.Frame();
        Assert.All(groups, g => Assert.True(g.transform.position.z < Scenes.EndZ));
    }

    [Fact]
    public void ShowHideCoinsShowsGroupsWithinSixtyAndHidesThemThirtyBehind()
    {
        Game.Start();
        Game.Play(1);
        Host.Frames(40);
        GameObject third = GameObject.Find("CointGroupEmpty3");
        float z = third.transform.position.z;
        // At 61 units short of the third group its coins are not active, and at 59 they are, so
        // coins show within 60.
        Game.MoveJustin(-14, z - 61);
        Host.Frame();
        Assert.DoesNotContain(Host.Active(), g => g.name == "Coin" && g.transform.parent == third.transform);
        Game.MoveJustin(-14, z - 59);
        Host.Frame();
        Assert.Contains(Host.Active(), g => g.name == "Coin" && g.transform.parent == third.transform);
        // At 28 past the group it still exists after two frames and the index is 3. Two more
        // frames remove it and advance currentVisibleCoinGroupIndex to 4.
        Game.MoveJustin(-14, z + 28);
        Host.Frames(2);
        Assert.NotNull(GameObject.Find("CointGroupEmpty3"));
        Assert.Equal(3, Game.Runner.currentVisibleCoinGroupIndex);
        Host.Frames(2);
        Assert.Null(GameObject.Find("CointGroupEmpty3"));
        Assert.Equal(4, Game.Runner.currentVisibleCoinGroupIndex);
    }

    [Fact]
    public void MissileExplodesInTheAirPastSeventyUnitsAndMovesATruckSixtyBehind()
    {
        Game.Start();
        Game.Play(1);
        Host.Key("left", 30);
        Game.Do("click rocketButtonStyle");
        Game.Do("click fireButtonStyle");
        float last = 0;
        // The loop records the distance just before the clone disappears and stops after at most
        // 300 frames. The last reading must fall between 69 and 70 units from the player.
        for (int i = 0; i < 300 && GameObject.Find("Missile(Clone)") != null; i++)
        {
            last = Vector3.Distance(Game.Justin.position, GameObject.Find("Missile(Clone)").transform.position);
            Host.Frame();
        }
        Assert.InRange(last, 69, 70);
        Assert.False(Game.Runner.rocketInTheAir);
        Assert.Contains("sound: MyAudioClip", Host.Printed);

        Game.Start();
        Game.Play(2);
        Game.Do("click rocketButtonStyle");
        Game.Do("click fireButtonStyle");
        Host.Frame();
        GameObject truck = GameObject.FindGameObjectsWithTag("truck").First();
        // A collision is sent to the missile with the truck as the other object. This moves the
        // truck to 60 behind the player, clears the flag and logs the hit.
        Host.Send(GameObject.Find("Missile(Clone)"), "OnCollisionEnter", new Collision { gameObject = truck });
        Assert.Equal(Game.Justin.position.z - 60, truck.transform.position.z);
        Assert.False(Game.Runner.rocketInTheAir);
        Assert.Contains("log: *******ROCKET HITS THE TRUCK", Host.Printed);
    }
}
