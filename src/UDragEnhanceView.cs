using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drag on a picker item: moves its EnhanceScrollView with the pointer, which snaps to the nearest
/// cat when the drag ends.
/// </summary>
public class UDragEnhanceView : MonoBehaviour, IDragHandler, IEndDragHandler {

    EnhanceScrollView enhanceScrollView;

    public void SetScrollView(EnhanceScrollView view)
    {
        enhanceScrollView = view;
    }

    public void OnDrag(PointerEventData eventData)
    {
        enhanceScrollView.OnDragEnhanceViewMove(eventData.delta);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        enhanceScrollView.OnDragEnhanceViewEnd();
    }
}
