/*
 * Sets the title label from the current menu each time the object is enabled, using localized text
 * keys. For the prop and player-matching menus, the text depends on the selected level's type
 * instead. Menus or level types not listed leave the label as it was, and nothing happens before
 * MenuRootController exists.
 */
using UnityEngine;
using XLocalization;
public class TypeInfoController : MonoBehaviour
{
    public UILabel typeInfo;

    void OnEnable()
    {
        if (MenuRootController.instance == null)
        {
            return;
        }
        switch (MenuRootController.instance.currentType())
        {
            case MenuType.USER_CENTER:
                typeInfo.text = Translator.Localize("TYPEINFOCONTROLLER");
                break;
            case MenuType.WEAPON:
                typeInfo.text = Translator.Localize("GAMEANALYTICS_12");
                break;
            case MenuType.MISSION:
                typeInfo.text = Translator.Localize("GAMEANALYTICS_7");
                break;
            case MenuType.STORE:
                typeInfo.text = Translator.Localize("TYPEINFOCONTROLLER_1");
                break;
            // The level menu shares this key with the classic, knockout and fence cases on the
            // prop screen.
            case MenuType.LEVEL:
                typeInfo.text = Translator.Localize("MISSIONSHOWCONTROLLER_4");
                break;
            case MenuType.LOTTERY:
                typeInfo.text = Translator.Localize("UI_LOTTERYAWARDDATA_2");
                break;
            case MenuType.PROP:
                // Reads GameData.selectedLevel, so a level must be selected before the prop menu
                // is shown.
                switch (GameData.selectedLevel.levelType)
                {
                    case LevelType.Classic:
                    case LevelType.Knockout:
                    case LevelType.Fence:
                        typeInfo.text = Translator.Localize("MISSIONSHOWCONTROLLER_4");
                        break;
                    case LevelType.CompetitionClassic:
                    case LevelType.CompetitionFence:
                        typeInfo.text = Translator.Localize("UI_FUNCTIONTIPDIALOG_1");
                        break;
                    case LevelType.MultiplayerClassic:
                        typeInfo.text = Translator.Localize("UI_UIINFO_14");
                        break;
                    case LevelType.MultiplayerKnockout:
                        typeInfo.text = Translator.Localize("UI_UIINFO_15");
                        break;
                }
                break;
            // The three competition menus share one title, the same one used for competition
            // levels on the prop screen.
            case MenuType.COMPETITIONSUMMARY:
            case MenuType.COMPETITIONDETAILS:
            case MenuType.COMPETITIONLIST:
                typeInfo.text = Translator.Localize("UI_FUNCTIONTIPDIALOG_1");
                break;
            case MenuType.MUILTY_PLAYER:
                typeInfo.text = Translator.Localize("UI_FUNCTIONTIPDIALOG_2");
                break;
            case MenuType.MATCH_PALYER:
                // Only the two multiplayer level types set text here, matching the multiplayer
                // titles used on the prop screen.
                switch (GameData.selectedLevel.levelType)
                {
                    case LevelType.MultiplayerClassic:
                        typeInfo.text = Translator.Localize("UI_UIINFO_14");
                        break;
                    case LevelType.MultiplayerKnockout:
                        typeInfo.text = Translator.Localize("UI_UIINFO_15");
                        break;
                }
                break;
            default:
                break;
        }
    }
}
