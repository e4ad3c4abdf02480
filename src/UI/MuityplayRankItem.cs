/*
 * Draws one row of the multiplayer results. Every frame it finds the GameData.MuityplayerInfos
 * entry whose Rank equals this row's Rank and shows that player's nickname, motor grade icon and
 * name, and formatted time. The highlight background appears only for the entry at array index 0.
 * SetMotorInfoByType maps each motor type to a grade sprite and a localized name.
 */
using UnityEngine;

namespace UI {
    public class MuityplayRankItem : MonoBehaviour {
        public int Rank;
        public UILabel Nickname;
        public UISprite MotorLevel;
        public UILabel MotorName;
        public UILabel RecordTime;
        public GameObject PlayerBG;

        /// <summary>
        /// If no entry matches Rank, the labels keep whatever text they last had.
        /// </summary>
        void Update() {
            for (int count = 0; count < GameData.MuityplayerInfos.Length; count++) {
                if (GameData.MuityplayerInfos [count].Rank == Rank) {
                    // Highlights only when the matching entry is the first element of the array.
                    PlayerBG.SetActive (count == 0);
                    Nickname.text = GameData.MuityplayerInfos [count].Nickname;
                    SetMotorInfoByType (GameData.MuityplayerInfos [count].MotorType);
                    RecordTime.text = CommonUtil.GetFormatTime (GameData.MuityplayerInfos [count].Time);
                    // Stops at the first match, so with duplicate ranks the earlier entry is
                    // shown.
                    break;
                }
            }
        }

        void OnDisable() {
            // Clears the highlight on disable. If no entry matches after re-enabling, the
            // highlight stays off.
            PlayerBG.SetActive (false);
        }

        void SetMotorInfoByType(MotorType type) {
            string iconName;
            string motorName;

            switch (type) {
                // HaoJue and LiFan share the D grade icon.
                case MotorType.HaoJue:
                    iconName = "Icon_Motor_Grade_D";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE");
                    break;
                case MotorType.LiFan:
                    iconName = "Icon_Motor_Grade_D";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_1");
                    break;
                // ChuanQi, LinMu and YAMAHA share the C grade icon.
                case MotorType.ChuanQi:
                    iconName = "Icon_Motor_Grade_C";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_2");
                    break;
                case MotorType.LinMu:
                    iconName = "Icon_Motor_Grade_C";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_3");
                    break;
                case MotorType.YAMAHA:
                    iconName = "Icon_Motor_Grade_C";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_4");
                    break;
                // BenTian and HaLei use grade B.
                case MotorType.BenTian:
                    iconName = "Icon_Motor_Grade_B";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_5");
                    break;
                case MotorType.HaLei:
                    iconName = "Icon_Motor_Grade_B";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_6");
                    break;
                // BaoMa, DaoQi and DuKaBin use grade A.
                case MotorType.BaoMa:
                    iconName = "Icon_Motor_Grade_A";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_7");
                    break;
                case MotorType.DaoQi:
                    iconName = "Icon_Motor_Grade_A";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_8");
                    break;
                // FaLaLi, ChuangZhanJi and ChaoNeng use grade S.
                case MotorType.FaLaLi:
                    iconName = "Icon_Motor_Grade_S";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_9");
                    break;
                case MotorType.ChuangZhanJi:
                    iconName = "Icon_Motor_Grade_S";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_10");
                    break;
                case MotorType.DuKaBin:
                    iconName = "Icon_Motor_Grade_A";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_11");
                    break;
                case MotorType.ChaoNeng:
                    iconName = "Icon_Motor_Grade_S";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_12");
                    break;
                // BianFuZhanChe and Lutesi use grade R.
                case MotorType.BianFuZhanChe:
                    iconName = "Icon_Motor_Grade_R";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_13");
                    break;
                case MotorType.Lutesi:
                    iconName = "Icon_Motor_Grade_R";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE_14");
                    break;
                default:
                    // An unlisted type falls back to HaoJue's icon and name.
                    iconName = "Icon_Motor_Grade_D";
                    motorName = XLocalization.Translator.Localize("UI_MUITYPLAYRANKITEM_UPDATE");
                    break;
            }

            // Every branch sets both strings, so both are always assigned here.
            MotorLevel.spriteName = iconName;
            MotorName.text = motorName;
        }
    }
}
