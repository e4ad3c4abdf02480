using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// The server's events and their goals: keeps each goal's progress (fed by the other screens
	/// through CollectDataByType) and whether its reward was claimed, in the saved prefs.
	/// </summary>
	public class EventController : MonoBehaviour
	{
		public static EventController instance;

		public Dictionary<int, EventData> eventDatas = new Dictionary<int, EventData>();

		/// <summary>
		/// The events changed since the event centre last built its titles.
		/// </summary>
		public bool hasNewEvent;

		void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// The events from the server: {eventId, title, eventDesc, startTime, finishTime,
		/// contents: {"contentId": {type, count, award}}}.
		/// </summary>
		public void SetEvents(JArray events)
		{
			eventDatas = new Dictionary<int, EventData>();
			foreach (JToken e in events)
			{
				EventData data = new EventData();
				data.eventId = (int)e["eventId"];
				data.title = (string)e["title"];
				data.eventDesc = (string)e["eventDesc"];
				data.startTime = (long)e["startTime"];
				data.finishTime = (long)e["finishTime"];
				foreach (JProperty content in ((JObject)e["contents"]).Properties())
				{
					EventContentItem item = new EventContentItem();
					item.eventId = data.eventId;
					item.contentId = int.Parse(content.Name);
					item.UpdateData(content.Value);
					item.isReceived = CommonUtil.GetDataBool(ContentKey(item) + "Received", false);
					item.FinishCount = CommonUtil.GetDataInt(ContentKey(item) + "Count", 0);
					data.contents[item.contentId] = item;
				}
				eventDatas[data.eventId] = data;
			}
			hasNewEvent = true;
		}

		private static string ContentKey(EventContentItem item)
		{
			return "Event" + item.eventId + "Content" + item.contentId;
		}

		public int GetEventCount()
		{
			return eventDatas.Count;
		}

		/// <summary>
		/// The events the player has not opened yet.
		/// </summary>
		public int GetNewEventCount()
		{
			return eventDatas.Keys.Count(id => CommonUtil.GetDataBool("Event" + id + "New", true));
		}

		public bool HasNeedReceived
		{
			get { return eventDatas.Values.Any(e => e.contents.Values.Any(item => item.HasNeedReceived)); }
		}

		/// <summary>
		/// Opens the event centre; with no events, the "no events" dialog.
		/// </summary>
		public void GetEvents()
		{
			if (GetEventCount() <= 0)
			{
				DialogRootController.instance.ShowDialog(DialogType.NoneOfEventInfo);
				return;
			}
			foreach (int id in eventDatas.Keys)
			{
				CommonUtil.SetDataBool("Event" + id + "New", false);
			}
			DialogRootController.instance.ShowDialog(DialogType.EventCenter);
			if (EventCenterButton.instance != null)
			{
				EventCenterButton.instance.UpdateEventInfo();
			}
		}

		/// <summary>
		/// Adds to the progress of every running goal of that type that is not yet claimed.
		/// </summary>
		public void CollectDataByType(EventContentType type, int count)
		{
			foreach (EventData data in eventDatas.Values)
			{
				foreach (EventContentItem item in data.contents.Values)
				{
					if (item.itemType == type && item.IsStarted && !item.isReceived)
					{
						item.FinishCount += count;
						hasNewEvent = true;
						CommonUtil.SetDataInt(ContentKey(item) + "Count", item.FinishCount);
					}
				}
			}
		}

		/// <summary>
		/// Claims a finished goal: its rewards are granted, saved and sent.
		/// </summary>
		public void ReceiveReward(EventContentItem item)
		{
			if (!item.HasNeedReceived)
			{
				return;
			}
			Interface.GetSpreeAward(item.RewardInfo, null);
			item.GetReward();
			CommonUtil.SetDataBool(ContentKey(item) + "Received", true);
			if (EventCenterButton.instance != null)
			{
				EventCenterButton.instance.UpdateEventInfo();
			}
		}
	}

	/// <summary>
	/// 活动数据
	/// </summary>
	public class EventData
	{
		public int eventId;
		public string title;
		public string eventDesc;
		public long startTime;
		public long finishTime;
		public Dictionary<int, EventContentItem> contents = new Dictionary<int, EventContentItem>();

		/// <summary>
		/// Started and not yet over; a finish time of 0 or less never ends.
		/// </summary>
		public bool IsStarted
		{
			get
			{
				long now = UIInfo.ConvertDateTimeLong(System.DateTime.Now);
				return startTime <= now && (finishTime <= 0 || now < finishTime);
			}
		}
	}

	/// <summary>
	/// 活动奖励
	/// </summary>
	public class EventRewardItem
	{
		public int itemId;
		public int count;
	}
}
