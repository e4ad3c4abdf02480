/*
 * Button that opens the first spree, and hides itself once that spree is bought or none is
 * offered.
 */
using UnityEngine;

namespace UI{
	public class FirstSpreeButton : MonoBehaviour {
		void Update() {
			if (GameData.hasBuyFirstSpree || !DynamicSpreeController.instance.HasFirstSpree()) {
				gameObject.SetActive(false);
			}
		}

		void OnClick() {
			// Opens every first spree found in the list.
			foreach (var item in DynamicSpreeController.instance.spreeDatas) {
				if (item.costType == SpreeCostType.FirstSpree) {
					DynamicSpreeController.instance.ShowSpree(item.spreeId, 1);
				}
			}
		}
	}
}
