/*
 * Holds one multiplayer participant's data: name, picture, level, motor type, rank, time and
 * finish flag. Each property wraps a private field with a default: an empty name and picture,
 * motor HaoJue, rank -1, time 0 and not finished.
 */
using System;

using UnityEngine;

namespace UI {
    public class MuityplayerInfo {
        public string Nickname {
            get {
                // The getter removes spaces and stores the result back into the field, so "A B"
                // becomes "AB". An empty result is replaced by a localized default, which is also
                // stored.
                nickname = nickname.Replace (" ", string.Empty);
                if (string.IsNullOrEmpty (nickname))
                    nickname = XLocalization.Translator.Localize("UI_MUITYPLAYERINFO");
                return nickname;
            }
            set { nickname = value; }
        }

        private string nickname = string.Empty;

        public string Picture {
            get { return picture; }
            set { picture = value; }
        }

        private string picture = string.Empty;

        public int Level {
            get { return level; }
            set { level = value; }
        }

        private int level;

        public MotorType MotorType {
            get { return motorType; }
            set { motorType = value; }
        }

        private MotorType motorType = MotorType.HaoJue;

        public int Rank {
            get { return rank; }
            set { rank = value; }
        }

        /// <summary>
        /// Starts at -1, so a MuityplayRankItem shows a new entry only if that row's Rank is also
        /// -1.
        /// </summary>
        private int rank = -1;

        public float Time {
            get { return time; }
            set { time = value; }
        }

        private float time = 0;

        public bool IsFinish {
            get { return isFinish; }
            set { isFinish = value; }
        }

        private bool isFinish = false;
    }
}
