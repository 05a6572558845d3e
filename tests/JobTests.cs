/*
 * Drives whole flows through the game's scripts by named commands, from the home menu through
 * mode, gun and level choice to play and the result screen. Each test then reads back what those
 * commands left behind: the loaded scene, which objects are active, texts, PlayerPrefs and the
 * printed output. Every test starts from a fresh boot at Home through the base constructor, so a
 * test sees only its own commands. Waits are split just before and just after each expected
 * change, so a pair of checks pins the moment it happens.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class JobTests : GameTest
{
    [Fact]
    public void HomeMenu()
    {
        // Two Home scene lines are expected in the output: the run starts at Home, and the refresh
        // command loads it again.
        Do("MainMenu MoreButton_OnClickListener", "MainMenu Privacy", "MainMenu FeedbackButton_OnClickListener", "MainMenu Refresh");
        Assert.Contains("OpenURL: http://lansavio.example/games.html", Output);
        Assert.Contains("OpenURL: http://lansavio.example/privacy.html", Output);
        Assert.Contains("OpenURL: mailto:feedback@lansavio.example?subject=", Output);
        Assert.Equal(2, Regex.Matches(Output, "Scene: Home").Count);
        // The yes button of the exit dialog is expected to set the host's quit flag.
        Do("MainMenu Exit_YesButton_OnClickListener");
        Assert.True(Host.Quit);
    }

    /// <summary>
    /// Both modes go through the same loading step; only the scene reached afterwards differs, with
    /// hunting going to gun choice and diving going straight to its level list.
    /// </summary>
    [Theory]
    [InlineData("sharkHunting", "GunSelection")]
    [InlineData("scuba", "LevelSelection_scuba")]
    public void ModeChoice(string mode, string scene)
    {
        Do("MainMenu PlayButton_OnClickListener", "ModeSelection ModeSelection_Btn " + mode);
        // The loading object shows at once, but the scene change waits.
        Assert.Contains("Ad: Chartboost_Interstitial_Show", Output);
        Assert.True(Active("Loading"));
        // At 0.38 s the scene is still ModeSelection, and 0.02 s later it has moved on, so the
        // switch lands near 0.4 s.
        Do("wait 0.38");
        Assert.Equal("ModeSelection", Host.Scene);
        Do("wait 0.02");
        Assert.Equal(scene, Host.Scene);
        Assert.Equal(mode, PlayerPrefs.GetString("Mode"));
    }

    [Fact]
    public void GunChoice()
    {
        Do("MainMenu PlayButton_OnClickListener", "ModeSelection ModeSelection_Btn sharkHunting", "wait 0.4", "GunSelection Previous_SwitchCar");
        Assert.True(Active("M1911"));
        // Starting from M1911, two Nexts reach Sniper and a third returns to M1911, so the cycle
        // holds three guns and wraps around. A fourth Next lands on Shotgun, which is what gets
        // saved under SelectedCArs. Each gun's model and its image are expected to be toggled
        // together.
        Do("GunSelection Next_SwitchCar", "GunSelection Next_SwitchCar");
        Assert.True(Active("Sniper") && Active("SniperImage") && !Active("M1911") && !Active("M1911Image"));
        Do("GunSelection Next_SwitchCar");
        Assert.True(Active("M1911") && Active("M1911Image") && !Active("Sniper") && !Active("SniperImage"));
        Do("GunSelection Next_SwitchCar", "GunSelection Play_Btn_Selection");
        Assert.Equal("Shotgun", PlayerPrefs.GetString("SelectedCArs"));
        Assert.Equal("LevelSelection_fps", Host.Scene);
    }

    [Theory]
    [InlineData("LevelSelection_fps", "Level_fps")]
    [InlineData("LevelSelection_scuba", "Level_scuba")]
    public void LevelSelection(string scene, string level)
    {
        Host.Load(scene);
        // The test expects that pressing level 2 on a new run leaves the scene in place. The first
        // child of the first button is hidden, while the first child of the second button is
        // shown.
        Do("LevelSelection myBtnUpFunctions 2", "wait 0.02");
        var buttons = GameObject.Find("LevelSelection").transform;
        Assert.False(buttons.GetChild(0).GetChild(0).gameObject.activeSelf);
        Assert.True(buttons.GetChild(1).GetChild(0).gameObject.activeSelf);
        Assert.Equal(scene, Host.Scene);
        Do("LevelSelection BackButton_OnClickListener");
        Assert.Equal("Home", Host.Scene);
        Host.Load(scene);
        // Level 1 loads GamePlay and saves the chosen number under the mode's own key, the same
        // key that Play in the base class sets directly.
        Do("LevelSelection myBtnUpFunctions 1");
        Assert.Equal(("GamePlay", 1), (Host.Scene, PlayerPrefs.GetInt(level)));
    }

    [Fact]
    public void EscapeLeavesHuntingLevels()
    {
        Host.Load("LevelSelection_fps");
        // Escape on the hunting level list is expected to return to Home within one short wait.
        Do("key Escape", "wait 0.02");
        Assert.Equal("Home", Host.Scene);
    }

    [Theory]
    [InlineData("sharkHunting", "TutorialShark", "FPSPlayer", "-> Shoot 3 Sharks")]
    [InlineData("scuba", "TutorialScuba", "ScubaPlayer", "-> Reach at indicated point")]
    public void StartOfPlay(string mode, string tutorial, string player, string objective)
    {
        // Level 1 of each mode opens with its tutorial and its player built, and with the
        // objective dialogue hidden.
        Play(mode, 1);
        Assert.True(Active(tutorial) && Active(player) && !Active("ObjectiveDialogue"));
        Do("GameController TutorialCancel_Button_Click");
        Assert.StartsWith(objective, Text("Objective"));
        // After a restart the tutorial is not shown again. Instead the objective dialogue is up
        // and the main canvas stays hidden until OK is pressed.
        Do("GameController RestartBtn", "wait 0.02");
        Assert.True(!Active(tutorial) && Active("ObjectiveDialogue") && !Active("MainCanvas"));
        Do("GameController ObjectiveDialogueOk_Button_Click");
        Assert.True(Active("MainCanvas") && Active("GeneralCanvas") && !Active("ObjectiveDialogue"));
    }

    [Fact]
    public void PauseHoldsTheCountdown()
    {
        Play("scuba", 1);
        // The timer text read right after pausing must stay the same through five paused seconds.
        // It must then change within one second of resuming.
        Do("wait 2", "GameController PauseBtn");
        var shown = Text("Timer");
        Do("wait 5");
        Assert.Equal(shown, Text("Timer"));
        Assert.True(Active("PauseDialogue"));
        Do("GameController ResumeBtn", "wait 1");
        Assert.NotEqual(shown, Text("Timer"));
        Assert.False(Active("PauseDialogue"));
    }

    [Fact]
    public void CountdownRunsOut()
    {
        PlayerPrefs.SetInt("rate", 1);
        Play("sharkHunting", 1);
        // Hunting level 1 shows 0 : 59 one frame in (see CountdownMinutes), so 59.5 s drains it to
        // 0 : 0 and shows the time-out message. The result scene is expected two seconds later.
        Do("wait 59.5");
        Assert.Equal("0 : 0", Text("Timer"));
        Assert.Equal("-> Time's Up!!!\nMission Failed...", Text("FailDialogue"));
        Do("wait 2");
        Assert.Equal("LevelComplete", Host.Scene);
        Do("wait 0.02");
        // A time-out result shows the time-out and game-over texts, with no Next button.
        Assert.True(Active("TimesUpText") && Active("GameOverText") && !Active("Next"));
    }

    [Fact]
    public void HuntingLevelWonByKills()
    {
        Hunt();
        // Each round waits 4 s, which is level 1's spawn spacing, then fires the shot command
        // three times. Three kills meet level 1's target of 3.
        for (int i = 0; i < 3; i++) Do("wait 4", Shot, Shot, Shot);
        Assert.Equal("3", Text("Killed"));
        Assert.Equal("-> Congratulations!!!\nMission Completed...", Text("FailDialogue"));
        Do("wait 2.02");
        Assert.Equal("LevelComplete", Host.Scene);
        // Winning hunting level 1 opens level 2.
        Assert.Equal(2, PlayerPrefs.GetInt("unlocking_no_pref_fps"));
    }

    [Fact]
    public void HuntersDeath()
    {
        Hunt();
        // Three hits spaced 4 s apart leave the hunter alive. The fourth removes the player and
        // the Sharks holder and shows the death object. The fail dialogue follows about 4.2 s
        // later, and the result scene 0.6 s after that.
        for (int i = 0; i < 3; i++) Do("wait 4", "hit FPSPlayer KillerWhale(Clone)");
        Assert.True(Active("FPSPlayer"));
        Do("wait 4", "hit FPSPlayer KillerWhale(Clone)");
        Assert.True(!Active("FPSPlayer") && !Active("Sharks") && Active("PlayerDeath"));
        Do("wait 4.2");
        Assert.True(Active("FailDialogue"));
        Do("wait 0.6");
        Assert.Equal("LevelComplete", Host.Scene);
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void ScubaLevelWonAtLastPoint()
    {
        Dive();
        // Touching the first point shows the second point and updates the objective. Touching the
        // second point makes the diver's body kinematic, and about two seconds later the result
        // scene loads with level 2 opened.
        Do("hit ScubaPlayer Point1");
        Assert.True(Active("Point2"));
        Assert.StartsWith("-> Reach at Next indicated point!", Text("Objective"));
        Do("hit ScubaPlayer Point2");
        Assert.True(GameObject.Find("ScubaPlayer").GetComponent<Rigidbody>().isKinematic);
        Do("wait 2.02");
        Assert.Equal("LevelComplete", Host.Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("unlocking_no_pref_scuba"));
    }

    [Fact]
    public void DiversDeath()
    {
        Dive();
        // Five bites one second apart leave the diver alive, with the shark playing its bite clip.
        // The sixth bite ends the dive by removing the scooter and the controls.
        for (int i = 0; i < 5; i++) Do("hit ScubaPlayer Shark", "wait 1");
        Assert.True(Active("Scooter") && GameObject.Find("Shark").GetComponent<Animation>().IsPlaying("PA_SharkBiteClip"));
        Do("hit ScubaPlayer Shark");
        Assert.True(!Active("Scooter") && !Active("Controls") && Active("PlayerDeath"));
        Do("wait 4.4");
        Assert.Equal("LevelComplete", Host.Scene);
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void ResultScreen()
    {
        // LevelEnd is set to complete so the result screen shows the winning texts. Each button is
        // tried after a fresh load, because each one leaves the scene.
        PlayerPrefs.SetString("LevelEnd", "complete");
        Host.Load("LevelComplete");
        Do("LevelComplete RateDialogNoButton_NoButton_OnClickListener");
        Assert.True(!Active("RateDialog") && Active("CompleteText") && Active("Next"));
        Do("LevelComplete RefreshButton_OnClickListener");
        Assert.Equal("GamePlay", Host.Scene);
        Host.Load("LevelComplete");
        Do("LevelComplete RateDialogYesButton_YesButton_OnClickListener");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.shark.hunting.deep.one", Output);
        Do("LevelComplete NextButton_OnClickListener");
        Assert.Equal("ModeSelection", Host.Scene);
        Host.Load("LevelComplete");
        // On the third load, after both rating answers, the rating dialog is expected to be hidden
        // and the Dialogue object shown.
        Do("wait 0.02");
        Assert.True(!Active("RateDialog") && Active("Dialogue"));
        Do("LevelComplete homeButton_OnClickListener");
        Assert.Equal("Home", Host.Scene);
    }

    [Fact]
    public void RemoveAdsPurchase()
    {
        // Fulfilling the remove-ads product is expected to store removeAds as 1 and to print a
        // request to hide ads.
        new GameObject("Store").AddComponent<PurchaseResults>().Fulfill(new Product(new ProductDefinition("com.shark.hunting.deep.one.removeads")));
        Assert.Equal(1, PlayerPrefs.GetInt("removeAds"));
        Assert.Contains("Ad: hideAdmob", Output);
    }

    [Fact]
    public void BoundaryRemovesWhalesOnly()
    {
        Play("sharkHunting", 1);
        // The boundary removes only killer-whale clones; the scene's Shark object survives its
        // hit.
        Do("wait 1", "hit Boundary Shark", "hit Boundary KillerWhale(Clone)");
        Assert.True(Active("Shark") && !Active("KillerWhale(Clone)"));
    }

    [Fact]
    public void WaterScrolls()
    {
        Play("scuba", 1);
        Do("wait 1.98");
        // After 1.98 s the water texture's vertical offset should read 0.2, checked to three
        // decimals.
        Assert.Equal(0.2f, GameObject.Find("Water").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y, 3);
    }

    [Fact]
    public void MusicLoops()
    {
        Play("scuba", 1);
        var music = GameObject.Find("Music").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        // The music is stopped from outside, and about a second later it is expected to be playing
        // again.
        music.Stop();
        Do("wait 1.02");
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void ScooterPitchFollowsSpeed()
    {
        Play("scuba", 1);
        // A forward speed of 4 is expected to set the scooter sound's pitch to 0.75 within one
        // frame.
        GameObject.Find("ScubaPlayer").GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 4f);
        Do("wait 0.02");
        Assert.Equal(0.75f, GameObject.Find("Scooter").GetComponent<AudioSource>().pitch, 3);
    }
}
