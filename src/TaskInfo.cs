/// <summary>
/// Declares the plain row types stored in Res's dictionaries, one class per table, each built from
/// auto-properties with no logic or checks. Cross references are bare integers, e.g. TaskInfo's
/// Rewardid or RewardInfo's Itemid, and nothing here confirms they point at existing rows. Numbers
/// default to 0 and strings to null until set.
/// </summary>
public class TaskInfo
{
    public int Id { get; set; }
    public int Type { get; set; }
    public int Minlevel { get; set; }
    public int Maxlevel { get; set; }
    public int Count { get; set; }
    /// <summary>
    /// Only an integer is stored; any link to a RewardInfo row has to be resolved by the caller.
    /// </summary>
    public int Rewardid { get; set; }
}

public class ItemInfo
{
    public int Id { get; set; }
    public string Name { get; set; }
}

public class StateInfo
{
    /// <summary>
    /// One int Type followed by five floats named like Base's five integer need fields.
    /// </summary>
    public int Type { get; set; }
    public float Play { get; set; }
    public float Eat { get; set; }
    public float Bathe { get; set; }
    public float Shit { get; set; }

    public float Sleep { get; set; }
}

public class PropertyInfo
{
    public int Level { get; set; }
    public int Exp { get; set; }
    public int ItemId { get; set; }
    public string ItemName { get; set; }
    public int RewardCount { get; set; }
}

public class RewardInfo
{
    public int Rid { get; set; }
    public int RewardGroup { get; set; }
    public int Itemid { get; set; }
    /// <summary>
    /// Nothing here requires MiniReward to be at most MaxReward.
    /// </summary>
    public int MiniReward { get; set; }
    public int MaxReward { get; set; }
    public int Probability { get; set; }
    public int CD { get; set; }
}

public class FoodInfo
{
    public int Id { get; set; }
    public int ItemId { get; set; }
    public int Hunger { get; set; }
    public int Gold { get; set; }
    /// <summary>
    /// UnLocked is a plain int, and this class gives it no meaning beyond that.
    /// </summary>
    public int UnLocked { get; set; }
    public string Name { get; set; }
    public string IapName { get; set; }
	public int MoneyType{get;set;}
}

/// <summary>
/// Same fields as FoodInfo except MoneyType.
/// </summary>
public class ToyInfo
{
    public int Id { get; set; }
    public int ItemId { get; set; }
    public int Hunger { get; set; }
    public int Gold { get; set; }
    public int UnLocked { get; set; }
    public string Name { get; set; }
    public string IapName { get; set; }
}

public class ClothesInfo
{
    public int Id { get; set; }
    public int Type { get; set; }
	/// <summary>
	/// BuyType is stored next to both a Coin and a Gold price.
	/// </summary>
	public int BuyType{get;set;}
    public string Name { get; set; }
    public int Coin { get; set; }
    public int Gold { get; set; }
    public int UnLocked { get; set; }

}

public class FurnitureInfo
{
    public int Id { get; set; }
    public string Name { get; set; }
    public int Level { get; set; }
    public int Gold { get; set; }
    public int UnLocked { get; set; }
}

public class SignRewardInfo
{
    /// <summary>
    /// Carries both Pid and Id, so neither alone is shown here to be unique.
    /// </summary>
    public int Pid { get; set; }
    public int Id { get; set; }
    public int ItemId { get; set; }
    public int Day { get; set; }
    public string Name { get; set; }
    public int Number { get; set; }
}

public class ShopGoldInfo
{
    public int Id { get; set; }
    /// <summary>
    /// BuyItemHint subtracts NeedStone from the cat1_coin_money balance and adds Gold to
    /// cat1_coin_golds.
    /// </summary>
    public int NeedStone { get; set; }
    public int Gold { get; set; }
}
public class ShopMoneyInfo
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string IapName { get; set; }
    /// <summary>
    /// IsHot is an int, not a bool.
    /// </summary>
    public int IsHot { get; set; }
    public int Stone { get; set; }
    public float Money { get; set; }
    public float Price_HKD { get; set; }
    public string UnlockKey { get; set; }
}

public class PromotionInfo
{
    public int Id { get; set; }
    public int ItemId { get; set; }
    public string Gift { get; set; }
    public string ItemName { get; set; }
    public int Number { get; set; }
    /// <summary>
    /// The USA and HKD fields come in parallel sets of type, price and original value.
    /// </summary>
    public int USAType { get; set; }
    public float USAMoney { get; set; }
    public float USAOriginal { get; set; }
    public int HKDType { get; set; }
    public float HKDMoney { get; set; }
    public float HKDOriginal { get; set; }
    public int Time { get; set; }
}




public class UnLockedPropInfo
{
    public int Id { get; set; }
    /// <summary>
    /// PropId is a bare integer, and this class does not say which table it refers to.
    /// </summary>
    public int PropId { get; set; }
    public string Name { get; set; }
    public int UnLocked { get; set; }
}
