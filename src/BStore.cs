/*
 * Sets up the store screen from saved data: hides the remove-ads image once ads have been bought,
 * and fills in the moonbeam balance and the three power-up counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class BStore : MonoBehaviour 
{
    public Text MoonbeamCounter;
    private int m_intMoonbeams;
    public GameObject RemoveAdsImage;
    public Text ShieldCounter, SlowDownCounter, MagnetCounter;

	public BStore()
	{
	}

	void Start () 
	{
        if (PlayerPrefs.GetInt("AdFree") == 1)
        {
            RemoveAdsImage.SetActive(false);
        }

        MoonbeamCounter.text = Unibiller.GetCurrencyBalance("Moonbeams").ToString();

        // Counters show 10 plus the saved bonus, so a ShieldBonus of 4 reads 14; BStoreItems uses
        // the same formula.
        ShieldCounter.text = (10 + PlayerPrefs.GetInt("ShieldBonus")).ToString();
        MagnetCounter.text = (10 + PlayerPrefs.GetInt("MagnetBonus")).ToString();
        SlowDownCounter.text = (10 + PlayerPrefs.GetInt("SlowDownBonus")).ToString();

        Debug.Log("Moonbeams: " + Unibiller.GetCurrencyBalance("Moonbeams").ToString());
	}
	
	void Update () 
	{
	}

	/// <summary>
	/// Loads the scene named by the calling button.
	/// </summary>
	public void GoToScene (string strScene)
	{
		Application.LoadLevel (strScene);
	}
}
