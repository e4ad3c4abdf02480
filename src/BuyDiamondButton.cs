/*
 * Shows one diamond offer, looked up by diamondId, and buys it on click; the price label is
 * refreshed whenever the store's pay way changes.
 */
using UnityEngine;

public class BuyDiamondButton : MonoBehaviour {
	public int           diamondId;
	public UILabel       buyCountLabel;
	public UILabel       handselCountLabel;
	public UILabel       payCountLabel;
    public GameObject    hotTag;
    private UI.DynamicDiamondData _data;

	void Start()
	{
		_data = UI.DynamicDiamondController.instance.GetDiamondDataById(diamondId);
		// An unknown id leaves the labels as they are, and makes later clicks and price refreshes
		// do nothing.
		if (_data == null) return;
		buyCountLabel.text = "x" +  _data.count;
		_data.costInfo.UpdateLabel(payCountLabel);
		hotTag.SetActive(_data.isHot);
	}
	void OnEnable()
	{
		// Subscribed only while enabled, so a disabled button gets no pay-way changes.
		StoreBoardController.instance.changePayWay += ChangePrice;
	}
	void OnDisable()
	{
		StoreBoardController.instance.changePayWay -= ChangePrice;
	}

	public void ChangePrice(PayWay pw)
	{
		if(_data != null)
			_data.costInfo.UpdateLabel(payCountLabel);
	}

	public void OnClick()
	{
		if (_data == null) return;
        BuyDiamond();
	}

	public void BuyDiamond()
    {
        _data.Cost();
    }
}
