/*
 * Lays a fixed list of items along three animation curves and scrolls them as a carousel driven by
 * one float, the horizontal value. Each item samples the curves at that value plus its own
 * CenterOffSet, and the item sampling at 0.5 sits in the middle. Buttons and taps call
 * SetHorizontalTargetItemIndex, which works out how many slots to move and tweens the value in
 * Update. Drags add to the value directly, and OnDragEnhanceViewEnd snaps it to the nearest item.
 * canChangeItem locks out new targets while a tween runs, and OnTweenOver marks the centred item
 * as selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnhanceScrollView : MonoBehaviour
{
    /// <summary>
    /// All three curves are sampled at the scroll value plus an item's CenterOffSet; scaleCurve
    /// gives the item's size and depthCurve its depth at that point.
    /// </summary>
    public AnimationCurve scaleCurve;
    public AnimationCurve positionCurve;
    /// <summary>
    /// The default depth curve rises from 0 at both ends to 1 at 0.5, so the centred item gets the
    /// largest depth value.
    /// </summary>
    public AnimationCurve depthCurve =
        new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));

    [Tooltip("The Start center index")] public int startCenterIndex;
    public float cellWidth = 10.0f;
    /// <summary>
    /// Replaced in Start by cellWidth times the item count; positionCurve output is multiplied by
    /// it to give x.
    /// </summary>
    float totalHorizontalWidth = 500;

    public float yFixedPositionValue = 46.0f;
    public float lerpDuration = 0.2f;

    public bool enableLerpTween = true;
    float mCurrentDuration;

    int mCenterIndex;
    /// <summary>
    /// Cleared when a tween to a new centre starts and set again when it finishes, so clicks during
    /// a tween are ignored.
    /// </summary>
    bool canChangeItem = true;

    EnhanceItem curCenterItem;
    EnhanceItem preCenterItem;
    /// <summary>
    /// Scroll distance between neighbouring items, set in Start to 1/count rounded to four
    /// decimals.
    /// </summary>
    float dFactor = 0.2f;
    float originHorizontalValue = 0.1f;
    /// <summary>
    /// Target of the current or last tween; drags add to it directly.
    /// </summary>
    public float curHorizontalValue = 0.5f;
    int depthFactor = 5;

    [Tooltip("Camera for drag ray cast")] public Camera sourceCamera;


    public List<EnhanceItem> listEnhanceItems = new List<EnhanceItem>();
    /// <summary>
    /// Converts drag pixels to scroll value: a 50 pixel drag moves it by 0.05.
    /// </summary>
    public float factor = 0.001f;

    List<EnhanceItem> listSortedItems = new List<EnhanceItem>();
    private static EnhanceScrollView instance;
    private loading loading_script;

    public static EnhanceScrollView GetInstance
    {
        get
        {
            return instance;
        }
    }


    void Awake()
    {
        // The last Awake wins, and GetInstance returns null before any Awake has run.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        loading_script = GameObject.Find("Canvas").GetComponent<loading>();
        canChangeItem = true;

        int count = listEnhanceItems.Count;
        // Example: 3 items give 1/3 = 0.33333, rounded to 0.3333.
        dFactor = Mathf.RoundToInt(1.0f / (count + 0.0f) * 10000) * 0.0001f;

        mCenterIndex = count / 2;
        // Even counts take the left one of the two middle slots: 4 items give index 1, 5 items
        // give 2.
        if (count % 2 == 0)
            mCenterIndex = count / 2 - 1;

        int index = 0;
        for (int i = count - 1; i >= 0; --i)
        {
            listEnhanceItems[i].CurveOffSetIndex = i;
            // index counts up while i counts down, so offsets fall as i rises: with 5 items, item
            // 4 gets 0.4, item 2 gets 0 and item 0 gets -0.4.
            listEnhanceItems[i].CenterOffSet = dFactor * (mCenterIndex - index);
            listEnhanceItems[i].SetSelectState(false);

            GameObject go = listEnhanceItems[i].gameObject;
            UDragEnhanceView view = go.GetComponent<UDragEnhanceView>();

            if (view != null)
                view.SetScrollView(this);

            ++index;
        }

        if (startCenterIndex < 0 || startCenterIndex >= count)
        {
            startCenterIndex = mCenterIndex;
        }

        listSortedItems = new List<EnhanceItem>(listEnhanceItems.ToArray());

        totalHorizontalWidth = cellWidth * count;

        curCenterItem = listEnhanceItems[startCenterIndex];
        // Chosen so the start item samples the curves at exactly 0.5; with 5 items and start index
        // 1 (offset -0.2) this gives 0.7.
        curHorizontalValue = 0.5f - curCenterItem.CenterOffSet;

        LerpTweenToTarget(0, curHorizontalValue);
        // After placing the start item without animation, this begins a tween toward the first
        // item unless it is already the centre.
        SetHorizontalTargetItemIndex(listEnhanceItems[0]);
    }

    void LerpTweenToTarget(float originValue, float targetValue, bool needTween = false)
    {
        // Without a tween, the view jumps to targetValue at once and the selection is applied.
        // With one, Update moves the view from originValue to targetValue over lerpDuration.
        if (!needTween)
        {
            SortEnhanceItem();
            originHorizontalValue = targetValue;
            UpdateEnhanceScrollView(targetValue);

            // tween over
            OnTweenOver();
        }
        else
        {
            originHorizontalValue = originValue;
            curHorizontalValue = targetValue;
            mCurrentDuration = 0;
        }

        enableLerpTween = needTween;
    }


    public void DisableLerpTween()
    {
        enableLerpTween = false;
    }

    public void UpdateEnhanceScrollView(float fValue)
    {
        for (int i = 0; i < listEnhanceItems.Count; ++i)
        {
            EnhanceItem item = listEnhanceItems[i];

            float xPos = GetXPosValue(fValue, item.CenterOffSet);
            float scaleValue = GetScaleValue(fValue, item.CenterOffSet);

            float value = depthCurve.Evaluate(fValue + item.CenterOffSet);

            item.UpdateScrollViewItems(xPos, value, depthFactor, listEnhanceItems.Count, yFixedPositionValue, scaleValue);
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (enableLerpTween)
        {
            TweenViewToTarget();
        }
    }


    void TweenViewToTarget()
    {
        // lerpDuration is a divisor below, so it must be above zero; capping the elapsed time
        // stops percent at 1.
        mCurrentDuration += Time.deltaTime;
        if (mCurrentDuration > lerpDuration)
        {
            mCurrentDuration = lerpDuration;
        }

        float percent = mCurrentDuration / lerpDuration;
        float hValue = Mathf.Lerp(originHorizontalValue, curHorizontalValue, percent);
        UpdateEnhanceScrollView(hValue);

        if (mCurrentDuration >= lerpDuration)
        {
            canChangeItem = true;
            enableLerpTween = false;

            OnTweenOver();
        }
    }


    void OnTweenOver()
    {
        if (curCenterItem != null)
        {
            curCenterItem.SetSelectState(true);
            // Publishes the centred item's list index to the loading component.
            loading_script.cat_id = curCenterItem.CurveOffSetIndex;

            for (int i = 0; i < listSortedItems.Count; ++i)
            {
                if (listSortedItems[i] != curCenterItem)
                {
                    listSortedItems[i].SetSelectState(false);
                }
            }
        }
    }



    float GetScaleValue(float sliderValue, float added)
    {
        float value = scaleCurve.Evaluate(sliderValue + added);
        return value;
    }


    float GetXPosValue(float sliderValue, float added)
    {
        float value = positionCurve.Evaluate(sliderValue + added) * totalHorizontalWidth;
        return value;
    }


    int GetMoveCurveFactorCount(EnhanceItem preCenterItem, EnhanceItem newCenterItem)
    {
        SortEnhanceItem();
        // RealIndex is the item's place in left-to-right order, so this gives the number of slots
        // between the old and new centre: 1 and 3 give 2.
        int factorCount = Mathf.Abs(newCenterItem.RealIndex) - Mathf.Abs(preCenterItem.RealIndex);

        return Mathf.Abs(factorCount);
    }


    public static int SortPosition(EnhanceItem a, EnhanceItem b)
    {
        return a.transform.localPosition.x.CompareTo(b.transform.localPosition.x);
    }


    void SortEnhanceItem()
    {
        // Sorts ascending by local x, so RealIndex 0 is the leftmost item.
        listSortedItems.Sort(SortPosition);

        for (int i = listSortedItems.Count - 1; i >= 0; --i)
        {
            listSortedItems[i].RealIndex = i;
        }
    }


    public void SetHorizontalTargetItemIndex(EnhanceItem selectItem)
    {
        if (!canChangeItem)
            return;

        if (curCenterItem == selectItem)
            return;

        canChangeItem = false;

        preCenterItem = curCenterItem;
        curCenterItem = selectItem;

        // The x of the screen middle, where an item sampling the curves at 0.5 is drawn.
        float centerPosX = positionCurve.Evaluate(0.5f) * totalHorizontalWidth;
        bool isSwitchLeft = false;

        // Items right of the middle need a smaller scroll value to reach it. With dFactor 0.2 and
        // two slots, the target is the current value minus 0.4.
        if (selectItem.transform.localPosition.x > centerPosX)
        {
            isSwitchLeft = true;
        }

        int curveFactor = GetMoveCurveFactorCount(preCenterItem, selectItem);
        float targetValue = 0;

        if (isSwitchLeft)
        {
            targetValue = -dFactor * curveFactor;
        }
        else
        {
            targetValue = dFactor * curveFactor;
        }

        float originValue = curHorizontalValue;
        LerpTweenToTarget(originValue, curHorizontalValue + targetValue, true);
    }


    public void OnBtnRightClick()
    {
        if (!canChangeItem)
            return;

        int index = curCenterItem.CurveOffSetIndex + 1;
        // Wraps past the last item back to the first; the left button wraps the other way.
        if (index > (listEnhanceItems.Count - 1))
        {
            index = 0;
        }

        SetHorizontalTargetItemIndex(listEnhanceItems[index]);
    }


    public void OnBtnLeftClick()
    {
        if (!canChangeItem)
            return;

        int index = curCenterItem.CurveOffSetIndex - 1;
        if (index < 0)
        {
            index = listEnhanceItems.Count - 1;
        }

        SetHorizontalTargetItemIndex(listEnhanceItems[index]);
    }


    public void OnDragEnhanceViewMove(Vector2 delta)
    {
        if (Mathf.Abs(delta.x) > 0)
        {
            // Applied at once, with no tween, so the view follows the finger.
            curHorizontalValue += delta.x * factor;
            LerpTweenToTarget(0, curHorizontalValue);
        }
    }


    public void OnDragEnhanceViewEnd()
    {
        int curItemIndex = 0;
        // The cast truncates toward zero, so this keeps the fraction with its sign: 1.63 gives
        // 0.63 and -1.63 gives -0.63.
        float moveValue =  curHorizontalValue - (int)curHorizontalValue;
        float value = float.MaxValue;
        float num = 0.5f * (curHorizontalValue < 0 ? -1 : 1);
        // Picks the item whose centring value, num minus CenterOffSet, is nearest the fraction.
        // With 5 items at 0.63, num is 0.5 and items 4 to 0 give 0.1, 0.3, 0.5, 0.7 and 0.9. Item
        // 1's 0.7 is nearest, so the target becomes 0 + 0.5 + 0.2 = 0.7, which puts item 1 at 0.5.
        for (int i = 0; i < listEnhanceItems.Count; ++i)
        {
            // 应该移动到的地方
            float offsetValue = Mathf.Abs(Mathf.Abs(moveValue) - Mathf.Abs((num - listEnhanceItems[i].CenterOffSet)));

            if (offsetValue < value)
            {
                curItemIndex = i;
                value = offsetValue;
            }
        }

        originHorizontalValue = curHorizontalValue;
        float moveHorizontalValue = (int)curHorizontalValue + (num - listEnhanceItems[curItemIndex].CenterOffSet);

        preCenterItem = curCenterItem;
        curCenterItem = listEnhanceItems[curItemIndex];
        LerpTweenToTarget(originHorizontalValue, moveHorizontalValue, true);

        // Set after LerpTweenToTarget so the lock holds until TweenViewToTarget finishes.
        canChangeItem = false;
    }
}
