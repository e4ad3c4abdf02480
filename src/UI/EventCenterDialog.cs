/*
 * Fills the event center dialog: a title list of all events on the left, and the detail of one
 * event on the right. Both lists reuse existing child rows, add prefab rows from Resources when
 * more are needed, and destroy any surplus rows, then sort the grid and scroll to the top. The
 * title list is rebuilt only when EventController reports new event data, and clicking a title
 * presumably leads to SetInfo for the right pane. With no events, the dialog closes itself and
 * opens a "no events" dialog instead.
 */
using System.Linq;
using UnityEngine;
using XLocalization;

namespace UI
{
    public class EventCenterDialog : MonoBehaviour
    {
        public static EventCenterDialog instance;
        public GameObject goTitleGrid;
        public GameObject goItemGrid;
        public UIScrollBar barTitle;
        public UIScrollBar barItem;
        public UIBetterGrid grdTitle;
        public UIBetterGrid grdItem;
        public UILabel labTime;     //活动时间范围
        public UILabel labDesc;     //活动说明

        /// <summary>
        /// Running row index shared by both fill loops. It is reset at the start of each loop.
        /// </summary>
        private int tempIndex;

        private void Awake()
        {
            instance = this;
        }

        private void OnEnable()
        {
            // Closes this dialog and opens the empty-state dialog, skipping the title build.
            if (EventController.instance.GetEventCount() <= 0)
            {
                DialogRootController.instance.CloseDialog();
                DialogRootController.instance.ShowDialog(DialogType.NoneOfEventInfo);
                return;
            }

            InitTitle();
        }

        /// <summary>
        /// 初始化左侧活动标题栏
        /// </summary>
        private void InitTitle()
        {
            // Rebuilds only when the flag is set, and the flag is cleared at the end, so reopening
            // without new data keeps the existing rows.
            if (EventController.instance.hasNewEvent)
            {
                GameObject tempObj;
                EventTitle _item;
                // Only active children are returned here, so rows hidden earlier are not reused.
                EventTitle[] sources = goTitleGrid.GetComponentsInChildren<EventTitle>();

                tempIndex = 0;
                foreach (EventData data in EventController.instance.eventDatas.Values)
                {
                    if (sources != null && tempIndex < sources.Length)
                    {
                        _item = sources[tempIndex];
                    }
                    else
                    {
                        tempObj = NGUITools.AddChild(goTitleGrid, Resources.Load("EventTitle") as GameObject);
                        _item = tempObj.GetComponent<EventTitle>();
                    }
                    // The row index is passed along with the data, so each row knows its position
                    // in dictionary order.
                    _item.UpdateInfo(data, tempIndex);
                    tempIndex++;
                }

                if (sources != null && sources.Length > EventController.instance.GetEventCount())
                {
                    for (int i = EventController.instance.GetEventCount(); i < sources.Length; i++)
                    {
                        // Deactivated at once because Destroy only takes effect at the end of the
                        // frame, and the sort below runs before that.
                        sources[i].gameObject.SetActive(false);
                        GameObject.Destroy(sources[i].gameObject);
                    }
                }
                grdTitle.SortAlphabetically();
                barTitle.value = 0;     //移动滚动区域到顶部
                EventController.instance.hasNewEvent = false;
            }
        }

        /// <summary>
        /// 初始化右侧活动详细内容
        /// </summary>
        /// <param name="data"></param>
        public void SetInfo(EventData data)
        {
            // The start time is always shown. A finishTime of 0 or less is replaced by a localized
            // suffix instead of a "-end" range, and both dates use a localized format string.
            labTime.text = UIInfo.GetTime(data.startTime).ToString(Translator.Localize("UI_EVENTCENTERDIALOG")) + (data.finishTime <= 0 ? Translator.Localize("UI_EVENTCENTERDIALOG_1") : ("-" + UIInfo.GetTime(data.finishTime).ToString(Translator.Localize("UI_EVENTCENTERDIALOG"))));
            labDesc.text = data.eventDesc;

            GameObject tempObj;
            EventContentItemShow _item;
            EventContentItemShow[] sources = goItemGrid.GetComponentsInChildren<EventContentItemShow>();

            tempIndex = 0;
            foreach (EventContentItem item in data.contents.Values)
            {
                if (sources != null && tempIndex < sources.Length)
                {
                    _item = sources[tempIndex];
                }
                else
                {
                    tempObj = NGUITools.AddChild(goItemGrid, Resources.Load("EventContentItem") as GameObject);
                    _item = tempObj.GetComponent<EventContentItemShow>();
                }
                _item.UpdateInfo(item);
                tempIndex++;
            }

            // Rows beyond the content count are removed, so an event with fewer contents than the
            // previous one leaves no old rows behind.
            if (sources != null && sources.Length > data.contents.Count)
            {
                for (int i = data.contents.Count; i < sources.Length; i++)
                {
                    sources[i].gameObject.SetActive(false);
                    GameObject.Destroy(sources[i].gameObject);
                }
            }
            grdItem.SortAlphabetically();
            barItem.value = 0;   //移动滚动区域到顶部
        }
    }
}
