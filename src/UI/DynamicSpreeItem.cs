/*
 * A single reward line of a spree, holding a DynamicSpreeItemType id and a count; the helpers
 * classify the line.
 */
using UnityEngine;

namespace UI{
	[System.Serializable]
	public class DynamicSpreeItem {
		public int itemId;
		public int count;

		#region 内容判断
		public bool isMotor () {
			return itemId == (int)DynamicSpreeItemType.Motor;
		}
		public bool isMotor (int index) {
			return isMotor() && count == index;
		}
		public bool isSeason () {
			return itemId == (int)DynamicSpreeItemType.Season && count > 0;
		}
		#endregion
	}

}
