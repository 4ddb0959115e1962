/*
 * Turns chain-view scrolling on or off by comparing a chain size with minChainSizeForScrollable.
 * The scroll wheel and the scrollbar's visibility on Managers.CHM are toggled together.
 */
using _UnityCS;
using Newtonsoft.Json;
using UnityEngine;

public class ScrollAreaHelper : MonoBehaviour
{
    public static ScrollAreaHelper inst;

    public int minChainSizeForScrollable;
    // Custom methods

    private void Awake()
    {
        inst = this;
    }

    public void UpdateScrollable(int currentChainSize)
    {
        var isReadyForScrollable = isChainSizeReadyToScrollable(currentChainSize);
        setStatusOfChainViewScrollable(isReadyForScrollable);
    }

    public void setStatusOfChainViewScrollable(bool isScrollable)
    {
        Managers.CHM.Tk2dUIScrollableAreaChainView.allowScrollWheel = isScrollable;
        Managers.CHM.Tk2dUIScrollbarChainView.gameObject.SetActive(isScrollable);
    }

    public bool isChainSizeReadyToScrollable(int chainSizeFromChainView)
    {
        // The comparison is inclusive: with a minimum of 5, a size of 5 is scrollable and 4 is
        // not.
        return chainSizeFromChainView >= minChainSizeForScrollable;
    }
}
