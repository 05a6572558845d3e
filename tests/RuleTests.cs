/*
 * Checks the number rules behind play: which level a result unlocks, damage per gun, countdown
 * length, spawn timing, whale speed and kill target per level, the limit of one bite per second,
 * and which purchases grant anything. Most cases set PlayerPrefs and load a scene directly,
 * skipping the menus, then read values after fixed waits.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class RuleTests : GameTest
{
    [Theory]
    [InlineData("sharkHunting", "complete", 1, 1, 2)]
    [InlineData("sharkHunting", "complete", 3, 1, 3)]
    [InlineData("sharkHunting", "GameOver", 1, 1, 1)]
    [InlineData("scuba", "complete", 9, 9, 10)]
    [InlineData("scuba", "complete", 10, 10, 10)]
    public void NextLevelUnlocksOnlyFromTheHighestOpenOne(string mode, string end, int open, int finished, int unlocked)
    {
        // Row one finishes open level 1 and unlocks 2. Row two finishes level 1 while 3 is open,
        // and 3 stays, so only the highest open level unlocks the next. GameOver unlocks nothing,
        // and scuba stops at 10.
        var key = mode == "scuba" ? "_scuba" : "_fps";
        PlayerPrefs.SetString("Mode", mode);
        PlayerPrefs.SetString("LevelEnd", end);
        PlayerPrefs.SetInt("unlocking_no_pref" + key, open);
        PlayerPrefs.SetInt("Level" + key, finished);
        Host.Load("LevelComplete");
        Do("wait 0.02");
        Assert.Equal(unlocked, PlayerPrefs.GetInt("unlocking_no_pref" + key));
    }

    [Theory]
    [InlineData("M1911", 0.7f)]
    [InlineData("Sniper", 0.5f)]
    [InlineData("Harpoon", 1f)]
    public void GunDamage(string gun, float health)
    {
        Play("sharkHunting", 1, gun);
        // One shot leaves the whale's bar, the x scale of its first child, at 0.7 with M1911 and
        // at 0.5 with Sniper. With Harpoon the bar stays full.
        Do("wait 1", Shot);
        Assert.Equal(health, GameObject.Find("KillerWhale(Clone)").transform.GetChild(0).localScale.x, 3);
    }

    [Theory]
    [InlineData("sharkHunting", 1, "0 : 59")]
    [InlineData("sharkHunting", 3, "2 : 59")]
    [InlineData("sharkHunting", 10, "3 : 59")]
    [InlineData("scuba", 1, "1 : 59")]
    [InlineData("scuba", 5, "3 : 59")]
    [InlineData("scuba", 6, "4 : 59")]
    public void CountdownMinutes(string mode, int level, string shown)
    {
        // One frame in, the seconds already read 59, so each level runs for the shown minutes plus
        // one.
        Play(mode, level);
        Assert.Equal(shown, Text("Timer"));
    }

    [Theory]
    [InlineData(1, 4f, 2f, 3)]
    [InlineData(3, 3f, 3f, 15)]
    [InlineData(6, 2.7f, 4f, 30)]
    public void SpawnSpeedAndTargetPerLevel(int level, float rate, float speed, int target)
    {
        // For level 1 there is no shark at 0.98 s and one at 1.0 s, which moves 2 units in the
        // next second. Waiting 4 − 1.02 = 2.98 s brings the clock to 4.98 s with still one shark,
        // and at 5.0 s a second appears, so spawns come at 1 s and then every rate seconds.
        Play("sharkHunting", level);
        Assert.Equal(target.ToString(), Text("Target"));
        Do("wait 0.98");
        Assert.Equal(0, Sharks);
        Do("wait 0.02");
        var whale = GameObject.Find("KillerWhale(Clone)").transform;
        var start = whale.position;
        Do("wait 1");
        Assert.Equal(speed, Vector3.Distance(start, whale.position), 3);
        Do("wait " + (rate - 1.02f).ToString(CultureInfo.InvariantCulture));
        Assert.Equal(1, Sharks);
        Do("wait 0.02");
        Assert.Equal(2, Sharks);
    }

    [Fact]
    public void OneBiteASecondAtMost()
    {
        Play("scuba", 1);
        // A bite 0.9 s after the first is ignored, leaving 0.8. One 0.1 s later counts and takes
        // health to 0.6, so each accepted bite removes 0.2.
        Do("hit ScubaPlayer Shark", "wait 0.9", "hit ScubaPlayer Shark");
        Assert.Equal(0.8f, Health, 3);
        Do("wait 0.1", "hit ScubaPlayer Shark");
        Assert.Equal(0.6f, Health, 3);
    }

    // A diver with no audio source, or a shark with no Animation, still bites once a second at most.
    [Theory]
    [InlineData("ScubaPlayer")]
    [InlineData("Shark")]
    public void BiteWithoutSoundOrAnimation(string lacking)
    {
        Play("scuba", 1);
        var go = GameObject.Find(lacking);
        // Destroy takes effect at the end of the frame, so the test waits one frame before biting.
        // The second bite, 0.5 s after the first, must still be refused.
        UnityEngine.Object.Destroy(lacking == "Shark" ? go.GetComponent<Animation>() : go.GetComponent<AudioSource>());
        Do("wait 0.02", "hit ScubaPlayer Shark", "wait 0.5", "hit ScubaPlayer Shark");
        Assert.Equal(0.8f, Health, 3);
    }

    [Fact]
    public void UnknownProductGrantsNothing()
    {
        var store = new GameObject("Store").AddComponent<PurchaseResults>();
        // An unknown product id and a null product must both leave removeAds at 0 and print no
        // hide request.
        store.Fulfill(new Product(new ProductDefinition("com.shark.hunting.deep.one.gold")));
        store.Fulfill(null);
        Assert.Equal(0, PlayerPrefs.GetInt("removeAds"));
        Assert.DoesNotContain("hideAdmob", Output);
    }
}
