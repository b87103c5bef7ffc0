/*
 * Buys a moonbeam pack through Unibill, plays the plate's completion animation and shows the new
 * balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class BPurchaseMoonbeamsPlate : MonoBehaviour 
{
    public Text MoonbeamCounter;

    private Animator m_animPurchaseMoonbeamsPlate;

	public BPurchaseMoonbeamsPlate()
	{
	}

	void Start () 
	{
        m_animPurchaseMoonbeamsPlate = gameObject.GetComponent<Animator>();
	}

	void Update () 
	{
	}

    public void PurchaseMoonbeams(string strAmount)
    {
        // strAmount is passed as the Unibill item id; the counter shows the balance read straight
        // after this call.
        Unibiller.initiatePurchase(strAmount, string.Empty);
        m_animPurchaseMoonbeamsPlate.SetTrigger("PurchaseComplete");
        MoonbeamCounter.text = Unibiller.GetCurrencyBalance("Moonbeams").ToString();
    }
}
