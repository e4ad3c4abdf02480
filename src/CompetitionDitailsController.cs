/*
 * On enable, fills the competition header from GameData.selectedComp: its name and map icon, plus
 * a blue background with the fence label when actModel is 1, and red with classic otherwise. It
 * then refreshes the motor display and its index dots.
 */
using UnityEngine;

public class CompetitionDitailsController : MonoBehaviour {

    public UILabel labName;

    public UISprite sprMapIcon;
    public UISprite sprTypeBG;
    public UISprite sprTypeText;

    public GameObject leftSelectButton;
    public GameObject rightSelectButton;
    public UIWidget indexPoints;

    void OnEnable()
    {
        if (GameData.selectedComp == null)
        {
            return;
        }

        labName.text = GameData.selectedComp.actName;

        sprMapIcon.spriteName = UI.UIInfo.GetLevelMapSpriteByMapId(GameData.selectedComp.actMap);

        sprTypeBG.spriteName = GameData.selectedComp.actModel == 1 ? "Frame_BG_Comptition_Blue" : "Frame_BG_Comptition_Red";
        sprTypeText.spriteName = GameData.selectedComp.actModel == 1 ? "Label_Fence" : "Label_Classic";
        MotorShowController.instance.updateShowMotors();
        MotorIndexPoints.instance.updateSelectedPoints();
        // The dots shift 15 units left of centre for each motor beyond the first, so 4 motors give
        // -45.
        float left = -15f * (MotorShowController.instance.Motors.Length - 1);
        indexPoints.leftAnchor.Set(0.5f, left);
        indexPoints.UpdateAnchors();
    }
}
