/*
 * Holds the game's lookup tables as static dictionaries keyed by integer id, one for each info
 * type. The dictionaries start empty when the class is first used, and this class adds no entries,
 * so rows must be added before lookups such as BuyItemHint's read of ShopGoldInfos. readonly fixes
 * each dictionary reference but still allows entries to be added, replaced or removed. This is
 * shared static state seen by every caller.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Res
{
    public static readonly Dictionary<int, TaskInfo> TaskInfos = new Dictionary<int, TaskInfo>();

    public static readonly Dictionary<int, ItemInfo> ItemInfos = new Dictionary<int, ItemInfo>();

    public static readonly Dictionary<int, StateInfo> StateInfos = new Dictionary<int, StateInfo>();
	
	public static readonly Dictionary<int, PropertyInfo> PropertyInfos = new Dictionary<int, PropertyInfo>();

    public static readonly Dictionary<int, RewardInfo> RewardInfos = new Dictionary<int, RewardInfo>();

    public static readonly Dictionary<int, FoodInfo> FoodInfos = new Dictionary<int, FoodInfo>();

	public static readonly Dictionary<int, ToyInfo> ToyInfos = new Dictionary<int, ToyInfo>();

    public static readonly Dictionary<int, ClothesInfo> ClothesInfos = new Dictionary<int, ClothesInfo>();

    public static readonly Dictionary<int, FurnitureInfo> FurnitureInfos = new Dictionary<int, FurnitureInfo>();

    public static readonly Dictionary<int, SignRewardInfo> SignRewardInfos = new Dictionary<int, SignRewardInfo>();

    /// <summary>
    /// Read by BuyItemHint with goldid as the key; an absent key throws instead of giving a
    /// default.
    /// </summary>
    public static readonly Dictionary<int, ShopGoldInfo> ShopGoldInfos = new Dictionary<int, ShopGoldInfo>();

    public static readonly Dictionary<int, ShopMoneyInfo> ShopMoneyInfos = new Dictionary<int, ShopMoneyInfo>();

    public static readonly Dictionary<int, PromotionInfo> PromotionInfos = new Dictionary<int, PromotionInfo>();
	
	public static readonly Dictionary<int, UnLockedPropInfo> UnLockedPropInfos = new Dictionary<int, UnLockedPropInfo>();

	
}
