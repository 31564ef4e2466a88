/*
 * Builds four clothing catalogs: shirts, pants, shoes and caps. Each has six entries keyed "0" to
 * "5". Every BaseItem gets its key as the first argument, then the category name,
 * CurrencyType.Default and 0. The last argument is true only for keys "2", "3" and "4". Each call
 * builds a new dictionary, so a caller can change the one it gets without touching what other
 * calls return.
 */
using System.Collections.Generic;

public static class DataProvider
{

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a key that is already present. Any new entry
    /// needs a key not yet used in its method, such as "6".
    /// </summary>
    public static Dictionary<string, BaseItem> GetShirtDictionary()
    {

        Dictionary<string, BaseItem> shirtDictionary = new Dictionary<string, BaseItem>();

        // The key and the first constructor argument are the same string. A lookup by key
        // therefore finds the item built with that id.
        shirtDictionary.Add("0", new BaseItem("0", "Shirt", BaseItem.CurrencyType.Default, 0, false));
        shirtDictionary.Add("1", new BaseItem("1", "Shirt", BaseItem.CurrencyType.Default, 0, false));
        // Keys "2" to "4" pass true as the last argument, and keys "0", "1" and "5" pass false.
        // The other three methods follow the same pattern.
        shirtDictionary.Add("2", new BaseItem("2", "Shirt", BaseItem.CurrencyType.Default, 0, true));
        shirtDictionary.Add("3", new BaseItem("3", "Shirt", BaseItem.CurrencyType.Default, 0, true));
        shirtDictionary.Add("4", new BaseItem("4", "Shirt", BaseItem.CurrencyType.Default, 0, true));
        shirtDictionary.Add("5", new BaseItem("5", "Shirt", BaseItem.CurrencyType.Default, 0, false));

        return shirtDictionary;
    }

    /// <summary>
    /// Same layout as the shirt catalog, with "Pants" as the category.
    /// </summary>
    public static Dictionary<string, BaseItem> GetPantsDictionary()
    {

        Dictionary<string, BaseItem> pantsDictionary = new Dictionary<string, BaseItem>();

        pantsDictionary.Add("0", new BaseItem("0", "Pants", BaseItem.CurrencyType.Default, 0, false));
        pantsDictionary.Add("1", new BaseItem("1", "Pants", BaseItem.CurrencyType.Default, 0, false));
        pantsDictionary.Add("2", new BaseItem("2", "Pants", BaseItem.CurrencyType.Default, 0, true));
        pantsDictionary.Add("3", new BaseItem("3", "Pants", BaseItem.CurrencyType.Default, 0, true));
        pantsDictionary.Add("4", new BaseItem("4", "Pants", BaseItem.CurrencyType.Default, 0, true));
        pantsDictionary.Add("5", new BaseItem("5", "Pants", BaseItem.CurrencyType.Default, 0, false));

        return pantsDictionary;
    }

    /// <summary>
    /// Same layout, with "Shoes" as the category.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShoesDictionary()
    {

        Dictionary<string, BaseItem> shoesDictionary = new Dictionary<string, BaseItem>();

        shoesDictionary.Add("0", new BaseItem("0", "Shoes", BaseItem.CurrencyType.Default, 0, false));
        shoesDictionary.Add("1", new BaseItem("1", "Shoes", BaseItem.CurrencyType.Default, 0, false));
        shoesDictionary.Add("2", new BaseItem("2", "Shoes", BaseItem.CurrencyType.Default, 0, true));
        shoesDictionary.Add("3", new BaseItem("3", "Shoes", BaseItem.CurrencyType.Default, 0, true));
        shoesDictionary.Add("4", new BaseItem("4", "Shoes", BaseItem.CurrencyType.Default, 0, true));
        shoesDictionary.Add("5", new BaseItem("5", "Shoes", BaseItem.CurrencyType.Default, 0, false));

        return shoesDictionary;
    }

    /// <summary>
    /// Same layout, with "Caps" as the category.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCapsDictionary()
    {

        Dictionary<string, BaseItem> capsDictionary = new Dictionary<string, BaseItem>();

        capsDictionary.Add("0", new BaseItem("0", "Caps", BaseItem.CurrencyType.Default, 0, false));
        capsDictionary.Add("1", new BaseItem("1", "Caps", BaseItem.CurrencyType.Default, 0, false));
        capsDictionary.Add("2", new BaseItem("2", "Caps", BaseItem.CurrencyType.Default, 0, true));
        capsDictionary.Add("3", new BaseItem("3", "Caps", BaseItem.CurrencyType.Default, 0, true));
        capsDictionary.Add("4", new BaseItem("4", "Caps", BaseItem.CurrencyType.Default, 0, true));
        capsDictionary.Add("5", new BaseItem("5", "Caps", BaseItem.CurrencyType.Default, 0, false));

        return capsDictionary;
    }


}
