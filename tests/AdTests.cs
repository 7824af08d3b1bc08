/*
 * Drives AdvertiseManager against a scripted ad network: Answer decides whether pending loads
 * succeed, Engine.Run advances time, and the listener counters, the error dialog and the wallet
 * show the outcome. CheckFileTests checks where the marker file is looked for and how the answer
 * is cached; Marker creates the file and clears that cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AppodealAds.Unity.Api;
using GALMEZA.Patterns;
using GALMEZA.Plugins.Advertise.Appodeal;
using GameItems;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ShowFail = GALMEZA.Plugins.Advertise.Appodeal.AdvertiseManager.ShowFailBehavior;

public class AdTests : SceneTest
{
    readonly AdvertiseManager _manager;

    public AdTests()
    {
        // ErrorDialog is loaded so the ShowError tests can read ErrorDialog.Instance.message.
        Engine.Load<ErrorDialog>("ErrorDialog");
        _manager = Engine.Load<AdvertiseManager>("AdvertiseManager");
    }

    static AdListener Listener<T>()
    {
        // Single throws unless exactly one registered listener is of type T.
        return AdvertiseManager.AdsListeners.OfType<T>().Cast<AdListener>().Single();
    }

    [Fact]
    public void StartUpShowsTheStartInterstitialOnceItLoads()
    {
        // The start interstitial is not waiting at 2.75 s but is by 3.25 s; Answer(true) then
        // loads and shows it and also caches the skippable and rewarded videos.
        Engine.Run(2.75f);
        Assert.Equal(0, Listener<InterstitialAdListener>().CountAdsToShow);
        Engine.Run(0.5f);
        Assert.Equal(1, Listener<InterstitialAdListener>().CountAdsToShow);

        Answer(true);
        Assert.Equal(1, AdsShown);
        Assert.False(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
        Assert.True(Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO));
        Assert.True(Appodeal.isLoaded(Appodeal.REWARDED_VIDEO));

        // A request with the default fail behavior queues nothing, so the next successful answer
        // shows no second ad.
        _manager.RequestAds(Appodeal.INTERSTITIAL);
        Answer(true);
        Assert.Equal(1, AdsShown);
    }

    [Fact]
    public void TheMarkerFileLoadsTheBlockScene()
    {
        var loaded = new List<string>();
        UnityEngine.Events.UnityAction<Scene, LoadSceneMode> onLoaded = (scene, mode) => loaded.Add(scene.name);
        SceneManager.sceneLoaded += onLoaded;
        // One frame with the /sdcard marker present loads BlockScene and no other scene.
        using (new Marker("/sdcard", "/sdcard"))
            Engine.Run(Engine.FrameTime);
        SceneManager.sceneLoaded -= onLoaded;
        Assert.Equal(new[] { "BlockScene" }, loaded);
    }

    [Fact]
    public void RequestAdsShowsALoadedAdElseFollowsItsFailBehavior()
    {
        // With the network answering empty, ShowOnLoad queues the interstitial while ShowError
        // puts the message up at once; the successful answer below then shows the queued ad.
        Answer(false);
        _manager.RequestAds(Appodeal.INTERSTITIAL, ShowFail.ShowOnLoad);
        Assert.Equal(1, Listener<InterstitialAdListener>().CountAdsToShow);
        _manager.RequestAds(Appodeal.SKIPPABLE_VIDEO, ShowFail.ShowError);
        Assert.Equal("The reward is not ready yet. Try again later.", ErrorDialog.Instance.message);

        Answer(true);
        Assert.Equal(1, AdsShown);
        ErrorDialog.Instance.message = null;
        // Once a skippable video is loaded, the request shows it directly, sets no message and
        // uses it up.
        _manager.RequestAds(Appodeal.SKIPPABLE_VIDEO, ShowFail.ShowError);
        Assert.Null(ErrorDialog.Instance.message);
        Assert.False(Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO));
    }

    [Fact]
    public void DisabledAdsLetOnlyARewardedRequestWithARewardWaitingThrough()
    {
        int changes = 0;
        Action<bool> onChange = state => changes++;
        // Setting IsAdsDisabled to true twice fires OnAdsDisableChange once, so the event follows
        // only real changes.
        AdvertiseManager.OnAdsDisableChange += onChange;
        Answer(false);
        _manager.RequestAds(Appodeal.INTERSTITIAL, ShowFail.ShowOnLoad);
        AdvertiseManager.IsAdsDisabled = true;
        AdvertiseManager.IsAdsDisabled = true;
        Assert.Equal(1, changes);

        // While ads are disabled, even the queued interstitial is not shown, and skippable or
        // rewarded requests fail without a message.
        Answer(true);
        Assert.Equal(0, AdsShown);
        _manager.RequestAds(Appodeal.SKIPPABLE_VIDEO, ShowFail.ShowError);
        _manager.RequestAds(Appodeal.REWARDED_VIDEO, ShowFail.ShowError);
        Assert.Null(ErrorDialog.Instance.message);

        // With a reward callback waiting, a rewarded request gets through: it shows the error
        // while nothing is loaded, and pays 1 gold once a video is.
        RewardedAdListener.OnRewardSuccess += () => Wallet.AddGold(1);
        _manager.RequestAds(Appodeal.REWARDED_VIDEO, ShowFail.ShowError);
        Assert.NotNull(ErrorDialog.Instance.message);
        Answer(true);
        _manager.RequestAds(Appodeal.REWARDED_VIDEO);
        Assert.Equal(1, Wallet.Gold);

        AdvertiseManager.IsAdsDisabled = false;
        AdvertiseManager.OnAdsDisableChange -= onChange;
        Assert.Equal(2, changes);
    }

    [Fact]
    public void TheMainMenuShowsAnAdOnlyWhenTheGameMeantToLoadIt()
    {
        // Loading MainMenu directly queues no non-skippable video; going through LevelLoader
        // queues one.
        Answer(false);
        SceneManager.LoadScene("MainMenu");
        Assert.Equal(0, Listener<NonSkippableVideoAdListener>().CountAdsToShow);

        LevelLoader.Load("MainMenu");
        Assert.Equal(1, Listener<NonSkippableVideoAdListener>().CountAdsToShow);
    }

    [Fact]
    public void APauseOfMoreThan15sCachesAnInterstitial3sAfterResuming()
    {
        Answer(true);
        Engine.Run(3.25f);
        Assert.False(Appodeal.isLoaded(Appodeal.INTERSTITIAL));

        foreach (var seconds in new[] { 5, 16 })
        {
            Engine.Pause(true);
            // _pauseDateTime is backdated by reflection to fake pauses of 5 and 16 s; only the 16
            // s pause, being over 15 s, leaves an interstitial loaded 3 s after resuming.
            typeof(AdvertiseManager).GetField("_pauseDateTime", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(_manager, DateTime.Now.AddSeconds(-seconds));
            Engine.Pause(false);
            Engine.Run(3f);
            Answer(true);
            Assert.Equal(seconds > 15, Appodeal.isLoaded(Appodeal.INTERSTITIAL));
        }
    }

    [Fact]
    public void TheRewardedButtonPaysOnceTheVideoIsWatchedAndNotAfterAFailedLoad()
    {
        // The button is set up through its private fields to offer a rewarded video paying gold.
        var button = Engine.Load<AdvertiseCaller>("GoldButton",
            ("_avalible", new[] { AdvertiseTypes.REWARDED_VIDEO }), ("_reward", RewardTypes.Gold));
        // A call whose load fails pays nothing, even after a later successful load; a call with
        // the video loaded pays 10 gold.
        Answer(false);
        button.Call();
        Answer(true);
        Assert.Equal(0, Wallet.Gold);
        button.Call();
        Assert.Equal(10, Wallet.Gold);

        // A rewarded video shown outside the button pays nothing more.
        Appodeal.cache(Appodeal.REWARDED_VIDEO);
        Answer(true);
        Appodeal.show(Appodeal.REWARDED_VIDEO);
        Assert.Equal(10, Wallet.Gold);

        // A call whose load then fails leaves no reward callback waiting.
        button.Call();
        Answer(false);
        Assert.False(RewardedAdListener.HaveRewardCallback());
    }

    [Fact]
    public void EveryRewardDoesWhatItSays()
    {
        var player = Engine.Load<PlayerStats>("Player");
        var craft = Engine.Load<CraftManager>("CraftManager");
        Engine.Load<SaveController>("SaveController");
        var banner = Singleton<SimpleBanner>.Instance.banner;
        // RewardsList is indexed by the enum's int value, so its order must match RewardTypes.
        Action<RewardTypes> reward = type => _manager.RewardsList[(int)type]();

        reward(RewardTypes.None);
        reward(RewardTypes.Pet);
        reward(RewardTypes.Gold);
        Assert.Equal(5, Wallet.Gold);

        player.health = 10f;
        reward(RewardTypes.Heal);
        Assert.Equal(100f, player.health);

        // SkipCraft finishes the current craft at once: Axe lands in the inventory, crafting is
        // cleared and the banner comes back.
        banner.SetActive(false);
        craft.crafting = "Axe";
        reward(RewardTypes.SkipCraft);
        Assert.Equal(1, craft.inventory["Axe"]);
        Assert.Null(craft.crafting);
        Assert.True(banner.activeSelf);

        banner.SetActive(false);
        // CraftItems tops each ingredient up to the recipe: Stick goes from 1 to the needed 2,
        // while Stone, at 3 against 1 needed, is left alone.
        craft.recipe["Stick"] = 2;
        craft.recipe["Stone"] = 1;
        craft.inventory["Stick"] = 1;
        craft.inventory["Stone"] = 3;
        reward(RewardTypes.CraftItems);
        Assert.Equal(2, craft.inventory["Stick"]);
        Assert.Equal(3, craft.inventory["Stone"]);
        Assert.True(banner.activeSelf);

        // Revive refills health and energy to 100, moves the player to the origin and writes a
        // save.
        player.health = 0f;
        player.energy = 5f;
        player.transform.position = new Vector3 { x = 5f };
        reward(RewardTypes.Revive);
        Assert.Equal(new[] { 100f, 100f }, new[] { player.health, player.energy });
        Assert.Equal(new Vector3(), player.transform.position);
        Assert.True(File.Exists(SaveController.SavePath));
    }
}

public class CheckFileTests
{
    [Fact]
    public void TheMarkerIsFoundInSdcardOrOneFolderUnderStorageOnceAProcess()
    {
        // For each folder the marker is found; after deleting it and clearing the cache it is
        // gone, and writing it back goes unseen because the answer stays cached.
        foreach (var folder in new[] { "/sdcard", "/storage/emulated" })
            using (new Marker("/" + folder.Split('/')[1], folder))
            {
                var marker = Path.Combine(folder, "ads_" + CheckFile.CheckFile.ExtraAdsFileName);
                Assert.True(CheckFile.CheckFile.AdsFileExist);
                File.Delete(marker);
                Marker.ResetCache();
                Assert.False(CheckFile.CheckFile.AdsFileExist);
                File.WriteAllText(marker, "");
                Assert.False(CheckFile.CheckFile.AdsFileExist);
            }
        // With /sdcard's mode cleared and the filesystem uid switched, the marker is still found
        // under /storage/emulated; finally restores the old uid.
        using (new Marker("/storage", "/storage/emulated"))
        using (new Marker("/sdcard", "/sdcard/locked"))
        {
            File.SetUnixFileMode("/sdcard", UnixFileMode.None);
            var uid = setfsuid(65534);
            try { Assert.True(CheckFile.CheckFile.AdsFileExist); }
            finally { setfsuid(uid); }
        }
    }

    [System.Runtime.InteropServices.DllImport("libc")]
    static extern int setfsuid(int uid);
}
