/*
 * On start, fills the title with RewardDate's current week between two localized strings, and the
 * count with the login count.
 */
using UnityEngine;

public class RewardDialog : MonoBehaviour {

    public UILabel title;
    public UILabel count;
	// Use this for initialization
    void Start() {
        title.text = XLocalization.Translator.Localize("REWARDRECEIVEBUTON") + RewardDate.sharedInstance().getCurrentWeek() + XLocalization.Translator.Localize("REWARDDIALOG");
        count.text =""+ RewardDate.sharedInstance().getLoginCount();
	}
	
}
