/*
 * Persists each item's lock flag in PlayerPrefs under the key id + "_" + itemName, stored as the
 * text "True" or "False". A missing key reads as locked, and once "False" is written the setter
 * never writes "True" again.
 */
using UnityEngine;

public class BaseItem  {
	public string id;
	public string itemName;
	
	public enum CurrencyType
	{
		Default,
		XP,
		Coins,
		Gems
	};
	public CurrencyType currencyType;
	
	public float price;

	public BaseItem()
	{
	}

	public BaseItem(string id , string itemName , CurrencyType currencyType , float price,bool  isLocked)
	{
		this.id = id;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.price = price;
		// The setter builds its key from id and itemName, so both must be assigned before this
		// line. Passing true for an item already saved as unlocked writes nothing, so it stays
		// unlocked.
		this.isLocked = isLocked;
	}

	public bool isLocked
	{
		get {
			return PlayerPrefs.GetString(id + "_"+itemName,"True").CompareTo("True")==0;
		}
		set {

			bool isCurrentItemLocked = PlayerPrefs.GetString(id + "_"+itemName,"True").CompareTo("True")==0;
			if(value && isCurrentItemLocked)
			{
				PlayerPrefs.SetString(id + "_"+itemName,"True");
			}
			else if(value == false)
			{
				PlayerPrefs.SetString(id + "_"+itemName,"False");
			}
		}
	}

}
