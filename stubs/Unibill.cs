// Stand-in for Unibill, the billing plug-in: currency balances kept in PlayerPrefs; a purchase is never paid
using UnityEngine;

namespace Unibill
{
}

public static class Unibiller
{
	public static void Initialise(object objItems)
	{
		Debug.Log("Unibill: billing initialised");
	}

	public static int GetCurrencyBalance(string strCurrency)
	{
		return PlayerPrefs.GetInt("Currency." + strCurrency);
	}

	public static void CreditBalance(string strCurrency, int intAmount)
	{
		PlayerPrefs.SetInt("Currency." + strCurrency, GetCurrencyBalance(strCurrency) + intAmount);
	}

	public static void DebitBalance(string strCurrency, int intAmount)
	{
		CreditBalance(strCurrency, -intAmount);
	}

	public static void initiatePurchase(string strItem, string strDeveloperPayload)
	{
		Debug.Log("Unibill: purchase of " + strItem + " not paid");
	}
}
