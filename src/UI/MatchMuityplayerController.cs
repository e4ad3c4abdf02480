/*
 * Runs a simulated multiplayer matchmaking screen. Each time it is enabled it rolls a random map,
 * direction, lap count and seven AI opponents into the selected level, then asks
 * Interface.GetMultiAi for opponent profiles. On success it builds an eight-entry roster in
 * GameData.MuityplayerInfos with the local player at index 0. It shows some display slots at once
 * and reveals the rest one by one through timed Invoke calls. When the eighth slot is shown it
 * locks the change-room button, marks play as started and, after two more delays, opens the
 * START_LOAD menu. The shared counter alreadyExistPlayer is both the number of filled slots and
 * the next slot to fill, so it is reset before any slot is written.
 */
using UnityEngine;
using XLocalization;
using UI;

namespace UI
{
    public class MatchMuityplayerController : MonoBehaviour
    {

        /// <summary>
        /// Assigned in Awake, so it refers to whichever instance ran Awake most recently.
        /// </summary>
        public static MatchMuityplayerController instance;

        public UILabel labLevelName;
        public UILabel labRoomName;
        public UILabel labLoadTip;
        public UISprite sprLevelMap;

        /// <summary>
        /// Display slots that SetMatchShowInfo fills in order. The completion check in
        /// InvokeAiShowInfo fires at eight filled slots, one per roster entry.
        /// </summary>
        public LoadingUserInfo[] loadingUserInfo;

        public UIButton btnChangeRoom;

        /// <summary>
        /// Opponent profiles that SetPlayerInfo reads as MultiAis[0..6] for roster entries 1..7, so
        /// at least seven entries are needed when the GetMultiAi callback runs.
        /// </summary>
        public MultiAi[] MultiAis;
        /// <summary>
        /// Number of slots filled so far and also the index of the next slot that SetMatchShowInfo
        /// writes; it only grows until OnEnable resets it.
        /// </summary>
        private int alreadyExistPlayer;

        /// <summary>
        /// Captured from GameData.selectedLevel in Awake; SetLevelData rewrites its map, direction,
        /// laps and AI fields on every enable.
        /// </summary>
        LevelData levelData ;
        /// <summary>
        /// Filled by GetRandomAiInfo; SetPlayerInfo reads entry i-1 for the motor of roster entry
        /// i.
        /// </summary>
        LevelAIInfo[] aiInfos;

        string[] nicknameArray;

        void Awake()
        {
            instance = this;
            // Awake runs before the first OnEnable, so levelData is already set when SetLevelData
            // uses it.
            levelData = GameData.selectedLevel;

        }

        void OnEnable()
        {
            // Starts every match as not started and keeps the change-room button locked until
            // three seconds after a successful fetch.
            GameData.isStartToPlay = false;
            btnChangeRoom.isEnabled = false;

            // Reset before any slot is written, otherwise slot indexes would continue from the
            // previous match's count.
            alreadyExistPlayer = 0;
            labLoadTip.text = Translator.Localize("UI_LOADINGUSERINFO");
            // Rolls a new map and AI lineup each time the screen opens; this also fills aiInfos,
            // which SetPlayerInfo needs later inside the callback.
            GameData.selectedLevel = SetLevelData();

            // Placeholder icon chosen by mode while the fetch is pending and replaced by the
            // rolled map on success; knockout has its own icon, every other type uses the classic
            // one.
            switch (GameData.selectedLevel.levelType)
            {
                case LevelType.MultiplayerClassic:
                    sprLevelMap.spriteName = "Icon_Map_Mult_Classic";
                    break;
                case LevelType.MultiplayerKnockout:
                    sprLevelMap.spriteName = "Icon_Map_Mult_Knockout";
                    break;
                default:
                    sprLevelMap.spriteName = "Icon_Map_Mult_Classic";
                    break;
            }

            labLevelName.text = Translator.Localize("UI_LOADINGUSERINFO_1");
            labRoomName.text = string.Empty;
            ClearMatchShowInfo();
            // On failure only the timeout dialog is shown, and every slot stays in its matching
            // state.
            Interface.GetMultiAi(true, delegate(bool isSuccess)
            {
                if (isSuccess == true)
                {
                    sprLevelMap.spriteName = GameData.selectedLevel.levelMap;
                    labLevelName.text = (string)GameData.selectedLevel.levelName;
                    // The integer overload of Random.Range excludes its max, so the room number is
                    // 1 to 999.
                    labRoomName.text = Translator.Localize("UI_LOADINGUSERINFO_2") + Random.Range(1, 1000);

                    // SetPlayerInfo must fill GameData.MuityplayerInfos before StartMatching reads
                    // it.
                    SetPlayerInfo();

                    StartMatching();

                    // The button unlocks after three seconds unless the match has already
                    // completed by then.
                    Invoke("SetChangeRoomEnable", 3f);
                }
                else
                {
                    DialogRootController.instance.ShowDialog(DialogType.Timeout);
                }
            });

        }

        /// <summary>
        /// Keeps the button locked if InvokeAiShowInfo has already filled the last slot and set
        /// isStartToPlay.
        /// </summary>
        void SetChangeRoomEnable()
        {
            if (GameData.isStartToPlay == false)
            {
                btnChangeRoom.isEnabled = true;
            }
        }

        /// <summary>
        /// Builds the eight-entry roster. Index 0 is the local player, taken from UserAllInfo and
        /// the currently selected motor. Indexes 1..7 pair MultiAis[i-1] with aiInfos[i-1]. Levels
        /// come from experience through UIInfo.GetUserLevelByExe.
        /// </summary>
        private void SetPlayerInfo()
        {
            GameData.MuityplayerInfos = new MuityplayerInfo[8];
            for (int i = 0; i < GameData.MuityplayerInfos.Length; i++)
            {
                GameData.MuityplayerInfos[i] = new MuityplayerInfo();
                if (i == 0)//当前玩家
                {
                    GameData.MuityplayerInfos[i].Nickname = UserAllInfo.allInfo.nickname;
                    GameData.MuityplayerInfos[i].Level = UIInfo.GetUserLevelByExe(UserAllInfo.allInfo.exe);
                    GameData.MuityplayerInfos[i].Picture = UIInfo.GetHeadIconName(UserAllInfo.allInfo.iconID);
                    GameData.MuityplayerInfos[i].MotorType = MotorShowController.instance.SelectedMotor().motorType;
                }
                else
                {
                    GameData.MuityplayerInfos[i].Nickname = MultiAis[i - 1].nickname;
                    GameData.MuityplayerInfos[i].Level = UIInfo.GetUserLevelByExe(MultiAis[i - 1].exp);
                    GameData.MuityplayerInfos[i].Picture = UIInfo.GetHeadIconName(MultiAis[i - 1].icon);
                    GameData.MuityplayerInfos[i].MotorType = aiInfos[i - 1].motorType;
                }

            }
        }

        /// <summary>
        /// Cancels pending reveal and start steps so a closed screen does not later fill slots or
        /// open the loading menu.
        /// </summary>
        void OnDisable()
        {
            if (IsInvoking("InvokeAiShowInfo"))
            {
                CancelInvoke("InvokeAiShowInfo");
            }

            if (IsInvoking("ReadyToStart"))
            {
                CancelInvoke("ReadyToStart");
            }

            if (IsInvoking("StartMuityplay"))
            {
                CancelInvoke("StartMuityplay");
            }
        }

        /// <summary>
        /// Shows a random number of opponents at once, then the local player, and schedules the
        /// remaining slots to appear over time.
        /// </summary>
        void StartMatching()
        {
            foreach (LoadingUserInfo loadInfo in loadingUserInfo)
            {
                loadInfo.Matching.SetActive(true);
                loadInfo.Ready.SetActive(false);
            }

            // Integer range 0..Length-1. With 8 slots and count 4, slots 0..2 show roster entries
            // 1..3, slot 3 shows the local player, and alreadyExistPlayer becomes 4. A count of 0
            // or 1 puts the local player in slot 0.
            int count = Random.Range(0, loadingUserInfo.Length);
            for (int i = 1; i < count; i++)
            {
                SetMatchShowInfo(i);
            }

            // The local player takes the slot right after the instantly shown opponents.
            SetMatchShowInfo(0);

            float totalInvokeTime = 0;
            // Removes reveal calls left from an earlier run so they do not double the schedule.
            if (IsInvoking("InvokeAiShowInfo"))
            {
                CancelInvoke("InvokeAiShowInfo");
            }

            // One call per empty slot at cumulative delays of 1 to 3 seconds each. For example,
            // with 4 slots left the last reveal lands between 4 and 12 seconds.
            for (int i = alreadyExistPlayer; i < loadingUserInfo.Length; i++)
            {
                totalInvokeTime += Random.Range(1f, 3f);
                Invoke("InvokeAiShowInfo", totalInvokeTime);
            }
        }


        /// <summary>
        /// Shows the roster entry whose index equals the current slot index. The instant step has
        /// already shown entries 1..count-1 and 0 in slots 0..count-1, so this is always the first
        /// entry not yet shown.
        /// </summary>
        void InvokeAiShowInfo()
        {
            SetMatchShowInfo(alreadyExistPlayer);

            // Eight filled slots means every roster entry is visible, so the room is locked and
            // the start sequence begins.
            if (alreadyExistPlayer >= 8)
            {
                btnChangeRoom.isEnabled = false;
                GameData.isStartToPlay = true;
                Invoke("ReadyToStart", 1f);
            }
        }

        /// <summary>
        /// Copies roster entry num into slot alreadyExistPlayer, switches that slot from matching
        /// to ready, and advances the counter. The caller must keep the counter below the slot
        /// count.
        /// </summary>
        void SetMatchShowInfo(int num)
        {
            loadingUserInfo[alreadyExistPlayer].Picture.spriteName = GameData.MuityplayerInfos[num].Picture;
            loadingUserInfo[alreadyExistPlayer].Nickname.text = GameData.MuityplayerInfos[num].Nickname;
            loadingUserInfo[alreadyExistPlayer].Level.text = "Lv." + GameData.MuityplayerInfos[num].Level;

            loadingUserInfo[alreadyExistPlayer].Matching.SetActive(false);
            loadingUserInfo[alreadyExistPlayer].Ready.SetActive(true);

            // The local player's slot (num 0) gets a distinct background colour from the
            // opponents.
            loadingUserInfo[alreadyExistPlayer].sprBG.color = (num == 0) ? new Color32(0x40, 0x50, 0xc9, 255) : new Color32(0x1f, 0x41, 0x65, 255);
            alreadyExistPlayer++;
        }

        /// <summary>
        /// Returns every slot to the matching state but leaves the counter untouched; OnEnable
        /// resets that separately.
        /// </summary>
        void ClearMatchShowInfo()
        {
            for (int i = 0; i < loadingUserInfo.Length; i++)
            {
                loadingUserInfo[i].Matching.SetActive(true);
                loadingUserInfo[i].Ready.SetActive(false);
            }
        }




        /// <summary>
        /// Runs one second after the last slot is filled and shows the starting tip. The menu
        /// switch follows two seconds later.
        /// </summary>
        void ReadyToStart()
        {
            labLoadTip.text = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE");
            Invoke("StartMuityplay", 2f);

        }

        void StartMuityplay()
        {
            MenuRootController.instance.ShowMenu(MenuType.START_LOAD);
        }

        /// <summary>
        /// Creates seven AI entries, one per opponent roster slot, and stores them in the aiInfos
        /// field for SetPlayerInfo. The player's motor grade sets the AI level range and motor tier
        /// window; for grade 0 that is aiLevel 3..5 and tiers 0..2. An unknown grade gives levels
        /// 5..14 and the grade-3 window. The weapon is drawn uniformly from four types.
        /// </summary>
        LevelAIInfo[] GetRandomAiInfo()
        {
            aiInfos = new LevelAIInfo[7];
            for (int i = 0; i < aiInfos.Length; i++)
            {
                aiInfos[i] = new LevelAIInfo();
                switch (MotorShowController.instance.SelectedMotor().motorGrade)
                {
                    case 0:
                        aiInfos[i].aiLevel = Random.Range(3, 6);
                        aiInfos[i].motorType = getRandomMotorByGrade(0);
                        break;
                    case 1:
                        aiInfos[i].aiLevel = Random.Range(4, 7);
                        aiInfos[i].motorType = getRandomMotorByGrade(1);
                        break;
                    case 2:
                        aiInfos[i].aiLevel = Random.Range(5, 8);
                        aiInfos[i].motorType = getRandomMotorByGrade(2);
                        break;
                    case 3:
                        aiInfos[i].aiLevel = Random.Range(6, 10);
                        aiInfos[i].motorType = getRandomMotorByGrade(3);
                        break;
                    case 4:
                        aiInfos[i].aiLevel = Random.Range(7, 13);
                        aiInfos[i].motorType = getRandomMotorByGrade(4);
                        break;
                    case 5:
                        aiInfos[i].aiLevel = Random.Range(8, 15);
                        aiInfos[i].motorType = getRandomMotorByGrade(5);
                        break;
                    default:
                        aiInfos[i].aiLevel = Random.Range(5, 15);
                        aiInfos[i].motorType = getRandomMotorByGrade(3);
                        break;
                }


                switch (Random.Range(0, 4))
                {
                    case 0:
                        aiInfos[i].weaponType = WeaponType.Boots;
                        break;
                    case 1:
                        aiInfos[i].weaponType = WeaponType.Bat;
                        break;
                    case 2:
                        aiInfos[i].weaponType = WeaponType.Chain;
                        break;
                    case 3:
                        aiInfos[i].weaponType = WeaponType.Cactus;
                        break;
                }
            }

            return aiInfos;
        }

        /// <summary>
        /// Maps the player's grade to a window of three adjacent tiers and draws one of them. For
        /// example, grade 2 draws tier 1, 2 or 3. Grades 0 and 1 share tiers 0..2, grades 3 and 4
        /// share tiers 2..4, and an unknown grade draws from all tiers 0..5.
        /// </summary>
        MotorType getRandomMotorByGrade(int grade)
        {
            MotorType mType;
            switch (grade)
            {
                case 0:
                    mType = getOneMotorInGrade(Random.Range(0, 3));
                    break;
                case 1:
                    mType = getOneMotorInGrade(Random.Range(0, 3));
                    break;
                case 2:
                    mType = getOneMotorInGrade(Random.Range(1, 4));
                    break;
                case 3:
                    mType = getOneMotorInGrade(Random.Range(2, 5));
                    break;
                case 4:
                    mType = getOneMotorInGrade(Random.Range(2, 5));
                    break;
                case 5:
                    mType = getOneMotorInGrade(Random.Range(3, 6));
                    break;
                default:
                    mType = getOneMotorInGrade(Random.Range(0, 6));
                    break;
            }

            return mType;
        }

        /// <summary>
        /// Picks a motor uniformly within one tier. Tier 5 has a single motor, and a tier outside
        /// 0..5 yields BenTian.
        /// </summary>
        MotorType getOneMotorInGrade(int grade)
        {
            MotorType mType;
            switch (grade)
            {
                case 0:
                    switch (Random.Range(0, 2))
                    {
                        case 0:
                            mType = MotorType.HaoJue;
                            break;
                        case 1:
                            mType = MotorType.LiFan;
                            break;
                        default:
                            mType = MotorType.HaoJue;
                            break;
                    }
                    break;
                case 1:
                    switch (Random.Range(0, 3))
                    {
                        case 0:
                            mType = MotorType.ChuanQi;
                            break;
                        case 1:
                            mType = MotorType.LinMu;
                            break;
                        case 2:
                            mType = MotorType.YAMAHA;
                            break;
                        default:
                            mType = MotorType.YAMAHA;
                            break;
                    }
                    break;
                case 2:
                    switch (Random.Range(0, 2))
                    {
                        case 0:
                            mType = MotorType.BenTian;
                            break;
                        case 1:
                            mType = MotorType.HaLei;
                            break;
                        default:
                            mType = MotorType.HaLei;
                            break;
                    }
                    break;
                case 3:
                    switch (Random.Range(0, 3))
                    {
                        case 0:
                            mType = MotorType.BaoMa;
                            break;
                        case 1:
                            mType = MotorType.DaoQi;
                            break;
                        case 2:
                            mType = MotorType.DuKaBin;
                            break;
                        default:
                            mType = MotorType.DaoQi;
                            break;
                    }
                    break;
                case 4:
                    switch (Random.Range(0, 3))
                    {
                        case 0:
                            mType = MotorType.FaLaLi;
                            break;
                        case 1:
                            mType = MotorType.ChuangZhanJi;
                            break;
                        case 2:
                            mType = MotorType.ChaoNeng;
                            break;
                        default:
                            mType = MotorType.ChuangZhanJi;
                            break;
                    }
                    break;
                case 5:
                    mType = MotorType.BianFuZhanChe;
                    break;
                default:
                    mType = MotorType.BenTian;
                    break;
            }

            return mType;


        }

        /// <summary>
        /// Picks one of 18 maps uniformly, three per scene across six scenes. The three maps of a
        /// scene share one levelScene and differ in icon and localized name.
        /// </summary>
        void GetRandomLevelMap()
        {
            switch (Random.Range(0, 18))
            {
                case 0:
                    levelData.levelMap = "Icon_Map_Bridge_1";
                    levelData.levelScene = "Level_Bridge";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_1");
                    break;
                case 1:
                    levelData.levelMap = "Icon_Map_Bridge_2";
                    levelData.levelScene = "Level_Bridge";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_2");
                    break;
                case 2:
                    levelData.levelMap = "Icon_Map_Bridge_3";
                    levelData.levelScene = "Level_Bridge";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_3");
                    break;
                case 3:
                    levelData.levelMap = "Icon_Map_City_1";
                    levelData.levelScene = "Level_City";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_4");
                    break;
                case 4:
                    levelData.levelMap = "Icon_Map_City_2";
                    levelData.levelScene = "Level_City";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_5");
                    break;
                case 5:
                    levelData.levelMap = "Icon_Map_City_3";
                    levelData.levelScene = "Level_City";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_6");
                    break;
                case 6:
                    levelData.levelMap = "Icon_Map_Snow_1";
                    levelData.levelScene = "Level_Snow";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_7");
                    break;
                case 7:
                    levelData.levelMap = "Icon_Map_Snow_2";
                    levelData.levelScene = "Level_Snow";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_8");
                    break;
                case 8:
                    levelData.levelMap = "Icon_Map_Snow_3";
                    levelData.levelScene = "Level_Snow";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_9");
                    break;
                case 9:
                    levelData.levelMap = "Icon_Map_Dust_1";
                    levelData.levelScene = "Level_Dust";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_10");
                    break;
                case 10:
                    levelData.levelMap = "Icon_Map_Dust_2";
                    levelData.levelScene = "Level_Dust";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_11");
                    break;
                case 11:
                    levelData.levelMap = "Icon_Map_Dust_3";
                    levelData.levelScene = "Level_Dust";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_12");
                    break;
                case 12:
                    levelData.levelMap = "Icon_Map_Mountain_1";
                    levelData.levelScene = "Level_Mountain";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_13");
                    break;
                case 13:
                    levelData.levelMap = "Icon_Map_Mountain_2";
                    levelData.levelScene = "Level_Mountain";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_14");
                    break;
                case 14:
                    levelData.levelMap = "Icon_Map_Mountain_3";
                    levelData.levelScene = "Level_Mountain";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_15");
                    break;
                case 15:
                    levelData.levelMap = "Icon_Map_Space_1";
                    levelData.levelScene = "Level_Space";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_16");
                    break;
                case 16:
                    levelData.levelMap = "Icon_Map_Space_2";
                    levelData.levelScene = "Level_Space";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_17");
                    break;
                case 17:
                    levelData.levelMap = "Icon_Map_Space_3";
                    levelData.levelScene = "Level_Space";
                    levelData.levelName = Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_18");
                    break;
            }

            // Half of the rolls run the track reversed: a localized suffix is added to the name
            // and the spawn index becomes 1. The name is reassigned in the switch first, so the
            // suffix does not pile up across repeated enables.
            if (Random.Range(0, 2) == 0)
            {
                levelData.levelName = (string)levelData.levelName + Translator.Localize("UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_19");
                levelData.spawnIndex = 1;
                levelData.isReverse = true;
            }
            else
            {
                levelData.spawnIndex = 0;
                levelData.isReverse = false;
            }

        }

        /// <summary>
        /// Randomizes the map, sets laps, and rolls the AI lineup on the shared levelData. Classic
        /// mode runs one lap, and any other type gets 100. OnEnable stores the returned value back
        /// into GameData.selectedLevel.
        /// </summary>
        public LevelData SetLevelData()
        {
            GetRandomLevelMap();

            if (levelData.levelType == LevelType.MultiplayerClassic)
            {
                levelData.lapCount = 1;
            }
            else
            {
                levelData.lapCount = 100;
            }
            levelData.aiInfos = GetRandomAiInfo();

            return levelData;
        }

    }
}
