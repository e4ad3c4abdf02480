/*
 * On click, stores this button's pay way as the user's choice and notifies the store board's
 * pay-way listeners, if there are any.
 */
using UnityEngine;

public class ButtonChangePay : MonoBehaviour {
	//购物支付类型
	public PayWay pwType;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick () {

		UserAllInfo.allInfo.payWay = pwType;
		Debug.LogError("name:" + gameObject.name + "  pwtype:" + pwType);
		if(StoreBoardController.instance.changePayWay!=null)
		{
			StoreBoardController.instance.changePayWay(pwType);
		}
	}
}
