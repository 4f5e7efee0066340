/*
 * Handles a shop button that buys golds using the ShopGoldInfos entry at goldid. When the stored
 * balance covers the cost, it moves both amounts in CryptoPrefs and resyncs the coins; otherwise
 * it opens the stone shop. Either way the gold panel closes and sound 70 plays.
 */
using UnityEngine;

public class BuyItemHint : MonoBehaviour {

	public int goldid;

	public void BuyGoldsBtnInShop(){
		// A goldid of 0 or below skips the lookup and goes straight to the stone shop.
		if (goldid > 0) {
            // E.g. a balance of 50 with NeedStone 30 leaves 20 and adds Gold to the golds key. A
            // goldid missing from ShopGoldInfos throws KeyNotFoundException.
            if (CryptoPrefs.GetInt("cat1_coin_money", 0) >= Res.ShopGoldInfos[goldid].NeedStone) {
                CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds", 0) + Res.ShopGoldInfos[goldid].Gold);
                CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0) - Res.ShopGoldInfos[goldid].NeedStone);
                GameObject.Find("GameData").GetComponent<GameRoot>().SyncCoins();
			} else {
                GameObject.Find("GameData").GetComponent<GameRoot>().GoToStoneShop();
			}
            GameObject.Find("GameData").GetComponent<GameRoot>().CloseShopGolds();
		} else {
            GameObject.Find("GameData").GetComponent<GameRoot>().GoToStoneShop();
            GameObject.Find("GameData").GetComponent<GameRoot>().CloseShopGolds();
		}
        GameObject.Find("GameData").GetComponent<AudioController>().PlayGameSound(70, 5f, false);
	}
}
