/*
 * On enable, builds the reward overview for the selected competition. Completion awards (ranking
 * 0) go straight into finishGrid as text items. Each rank award gets a ChildContent block titled
 * "Top N" with its own child grid. OnDisable destroys the items in both grids, so every enable
 * rebuilds them from GameData.selectedComp.
 */
using UnityEngine;
using System.Collections;

public class CompetitionRewardScrollViewController : MonoBehaviour
{
    public GameObject finishGrid;
    public GameObject fatherGrid;

    private GameObject gridItem;

    private ArrayList[] awardList;

    void OnEnable()
    {
        if (GameData.selectedComp == null)
        {
            return;
        }
        // awardList is indexed in parallel with selectedComp.award: one list of reward texts per
        // award.
        awardList = new ArrayList[GameData.selectedComp.award.Length];
        for (int i = 0; i < awardList.Length; i++)
        {
            // Each list gets exactly one reward text here, so the inner loops below run once per
            // award.
            awardList[i] = new ArrayList { CommonUtil.getRewardByType(GameData.selectedComp.award[i].awardtype, GameData.selectedComp.award[i].awardcount) };
        }
        for (int i = 0; i < awardList.Length; i++)
        {
            // An award with ranking 0 has no tier, so it goes into the flat finish list rather
            // than a Top block.
            if (GameData.selectedComp.award[i].ranking == 0)
            {
                for (int j = 0; j < awardList[i].Count; j++)
                {
                    gridItem = NGUITools.AddChild(finishGrid, (GameObject)Resources.Load("CompetitionFinishGiftItem"));
                    gridItem.GetComponent<UILabel>().text = awardList[i][j].ToString();
                }
                // finishGrid is re-sorted after each completion award, not only once at the end.
                finishGrid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();
            }
            else
            {
                gridItem = NGUITools.AddChild(fatherGrid, (GameObject)Resources.Load("ChildContent"));
                // The heading is built from the tier number, e.g. ranking 5 gives "Top 5".
                gridItem.GetComponent<ChildContent>().top.text = "Top " + GameData.selectedComp.award[i].ranking;
                {
                    GameObject item;
                    for (int j = 0; j < awardList[i].Count; j++)
                    {
                        item = NGUITools.AddChild(gridItem.GetComponent<ChildContent>().childGrid, (GameObject)Resources.Load("TopRewardItem"));
                        item.GetComponent<UILabel>().text = awardList[i][j].ToString();
                    }
                }
                gridItem.GetComponent<ChildContent>().childGrid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();
            }
        }
        // The outer grid is sorted last, once every Top block has its children.
        fatherGrid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();
    }

    void OnDisable()
    {
        foreach (Transform item in finishGrid.transform)
        {
            Destroy(item.gameObject);
        }
        foreach (Transform item in fatherGrid.transform)
        {
            Destroy(item.gameObject);
        }
    }

}
