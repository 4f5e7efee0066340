using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cat in the start-menu picker: EnhanceScrollView places it along its curves, and clicking it
/// brings it to the centre.
/// </summary>
public class EnhanceItem : MonoBehaviour {

    public int CurveOffSetIndex;
    public float CenterOffSet;
    public int RealIndex;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClickEnhanceItem);
    }

    void OnClickEnhanceItem()
    {
        EnhanceScrollView.GetInstance.SetHorizontalTargetItemIndex(this);
    }

    /// <summary>
    /// The centred cat is drawn in full colour, the others greyed.
    /// </summary>
    public void SetSelectState(bool isCenter)
    {
        GetComponent<Image>().color = isCenter ? Color.white : Color.gray;
    }

    /// <summary>
    /// The depth curve peaks at the centre, so the centred item gets the highest sibling index and
    /// is drawn on top of the others.
    /// </summary>
    public void UpdateScrollViewItems(float xValue, float depthCurveValue, int depthFactor, float itemCount, float yValue, float scaleValue)
    {
        transform.localPosition = new Vector3(xValue, yValue, 0);
        transform.localScale = new Vector3(scaleValue, scaleValue, 1);
        transform.SetSiblingIndex((int)(depthCurveValue * itemCount));
    }
}
