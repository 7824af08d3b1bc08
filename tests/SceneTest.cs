using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AppodealAds.Unity.Api;
using GALMEZA.Plugins.Advertise.Appodeal;
using UnityEngine;
using Xunit;

// The engine stand-in and the game's singletons are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with a new ad network, no ad or reward waiting, no gold and no save.
public abstract class SceneTest : IDisposable
{
    const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic;

    protected int AdsShown;

    protected SceneTest()
    {
        typeof(Appodeal).GetField("client", Static).SetValue(null, null);
        typeof(RewardedAdListener).GetField("OnRewardSuccess", Static).SetValue(null, null);
        foreach (var listener in AdvertiseManager.AdsListeners)
            listener.CountAdsToShow = 0;
        AdListener.OnAdShow = () => AdsShown++;
        Wallet.Gold = 0;
        LevelLoader.LevelToLoad = null;
        File.Delete(SaveController.SavePath);
    }

    protected static void Answer(bool withAd)
    {
        AppodealAds.Unity.Android.AndroidAppodealClient.Network.Answer(withAd);
    }

    public void Dispose()
    {
        Engine.Close();
    }
}

// A marker file for CheckFile; what it made is removed on Dispose.
sealed class Marker : IDisposable
{
    readonly string _file;
    readonly string _made;

    public Marker(string root, string folder)
    {
        _made = new[] { root, folder }.FirstOrDefault(d => !Directory.Exists(d));
        Directory.CreateDirectory(folder);
        _file = Path.Combine(folder, "ads_" + CheckFile.CheckFile.ExtraAdsFileName);
        File.WriteAllText(_file, "");
        ResetCache();
    }

    public static void ResetCache()
    {
        foreach (var name in new[] { "_tryToGetAdsFile", "_adsFileExist" })
            typeof(CheckFile.CheckFile).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
    }

    protected static void Answer(bool withAd)
    {
        AppodealAds.Unity.Android.AndroidAppodealClient.Network.Answer(withAd);
    }

    public void Dispose()
    {
        if (_made != null)
            Directory.Delete(_made, true);
        else
            File.Delete(_file);
        ResetCache();
    }
}
