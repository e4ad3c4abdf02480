/*
 * On enable, shows the selected competition's name and asks Interface for the player's ranking.
 * The rest runs in the callback: it shows the best time and rank, then adds one row per entry in
 * CompetitionController.instance.compResults and highlights the player's own row. OnDisable
 * destroys the rows, so each enable rebuilds the list. A missing connection or a failed request
 * opens a dialog instead.
 */
using UnityEngine;

public class CompetitionListController : MonoBehaviour
{
    public GameObject grid;

    public UILabel competitionName;
    public UILabel myRank;
    public UILabel bestRecord;

    public UIScrollView scrollView;

    public static int count = 0;
    private int playerRanking;

    void OnEnable()
    {
        if (GameData.selectedComp == null)
        {
            return;
        }
        competitionName.text = GameData.selectedComp.actName;
        if (!Interface.isNetworkConnected())
        {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
            return;
        }

        // Everything below runs when the ranking request completes, not during OnEnable.
        Interface.GetMyRanking(true, GameData.selectedComp, delegate(bool ondone)
        {
            if (ondone)
            {
                playerRanking = GameData.selectedComp.playerRanking;
                // A recordTime of 0 means no record, and shows a localized placeholder instead of
                // a formatted time.
                bestRecord.text = GameData.selectedComp.recordTime == 0f ? XLocalization.Translator.Localize("COMPETITIONLISTCONTROLLER") : CommonUtil.GetFormatTime(GameData.selectedComp.recordTime);
                if (playerRanking > 0)
                {
                    myRank.text = XLocalization.Translator.Localize("COMPETITIONLISTCONTROLLER_1") + playerRanking.ToString() + XLocalization.Translator.Localize("COMPETITIONLISTCONTROLLER_2");
                }
                else
                {
                    myRank.text = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER");
                }
                // Without ranking data, the labels are set but no rows are created.
                if (!CompetitionController.instance.hasPlayersRanking)
                {
                    return;
                }
                // This local count hides the static field of the same name.
                int count = CompetitionController.instance.compResults.Length;
                {
                    GameObject item;
                    CompetitionListItem cli;
                    for (int i = 0; i < count; i++)
                    {
                        item = NGUITools.AddChild(grid, (GameObject)Resources.Load("CompetitionListItem"));
                        cli = item.GetComponent<CompetitionListItem>();
                        cli.pos.text = CompetitionController.instance.compResults[i].ranking.ToString();
                        cli.labName.text = CompetitionController.instance.compResults[i].nickName;
                        cli.motor.text = CommonUtil.GetMotorNameByMotorId(CompetitionController.instance.compResults[i].motorId);
                        cli.time.text = CommonUtil.GetFormatTime(CompetitionController.instance.compResults[i].recordTime);

                        // This assumes compResults is ordered by rank from 1, so rank 3 highlights
                        // index 2. An unranked player (0) maps to -1 and matches no row.
                        if (playerRanking - 1 == i)
                        {
                            cli.background.color = new Color(74.0f / 255, 74.0f / 255, 1f, 160.0f / 255);
                        }
                    }
                }
                // The grid is re-sorted before the scroll position resets, so the view opens on
                // the arranged rows.
                grid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();
                scrollView.ResetPosition();
            }
            else
            {
                DialogRootController.instance.ShowDialog(DialogType.Timeout);
            }
        });
    }

    void OnDisable()
    {
        foreach (Transform item in grid.transform)
        {
            Destroy(item.gameObject);
        }
    }
}
