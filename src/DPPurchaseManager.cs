/*
 * Shows a purchase window over a view blocker; its three purchase buttons all open the same
 * account page in the browser and log an event. The first successful open fetches prices from the
 * server into the price labels. While the window is open, a coroutine cycles the reviewers
 * carousel. Escape or the later button hides both the window and the blocker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class DPPurchaseManager : Singleton<DPPurchaseManager>
{
	public static DPPurchaseManager Inst = null;

	public UnityEngine.UI.Text lifetimePriceText;
	public UnityEngine.UI.Text monthlyPriceText;
	public UnityEngine.UI.Text yearlyPriceText;
	public GameObject iapViewWindow;
	public GameObject monthlyButton;
	public GameObject annualButton;

	public ScrollSnap reviewersScrollSnap;

	public GameObject viewBlocker;

	private bool _isPriceUpdated;
	private Coroutine _reviewersSliding;

	/// <summary>
	/// Shared target of all three purchase buttons.
	/// </summary>
	private readonly string _stripePurchaseURL = "https://account.example/";

	public override void Awake()
	{
		Inst = this;

		monthlyButton.SetActive(true);
		// Both subscription buttons are forced visible at startup.
		annualButton.SetActive(true);
	}

	/// <summary>
	/// Moving to next page in 4 seconds
	/// </summary>
	private IEnumerator SlideReviewersSlider()
	{
		// Runs until the object is disabled; OpenInAppPurchase stops the loop it started before.
		while (true)
		{
			yield return new WaitForSeconds(4.0f);

			// The page after the last is page 0.
			if (reviewersScrollSnap.GetTotalPageCount() - 1 == reviewersScrollSnap.CurrentPage())
			{
				reviewersScrollSnap.ChangePage(0);
			}
			else
			{
				reviewersScrollSnap.NextScreen();
			}
		}
	}

	private void Update()
	{
		// Escape is handled only while the window is showing.
		if (!iapViewWindow.activeSelf) return;

		if (Input.GetKeyDown(KeyCode.Escape)) OnMaybeLaterButtonClick();
	}

	public void OnLifetimePurchaseButtonClick()
	{
		DPUtils.inst.OpenURL(_stripePurchaseURL);
		new OnlinePaymentClickedEvent().SendEvent();
	}

	public void OnMonthlySubscribeButtonClick()
	{
		DPUtils.inst.OpenURL(_stripePurchaseURL);
		new OnlinePaymentClickedEvent().SendEvent();
	}

	public void OnYearlySubscribeButtonClick()
	{
		DPUtils.inst.OpenURL(_stripePurchaseURL); 
		new OnlinePaymentClickedEvent().SendEvent();
	}
    public void OnMaybeLaterButtonClick()
	{
	    iapViewWindow.SetActive(false);
        viewBlocker.SetActive(false);
	}

    public void OpenInAppPurchase()
	{
        if (_reviewersSliding != null) StopCoroutine(_reviewersSliding);
        _reviewersSliding = StartCoroutine(SlideReviewersSlider());
		// Only a 200 response sets the flag, so a failed fetch is retried on the next open.
		if (!_isPriceUpdated)
		{
			WWWForm form = new WWWForm();
			string url = DPCommunicationManager.inst.BaseURL + "getProductsV2";

			// The empty form posts no fields; the UpdatePrices callback reads the communication
			// manager's shared response attributes.
			StartCoroutine(DPCommunicationManager.inst.sendRequest(form, url, UpdatePrices));
		}

		viewBlocker.SetActive(true);
		iapViewWindow.SetActive(true);
	}

    public void UpdatePrices()
	{
		Dictionary<string, string> _responseAttributes = DPCommunicationManager.inst.ResponseAttributes;
		// Any other status leaves the labels as they were.
		if (_responseAttributes["status"] != "200") return;

		lifetimePriceText.text = _responseAttributes["lifetime"];
		monthlyPriceText.text = _responseAttributes["monthly_subscription"];
		yearlyPriceText.text = _responseAttributes["yearly_subscription"];

		_isPriceUpdated = true;
	}
}
