/*
 * Serializable product entry that holds a store id and a consumable flag.
 */
using System;

[Serializable]
public class ProductID
{
    public string id;
    public bool isConsumable;
}
