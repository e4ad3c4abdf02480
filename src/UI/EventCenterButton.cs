/*
 * Shows a badge on the event center button: a count of new events when there are any, otherwise a
 * tag when a reward is waiting to be claimed. The state comes from EventController each time the
 * button is enabled, or when other code calls UpdateEventInfo through the static instance.
 * Clicking asks EventController to fetch the events.
 */
namespace UI
{
    using UnityEngine;

    public class EventCenterButton : MonoBehaviour
    {
        public static EventCenterButton instance;
        public UILabel labNumber;
        public GameObject goNumber;
        public GameObject goNeedReceiveTag;

        private int newEventNum;

        private void Awake()
        {
            // The last instance to wake becomes the one other code reaches for badge refreshes.
            instance = this;
        }

        private void OnEnable()
        {
            UpdateEventInfo();
        }

        /// <summary>
        /// 根据数据的变化对数字进行更新
        /// </summary>
        public void UpdateEventInfo()
        {
            newEventNum = EventController.instance.GetNewEventCount();
            // A positive count takes priority and hides the receive tag, so the two markers never
            // show together.
            if (newEventNum > 0)
            {
                goNumber.SetActive(true);
                goNeedReceiveTag.SetActive(false);
                labNumber.text = newEventNum.ToString();
            }
            else
            {
                goNumber.SetActive(false);
                goNeedReceiveTag.SetActive(EventController.instance.HasNeedReceived);
            }
        }

        private void OnClick()
        {
            EventController.instance.GetEvents();
        }
    }

}
