/*
 * Plain data holder wrapping a single item id.
 */
using UnityEngine;

public class ItemTextData {
	public int item_id;
}
