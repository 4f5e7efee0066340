using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Jigsaw piece ("piece_") that follows the pointer while dragged. The slots' JigsawItem triggers
/// judge the drop, and JigsawManager disables this once the piece is placed.
/// </summary>
public class UGUIDrag : MonoBehaviour, IDragHandler {

    public void OnDrag(PointerEventData eventData)
    {
        transform.position += new Vector3(eventData.delta.x, eventData.delta.y, 0);
    }
}
