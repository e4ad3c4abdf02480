/*
 * On enable, refreshes the missions and shows the tip tag with the number of completed missions,
 * hiding it when none are done. A click opens the mission menu unless the menu guide is showing.
 */
using UnityEngine;

public class MissionButton : MonoBehaviour
{
    public AllMissionsController missionController;
    public GameObject tipTag;
    public UILabel countLabel;
    private int doneCount;
    void OnEnable()
    {
        missionController.UpdateAllMissions();

        if (missionController.DoneCount() > 0)
        {
            if (!tipTag.activeInHierarchy)
            {
                tipTag.SetActive(true);
            }

            // doneCount keeps the last number shown, so the label is rewritten only when that
            // number changes. It starts at 0, which never passes the outer check, so the first
            // positive count always updates the label.
            if (doneCount != missionController.DoneCount())
            {
                doneCount = missionController.DoneCount();
                countLabel.text = doneCount + string.Empty;
            }

        }
        else
        {
            if (tipTag.activeInHierarchy)
            {
                tipTag.SetActive(false);
            }
        }
    }
    void OnClick()
    {
        if( GameData.isShowMenuGuide )
        {
            return;
        }
        MenuRootController.instance.ShowMenu(MenuType.MISSION);
    }
}
