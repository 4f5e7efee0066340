/*
 * Keeps the FurnitureInfo passed to Show_Furniture for this item.
 */
using UnityEngine;
using UnityEngine.UI;

public class FurnitureItem : MonoBehaviour
{
    FurnitureInfo cur_furniture;

    public void Show_Furniture(FurnitureInfo furniture)
    {
        cur_furniture = furniture;
    }

    public void upgrade()
    {
    }
    
}
