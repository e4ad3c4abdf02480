/*
 * Fills one row of an event's goal list from an EventContentItem and handles its claim button.
 * UpdateInfo must run before Receive, because Receive reuses the item stored here; after a claim
 * the row is redrawn from that same item so the button and label show the new state.
 */
using UnityEngine;
using XLocalization;

namespace UI
{
	/// <summary>
	/// One goal of an event: what it asks, the progress, the rewards, and the claim button.
	/// </summary>
	public class EventContentItemShow : MonoBehaviour
	{
		public UILabel labDesc;
		public UILabel labProgress;
		public UILabel labReward;
		public UIButton btnReceive;
		public UILabel labReceive;

		private EventContentItem item;

		public void UpdateInfo(EventContentItem item)
		{
			this.item = item;
			gameObject.name = "EventContentItem" + item.contentId.ToString("00");
			// The localization key is the goal type's enum value plus one. For the two motor goal
			// types, needCount is passed to GetMotorDataFromBack and that motor's name fills the
			// second argument; for every other type that argument is empty.
			labDesc.text = Translator.Localize("UI_EVENTCONTENTITEMSHOW_" + (1 + (int)item.itemType), item.needCount,
				item.itemType == EventContentType.UnLockMotor || item.itemType == EventContentType.UpdateMaxMotor
				? (string)MotorShowController.instance.GetMotorDataFromBack(item.needCount).motorName : string.Empty);
			// The target is fixed at 1 for unlock goals and 20 for max-upgrade goals, because for
			// those types needCount picks the motor. Other types use needCount.
			labProgress.text = item.FinishCount + "/" + (item.itemType == EventContentType.UnLockMotor ? 1
				: item.itemType == EventContentType.UpdateMaxMotor ? 20 : item.needCount);
			string rewards = string.Empty;
			foreach (EventRewardItem reward in item.items.Values)
			{
				// Rewards are joined by single spaces with no leading space; an empty items
				// collection leaves the label empty.
				rewards += (rewards.Length > 0 ? " " : string.Empty) + CommonUtil.getRewardByType(reward.itemId, reward.count);
			}
			labReward.text = rewards;
			btnReceive.isEnabled = item.HasNeedReceived;
			// Claimed is checked before finished, so a claimed goal never shows the ready-to-claim
			// text.
			labReceive.text = Translator.Localize(item.isReceived ? "UI_EVENTCONTENTITEMSHOW_13"
				: item.IsFinished ? "UI_EVENTCONTENTITEMSHOW_12" : "UI_EVENTCONTENTITEMSHOW_14");
		}

		/// <summary>
		/// 领取奖励
		/// </summary>
		public void Receive()
		{
			EventController.instance.ReceiveReward(item);
			UpdateInfo(item);
		}
	}
}
