/*
 * Spends moonbeams on store items chosen by name from a button. Each power-up costs 5, adds 2 to
 * its saved bonus, updates its on-screen counter and the live duration in the game manager, then
 * debits the balance. Remove-ads also costs 5 and is bought at most once. When the balance is
 * short, the plate animator is triggered to offer a moonbeam purchase instead, and unknown names
 * do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BStoreItems : MonoBehaviour
{
    /// <summary>
    /// All four prices are 5 moonbeams, and the balance check and the debit use the same constant.
    /// </summary>
    const int m_intSHIELD_COST = 5;
    const int m_intSLOW_DOWN_COST = 5;
    const int m_intMAGNET_COST = 5;
    const int m_intREMOVE_ADS_COST = 5;

    public Text MoonbeamCounter;
    public GameObject RemoveAdsImage;
    public Animator PurchaseMoonbeamsPlate;
    public Text ShieldCounter, SlowDownCounter, MagnetCounter;

    private BAudio m_clsAudio;

    public BStoreItems()
    {
    }

    void Start()
    {
        // Cached once so that purchases can play a sound without searching the scene.
        m_clsAudio = GameObject.Find("Audio").GetComponent<BAudio>();
    }

    void Update()
    {
    }

    public void PurchaseStoreItem(string strItem)
    {
        switch (strItem)
        {
            case "Shield":
                // The balance must be at least the cost, so exactly 5 buys the item and leaves 0.
                if (Unibiller.GetCurrencyBalance("Moonbeams") >= m_intSHIELD_COST)
                {
                    m_clsAudio.PlaySFX(EAudio.Collectible);

                    // The saved bonus and the live duration both grow by 2, so the current session
                    // matches what BMain adds from the saved bonus at the next start.
                    PlayerPrefs.SetInt("ShieldBonus", PlayerPrefs.GetInt("ShieldBonus") + 2);
                    ShieldCounter.text = (10 + PlayerPrefs.GetInt("ShieldBonus")).ToString();
                    CGameManager.Instance.Variables.PowerUpStatistics.ShieldDuration += 2;
                    // The debit comes after the rewards, and the counter is refreshed from Unibill
                    // rather than by subtracting locally.
                    Unibiller.DebitBalance("Moonbeams", m_intSHIELD_COST);
                    MoonbeamCounter.text = Unibiller.GetCurrencyBalance("Moonbeams").ToString();
                }
                else
                {
                    PurchaseMoonbeamsPlate.SetTrigger("PurchaseStarted");
                }
                break;

            case "SlowDown":
                if (Unibiller.GetCurrencyBalance("Moonbeams") >= m_intSLOW_DOWN_COST)
                {
                    m_clsAudio.PlaySFX(EAudio.Collectible);

                    PlayerPrefs.SetInt("SlowDownBonus", PlayerPrefs.GetInt("SlowDownBonus") + 2);
                    SlowDownCounter.text = (10 + PlayerPrefs.GetInt("SlowDownBonus")).ToString();
                    CGameManager.Instance.Variables.PowerUpStatistics.TimeDuration += 2;
                    Unibiller.DebitBalance("Moonbeams", m_intSLOW_DOWN_COST);
                    MoonbeamCounter.text = Unibiller.GetCurrencyBalance("Moonbeams").ToString();
                }
                else
                {
                    PurchaseMoonbeamsPlate.SetTrigger("PurchaseStarted");
                }
                break;

            case "Magnet":
                if (Unibiller.GetCurrencyBalance("Moonbeams") >= m_intMAGNET_COST)
                {
                    m_clsAudio.PlaySFX(EAudio.Collectible);

                    PlayerPrefs.SetInt("MagnetBonus", PlayerPrefs.GetInt("MagnetBonus") + 2);
                    MagnetCounter.text = (10 + PlayerPrefs.GetInt("MagnetBonus")).ToString();
                    CGameManager.Instance.Variables.PowerUpStatistics.MagnetDuration += 2;
                    Unibiller.DebitBalance("Moonbeams", m_intMAGNET_COST);
                    MoonbeamCounter.text = Unibiller.GetCurrencyBalance("Moonbeams").ToString();
                }
                else
                {
                    PurchaseMoonbeamsPlate.SetTrigger("PurchaseStarted");
                }
                break;

            case "RemoveAds":
                // When already ad-free, the tap is ignored and nothing is charged.
                if (PlayerPrefs.GetInt("AdFree") != 1)
                {
                    if (Unibiller.GetCurrencyBalance("Moonbeams") >= m_intREMOVE_ADS_COST)
                    {
                        // Unlike the power-ups, this item plays no sound.
                        PlayerPrefs.SetInt("AdFree", 1);
                        RemoveAdsImage.SetActive(false);
                        Unibiller.DebitBalance("Moonbeams", m_intREMOVE_ADS_COST);
                        MoonbeamCounter.text = Unibiller.GetCurrencyBalance("Moonbeams").ToString();
                    }
                    else
                    {
                        PurchaseMoonbeamsPlate.SetTrigger("PurchaseStarted");
                    }
                }
                break;

            default:
                break;
        }
    }
}
