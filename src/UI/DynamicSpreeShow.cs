/*
 * Shop tile for one spree, filled in when Data is assigned, plus a controller that picks which
 * spree dialog layout is active. While enabled, the tile keeps its price label in step with
 * payment-way changes. It hides itself once a one-time spree is bought, and always for first
 * sprees.
 */
using UnityEngine;

using XLocalization;
namespace UI{
	public class DynamicSpreeShow : MonoBehaviour {
		public int spreeId;
		public UILabel labSpreeName;
		public UILabel labCostCount;
		public UISprite sprCostIcon;
		public UISprite sprMotorIcon;
		public UISprite sprSpreeIcon;
		public GameObject goHot;
		private DynamicSpreeData _data;

		public DynamicSpreeData Data {
			set {
				_data = value;
				InitData();
			}
		}

        void Update()
        {
            // After hiding, the tile asks the grid to reposition so no gap is left.
            if ((_data != null && !_data.isBuyMore && _data.hasBuy) || ((_data != null && _data.costType == SpreeCostType.FirstSpree)))
            {
                gameObject.SetActive(false);
                GenerateDynamicSpreeItem.instance.GridRepostion();
            }
		}

		void OnEnable(){
			// Subscribed only while enabled, so disabled tiles get no price updates.
			StoreBoardController.instance.changePayWay+= ChangePrice;
		}

		void OnDisable(){
			StoreBoardController.instance.changePayWay-= ChangePrice;
		}

		public void ChangePrice(PayWay pw){
			if(_data != null){
				_data.costInfo.UpdateLabel(labCostCount);
			}
		}
		private void InitData() {
			if (_data == null) {
				return;
			}
			spreeId = _data.spreeId;
			labSpreeName.text = _data.spreeName;
			sprSpreeIcon.spriteName = _data.iconName;
			_data.costInfo.UpdateLabel(labCostCount);
			_data.costInfo.UpdateIcon(sprCostIcon);
			goHot.SetActive(_data.isHot);
			// The motor icon is shown only when a motor line exists, which is when GetMotorId is
			// not -1.
			if (_data.hasMotor() && _data.GetMotorId() != -1) {
				sprMotorIcon.gameObject.SetActive(true);
				sprMotorIcon.spriteName = UIInfo.GetMotorIconName(_data.GetMotorId());
			} else {
				sprMotorIcon.gameObject.SetActive(false);
			}
		}

		public void ShowSpree() {
			DynamicSpreeController.instance.ShowSpree(spreeId, 1);
		}
		public void TryToBuySpree() {
			if (_data == null) {
				return;
			}
			// currentSpree is set first because DynamicSpreeShowTypeCtr reads it to pick the
			// dialog layout.
			DynamicSpreeController.instance.currentSpree = _data;
			DynamicSpreeController.instance.TryBuySpree(_data);
		}

	}

	[System.Serializable]
	public class DynamicSpreeShowInfo {
		public int showPointIndex;
		public int showSpreeId1;
		public int showSpreeId2;
	}

	public class DynamicSpreeShowTypeCtr : MonoBehaviour {
		public GameObject[] dialogs;
		
		void OnEnable() {
            int index = FunctionSwitchController.instance.DynamicSpreeShowType;
            // First sprees always use dialogs[0]. Every other entry is deactivated.
            if (DynamicSpreeController.instance.currentSpree.costType == SpreeCostType.FirstSpree) {
                index = 0;
            }
            if (dialogs[index] != null) {
                dialogs[index].SetActive(true);
			}
			for (int i = 0; i < dialogs.Length; i++) {
				if (index != i) {
					dialogs[i].SetActive(false);
				}
			}
		}
	}

}
