/*
 * Holds the reward tables for the two multiplayer modes, starts either mode by retyping the
 * board's shared levelData and opening the garage, and produces the online-player figure shown on
 * the board. That figure is CurrentPlayerCount scaled by an hourly fraction, interpolated within
 * the hour and given a random upward spread.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace UI {
    public class MuiltyplayerController : MonoBehaviour {
        public static MuiltyplayerController instance;

        public int CurrentPlayerCount;

        public MultiRewardInfo[] RewardInfo;

        private void Awake() {
            // Replaces any serialized array with two empty entries: index 0 for classic and index
            // 1 for knockout, matching how GetRewardList reads them.
            RewardInfo = new MultiRewardInfo[2];
            for (int count = 0; count < RewardInfo.Length; count++)
                RewardInfo [count] = new MultiRewardInfo ();

            instance = this;
        }

        /// <summary>
        /// 得到奖励物品
        /// </summary>
        /// <returns>The reward list.</returns>
        /// <param name="type">Type.</param>
        /// <param name="rank">Rank.</param>
        public List<MultiRewardData> GetRewardList(LevelType type, int rank) {
            // rank is 1-based, so rank 1 reads rewards[0]. Other level types return null. A rank
            // of 0, or one past the number of rewards, throws.
            switch (type) {
                case LevelType.MultiplayerClassic:
                    return RewardInfo [0].rewards [rank - 1].rwdList;

                case LevelType.MultiplayerKnockout:
                    return RewardInfo [1].rewards [rank - 1].rwdList;

                default:
                    return null;
            }
        }

        public void StartClassicGame() {
            // Needs MuiltyplayerBoard.instance to be set. The board's levelData object itself
            // becomes the selected level.
            MuiltyplayerBoard.instance.levelData.levelType = LevelType.MultiplayerClassic;
            GameData.selectedLevel = MuiltyplayerBoard.instance.levelData;

            MenuRootController.instance.ShowMenu(MenuType.GARAGE);
        }

        public void StartKnockoutGame() {
            MuiltyplayerBoard.instance.levelData.levelType = LevelType.MultiplayerKnockout;
            GameData.selectedLevel = MuiltyplayerBoard.instance.levelData;

            MenuRootController.instance.ShowMenu(MenuType.GARAGE);
        }

        /// <summary>
        /// 25 entries per table, so an hour h can read both index h and index h+1; at hour 23 the
        /// last entry is read.
        /// </summary>
        private float[] workingDays = { 0.15f, 0.12f, 0.08f, 0.05f, 0.02f, 0.035f, 0.05f, 0.09f, 0.15f, 0.20f, 0.28f, 0.34f, 0.36f, 0.35f, 0.28f, 0.22f, 0.18f, 0.20f, 0.23f, 0.28f, 0.35f, 0.29f, 0.25f, 0.20f, 0.15f };
        private float[] weekend = { 0.17f, 0.15f, 0.10f, 0.05f, 0.03f, 0.035f, 0.06f, 0.09f, 0.16f, 0.24f, 0.28f, 0.35f, 0.38f, 0.36f, 0.32f, 0.28f, 0.26f, 0.24f, 0.26f, 0.30f, 0.35f, 0.29f, 0.25f, 0.20f, 0.15f };

        public int GetCurrentPlayerCount() {
            int onlineCount;
            // Weekday example: at 10:30 the fraction is 0.28 + 0.5 × (0.34 − 0.28) = 0.31, so a
            // CurrentPlayerCount of 1000 gives 310.
            if (DateTime.Now.DayOfWeek != DayOfWeek.Saturday && DateTime.Now.DayOfWeek != DayOfWeek.Sunday)
                onlineCount = (int)(CurrentPlayerCount * (DateTime.Now.Minute / 60f * (workingDays [DateTime.Now.Hour + 1] - workingDays [DateTime.Now.Hour]) + workingDays [DateTime.Now.Hour]));
            else
                onlineCount = (int)(CurrentPlayerCount * (DateTime.Now.Minute / 60f * (weekend [DateTime.Now.Hour + 1] - weekend [DateTime.Now.Hour]) + weekend [DateTime.Now.Hour]));
            // The float overload returns a value from onlineCount to 1.2 × onlineCount, and the
            // cast truncates it. For 310 the result falls between 310 and 372.
            return (int)UnityEngine.Random.Range(onlineCount, 1.2f * onlineCount);
        }
    }
}
