using UnityEngine;

namespace UI
{
	/// <summary>
	/// One event's title in the event centre; a tap shows its goals, and the first is shown at once.
	/// </summary>
	public class EventTitle : MonoBehaviour
	{
		public UILabel labTitle;

		private EventData data;

		public void UpdateInfo(EventData data, int index)
		{
			this.data = data;
			labTitle.text = data.title;
			// 名字决定排序
			gameObject.name = "EventTitle" + index.ToString("00");
			if (index == 0)
			{
				OnClick();
			}
		}

		void OnClick()
		{
			EventCenterDialog.instance.SetInfo(data);
		}
	}
}
