/*
 * Builds one FinishedRewardItem row per exchange reward each time the dialog is enabled, and
 * destroys the rows when it is disabled, so rows never pile up across openings.
 */
using UnityEngine;

public class ExchangeRewardDialog : MonoBehaviour {

    public GameObject grid;
    public UIProgressBar barScorll;
    private GameObject gridItem;
    void OnEnable() {
        for (int i = 0; i < CompetitionController.instance.exchangeRewards.Count; i++) {
            gridItem = NGUITools.AddChild(grid, (GameObject)Resources.Load("FinishedRewardItem"));
            // The first character of each reward is read as a hex digit giving the type, which
            // also indexes exchangeRewardsArray; the rest is the shown amount. For example, "3250"
            // gives type 3 and the label "250".
            int rewardtype = int.Parse(CompetitionController.instance.exchangeRewards[i].ToString().Substring(0, 1), System.Globalization.NumberStyles.AllowHexSpecifier);
            string reward = CompetitionController.instance.exchangeRewards[i].ToString();
            reward = reward.Remove(0, 1);
            gridItem.GetComponent<FinishedRewardItem>().rewardIcon.spriteName = CommonUtil.getRewardSpriteName(rewardtype, CompetitionController.instance.exchangeRewardsArray[rewardtype]);
            gridItem.GetComponent<FinishedRewardItem>().reward.text = reward;
        }
        grid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();

        barScorll.value = 0;


    }

    void OnDisable() {
        foreach (Transform child in grid.transform) {
            Destroy(child.gameObject);
        }
    }




}
