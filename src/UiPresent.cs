/*
 * Lobby gift screen. Awake reads the gift gold, the retry minutes and the ad multiplier from the
 * config table. Show grants the gold, stores the next allowed time as now plus the retry minutes,
 * and plays a sound. A successful lobby ad grants an extra Gold times multiplier, shown through
 * the acquire popup.
 */
using UnityEngine;

public class UiPresent : UiBase
{
    UILabel lblGold;
    UILabel lblAdsResultMultiple;
    int Gold;
    /// <summary>
    /// Starts at 1, but Awake replaces it with the configured multiplier.
    /// </summary>
    int AdsMultiple = 1;
    int RetryTime;

    public UiPresent()
    {
        
    }

    protected override void Awake()
    {
        base.Awake();
        lblGold = GetCacheComp<UILabel>("TextGold");
        lblAdsResultMultiple = GetCacheComp<UILabel>("TextAdsMultiple");

        Gold = (int)TableManager.ConfigTable.Get(eGameConfig.DefLobbyPresentGold);
        lblGold.text = Gold.ToString();

        RetryTime = (int)TableManager.ConfigTable.Get(eGameConfig.DefLobbyPresentRetry);

        AdsMultiple = (int) TableManager.ConfigTable.Get(eGameConfig.DefLobbyPresentAdsMultiple);
        lblAdsResultMultiple.text = string.Format("x{0}", AdsMultiple.ToString());

    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextGold");
        AddCacheComp("TextAdsMultiple");
    }

    public override void Show()
    {
        base.Show();
        gScore.SetScore(eGameScore.GameGold, Gold);
        // Stores the ticks of the current local time plus RetryTime minutes; with RetryTime 30,
        // the stored value is 30 minutes after the moment Show ran.
        GameClient.SaveTimer._SETTICKS(System.DateTime.Now.AddMinutes(RetryTime).Ticks);
        AudioPlayer.PlaySfx("Present");
    }


    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);
        if(go.name == "ButtonAds")
        {
            UnityAds.ShowUnityAds(eUNITYADS_ID.Lobby, this.OnResultUnityAds);
        }
        else if(go.name == "Blind")
        {
            Hide();
        }
    }

    public void OnResultUnityAds(eUNITYADS_ID ID, bool bResult)
    {
        // A false result gives no reward.
        if(!bResult)
        {
            return;
        }
        if(ID == eUNITYADS_ID.Lobby)
        {
            // This comes on top of the Gold already granted in Show; with Gold 100 and AdsMultiple
            // 3, the ad adds 300.
            int AddGold = Gold * AdsMultiple;
            gScore.SetScore(eGameScore.GameGold, AddGold);
            AudioPlayer.PlaySfx("Present");
            UiManager.SetPropAcquire(AddGold);
        }
    }
}
