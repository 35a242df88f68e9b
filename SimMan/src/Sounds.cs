/*
 * Holds fixed tables of heart, lung, bowel and vocal sound names, and converts between a stored
 * sound ID and the position a user picks from a mode-specific list. Each index array lists, in
 * display order, which entries of a name array a mode offers. The list properties turn an index
 * array into names, and the paired get*ChoiceId/get*SoundId methods convert using the same array,
 * so a list position and its choice ID stay aligned. Every conversion reads the current mode from
 * RuntimeModeController on each call, so results depend on that mode when called.
 */
using System;

namespace SimMan
{
    /// <summary>
    /// Static lookup holder; the private constructor keeps it from being instantiated.
    /// </summary>
    public class Sounds
    {
        /* Indexes into the sound name arrays below. These define the set of
           sounds that are offered for each runtime mode. */
        private static readonly int[] _neonateVocalSoundsIndexes = new int[] { 1, 2, 3, 4, 5, 6, 7 };
        /// <summary>
        /// Each value in these arrays is a sound ID, meaning a position in the matching name array;
        /// the order here is the display order, and choice ID n (1-based for heart, lung and bowel)
        /// maps to element n-1.
        /// </summary>
        private static readonly int[] _alsVocalSoundsIndexes = new int[] { 1, 2, 3, 4, 5, 6, 7 };
        private static readonly int[] _infantVocalSoundsIndexes = new int[] { 1, 2, 3, 4, 5 };
        private static readonly int[] _infantHeartSoundIndexes = new int[] { 1, 2, 3, 6, 9, 12, 10, 11 };
        private static readonly int[] _alsHeartSoundIndexes = new int[] { 1, 2, 3, 5, 6, 7, 4, 8 };
        /// <summary>
        /// A trailing 0 puts "NoSoundText" (lung or bowel ID 0) last in the list, so in infant mode
        /// sound 0 maps to choice 8, while choice 0 still maps back to sound 0.
        /// </summary>
        private static readonly int[] _infantLungSoundsIndexes = new int[] { 1, 2, 3, 5, 6, 7, 8, 0 };
        private static readonly int[] _alsLungSoundsIndexes = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 0 };
        private static readonly int[] _alsBowelSoundsIndexes = new int[] { 1, 2, 3, 4, 0 };
        private static readonly int[] _femaleBowelSoundsIndexes = new int[] { 1, 2, 3, 4, 5, 6, 7, 0 };
        /// <summary>
        /// Unlike the lung and bowel lists, no heart list contains 0, so heart sound ID 0 never
        /// matches a choice.
        /// </summary>
        private static readonly int[] _simJuniorHeartSoundIndexes = new int[] { 1, 2, 3, 6, 9, 10, 12 };
        private static readonly int[] _simJuniorLungSoundIndexes = new int[] { 1, 2, 3, 5, 6, 7, 8, 0 };

        /// <summary>
        /// Element 0 is empty and is never referenced by any heart index array.
        /// </summary>
        private static readonly string[] _heartSounds =
        {
            "",
            "NormalText",
            "AorticStenosis",
            "AustinFlintMurmur",
            "FrictionRub",
            "MitralValveProlapse",
            "SystolicMurmur",
            "DiastolicMurmur",
            "OS70Text",
            "StillsMurmur",
            "AtrialSeptalDefect",
            "PulmonaryStenosis",
            "VentricularSeptalDefect"
        };

        private static readonly string[] _lungSounds =
        {
            "NoSoundText",
            "NormalText",
            "CoarseCrackles",
            "FineCrackles",
            "PleuralRub",
            "Pneumonia",
            "Rhonchi",
            "Stridor",
            "Wheezes"
        };

        private static readonly string[] _bowelSounds =
        {
            "NoSoundText",
            "NormalText",
            "Hyperactive",
            "Borborygmus",
            "Hypoactive",
            "FetalNormal140BPM",
            "FetalTachy200BPM",
            "FetalBrady100BPM"
        };

        // Vocal sound IDs are offset per runtime mode.
        private static readonly int maleOffset = 0;
        /// <summary>
        /// The offsets are added to a vocal index to form a vocal sound ID, giving each mode group
        /// its own block of 7 IDs (0, 7, 14, 21).
        /// </summary>
        private static readonly int femaleOffset = 7;
        private static readonly int childOffset = 14;
        private static readonly int infantOffset = 21;

        private static readonly string[] _alsVocalSounds =
        {
            "",
            "Cough",
            "Moan",
            "Scream",
            "SOBBreathing",
            "Vomit",
            "yesText",
            "noText"
        };

        private static readonly string[] _infantVocalSounds =
        {
            "",
            "Cough",
            "Cry",
            "Scream",
            "Hiccups",
            "Content"
        };

        // Flag for whether or not these sounds repeat automatically without the user having
        // to perform an explicit loop.
        private static readonly int[] _alsVocalSoundsContinuousFlags = { 0, 0, 0, 0, 1, 0, 0, 0 };
        /// <summary>
        /// Indexed by vocal index, which is the sound ID minus the mode offset, so each flag lines
        /// up with the same position in _alsVocalSounds or _infantVocalSounds; 1 marks a sound that
        /// repeats on its own.
        /// </summary>
        private static readonly int[] _infantVocalSoundsContinuousFlags = { 0, 0, 1, 0, 1, 1 };

        private Sounds()
        {
        }

        /// <summary>
        /// Builds a new array on each get, so callers may change the result without touching the
        /// static tables; position i+1 is the choice ID for getHeartSoundIdFromChoiceId in modes
        /// that use the infant list.
        /// </summary>
        public static string[] HeartSounds
        {
            get
            {
                // The infant order places VentricularSeptalDefect (12) sixth, before
                // AtrialSeptalDefect (10) and PulmonaryStenosis (11).
                string[] sounds = new string[_infantHeartSoundIndexes.Length];

                for (int i = 0; i < _infantHeartSoundIndexes.Length; i++)
                    sounds[i] = _heartSounds[_infantHeartSoundIndexes[i]];

                return sounds;
            }
        }

        public static string[] HeartSoundsAls
        {
            get
            {
                string[] sounds = new string[_alsHeartSoundIndexes.Length];

                for (int i = 0; i < _alsHeartSoundIndexes.Length; i++)
                    sounds[i] = _heartSounds[_alsHeartSoundIndexes[i]];

                return sounds;
            }
        }

        /// <summary>
        /// SimJunior lists 7 heart sounds and leaves out PulmonaryStenosis (11).
        /// </summary>
        public static string[] HeartSoundsSimJunior
        {
            get
            {
                string[] sounds = new string[_simJuniorHeartSoundIndexes.Length];

                for (int i = 0; i < _simJuniorHeartSoundIndexes.Length; i++)
                    sounds[i] = _heartSounds[_simJuniorHeartSoundIndexes[i]];

                return sounds;
            }
        }

        public static string[] LungSounds
        {
            get
            {
                // The infant lung list leaves out PleuralRub (4), so that sound has no choice ID
                // in the modes that use this list.
                string[] sounds = new string[_infantLungSoundsIndexes.Length];

                for (int i = 0; i < _infantLungSoundsIndexes.Length; i++)
                    sounds[i] = _lungSounds[_infantLungSoundsIndexes[i]];
            
                return sounds;
            }
        }

        public static string[] LungSoundsAls
        {
            get
            {
                string[] sounds = new string[_alsLungSoundsIndexes.Length];

                for (int i = 0; i < _alsLungSoundsIndexes.Length; i++)
                    sounds[i] = _lungSounds[_alsLungSoundsIndexes[i]];
            
                return sounds;
            }
        }

        public static string[] LungSoundsSimJunior
        {
            get
            {
                string[] sounds = new string[_simJuniorLungSoundIndexes.Length];

                for (int i = 0; i < _simJuniorLungSoundIndexes.Length; i++)
                    sounds[i] = _lungSounds[_simJuniorLungSoundIndexes[i]];

                return sounds;
            }
        }

        public static string[] BowelSounds
        {
            get
            {
                // The ALS bowel list covers only IDs 1–4 plus 0; the fetal entries 5–7 appear only
                // in the female list.
                string[] sounds = new string[_alsBowelSoundsIndexes.Length];

                for (int i = 0; i < _alsBowelSoundsIndexes.Length; i++)
                    sounds[i] = _bowelSounds[_alsBowelSoundsIndexes[i]];

                return sounds;
            }
        }

        public static string[] BowelSoundsFemale
        {
            get
            {
                string[] sounds = new string[_femaleBowelSoundsIndexes.Length];

                for (int i = 0; i < _femaleBowelSoundsIndexes.Length; i++)
                    sounds[i] = _bowelSounds[_femaleBowelSoundsIndexes[i]];

                return sounds;
            }
        }

        public static string[] VocalSounds
        {
            get
            {
                // Names come from _alsVocalSounds, picked through the neonate index array.
                string[] sounds = new string[_neonateVocalSoundsIndexes.Length];

                for (int i = 0; i < _neonateVocalSoundsIndexes.Length; i++)
                    sounds[i] = _alsVocalSounds[_neonateVocalSoundsIndexes[i]];
            
                return sounds;
            }
        }

        public static string[] VocalSoundsBaby
        {
            get
            {
                string[] sounds = new string[_infantVocalSoundsIndexes.Length];

                for (int i = 0; i < _infantVocalSoundsIndexes.Length; i++)
                    sounds[i] = _infantVocalSounds[_infantVocalSoundsIndexes[i]];
            
                return sounds;
            }
        }

        public static string[] VocalSoundsAls
        {
            get 
            {
                string[] sounds = new string[_alsVocalSoundsIndexes.Length];

                for (int i = 0; i < _alsVocalSoundsIndexes.Length; i++)
                    sounds[i] = _alsVocalSounds[_alsVocalSoundsIndexes[i]];

                return sounds;
            }
        }

        /// <summary>
        /// Reports whether a vocal sound repeats on its own. It subtracts the mode offset to get
        /// the flag index; for example, in INFANT mode ID 23 gives 23-21 = 2, which is Cry, flag 1.
        /// IDs that fall outside the flag array throw IndexOutOfRangeException because nothing here
        /// catches it.
        /// </summary>
        public static int Continuous(int id)
        {
            RuntimeMode mode = RuntimeModeController.Instance.CurrentMode;

            // Only INFANT uses the infant flags; every other mode, CHILD included, reads the ALS
            // flags with its own offset.
            if (mode == RuntimeMode.INFANT)
                return _infantVocalSoundsContinuousFlags[id - getVocalOffset()];

            return _alsVocalSoundsContinuousFlags[id - getVocalOffset()];
        }

        /// <summary>
        /// Linear search over the mode's heart list, returning the 1-based position of soundId or 0
        /// when absent. For example, in INFANT mode ID 12 is found at i = 5, so the method returns
        /// 6.
        /// </summary>
        public static int getHeartChoiceIdFromSoundId(int soundId)
        {
            int[] sounds;
            
            // INFANT, CHILD and SIMNEWB share the infant heart list; this split must match
            // getHeartSoundIdFromChoiceId so the two convert back and forth.
            if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.INFANT ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.CHILD ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
            {
                sounds = _infantHeartSoundIndexes;
            }
            else if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMJUNIOR)
            {
                sounds = _simJuniorHeartSoundIndexes;
            }
            else
            {
                sounds = _alsHeartSoundIndexes;
            }

            for (int i = 0; i < sounds.Length; i++)
            {
                if (sounds[i] == soundId)
                {
                    return i + 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Inverse of getHeartChoiceIdFromSoundId: choice 0 means none, and choice n reads element
        /// n-1 of the mode's list. A choice past the list length throws IndexOutOfRangeException.
        /// </summary>
        public static int getHeartSoundIdFromChoiceId(int choiceId)
        {
            if (choiceId == 0) return 0;

            if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.INFANT ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.CHILD ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
            {
                return _infantHeartSoundIndexes[choiceId - 1];
            }
            else if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMJUNIOR)
            {
                return _simJuniorHeartSoundIndexes[choiceId - 1];
            }
            else
            {
                return _alsHeartSoundIndexes[choiceId - 1];
            }
        }

        /// <summary>
        /// Same 1-based search as the heart version, over the lung lists; sound ID 0 can match here
        /// because the lung lists end in 0.
        /// </summary>
        public static int getLungChoiceIdFromSoundId(int soundId)
        {
            int[] sounds;

            if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.INFANT ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.CHILD ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
            {
                sounds = _infantLungSoundsIndexes;
            }
            else if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMJUNIOR)
            {
                sounds = _simJuniorLungSoundIndexes;
            }
            else
            {
                sounds = _alsLungSoundsIndexes;
            }

            for (int i = 0; i < sounds.Length; i++)
            {
                if (sounds[i] == soundId)
                {
                    return i + 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// The parameter holds a choice ID. For example, in INFANT mode choice 4 reads element 3,
        /// which is 5 (Pneumonia), and choice 8 reads 0 (NoSoundText).
        /// </summary>
        public static int getLungSoundIdFromChoiceId(int soundId)
        {
            if (soundId == 0) return 0;

            if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.INFANT ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.CHILD ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMNEWB)
            {
                return _infantLungSoundsIndexes[soundId - 1];
            }
            else if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMJUNIOR)
            {
                return _simJuniorLungSoundIndexes[soundId - 1];
            }
            else
            {
                return _alsLungSoundsIndexes[soundId - 1];
            }
        }

        /// <summary>
        /// FEMALE and SIMMOM use the female bowel list and every other mode uses the ALS list; this
        /// split must match getBowelSoundIdFromChoiceId.
        /// </summary>
        public static int getBowelChoiceIdFromSoundId(int soundId)
        {
            int[] sounds;

            if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.FEMALE ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMMOM)
            {
                sounds = _femaleBowelSoundsIndexes;
            }
            else
            {
                sounds = _alsBowelSoundsIndexes;
            }

            for (int i = 0; i < sounds.Length; i++)
            {
                if (sounds[i] == soundId)
                {
                    return i + 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Choice 0 returns 0 before any lookup; otherwise choice n reads element n-1, and
        /// out-of-range values throw.
        /// </summary>
        public static int getBowelSoundIdFromChoiceId(int soundId)
        {
            if (soundId == 0) return 0;

            if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.FEMALE ||
                RuntimeModeController.Instance.CurrentMode == RuntimeMode.SIMMOM)
            {
                return _femaleBowelSoundsIndexes[soundId - 1];
            }
            else
            {
                return _alsBowelSoundsIndexes[soundId - 1];
            }
        }

        /// <summary>
        /// Vocal choice IDs are 0-based, unlike the heart, lung and bowel IDs. The method compares
        /// index plus mode offset against soundId; for example, in FEMALE mode ID 10 matches 3 + 7
        /// at i = 2 and returns 2. It also returns 0 when nothing matches.
        /// </summary>
        public static int getVocalChoiceIdFromSoundId(int soundId)
        {
            int[] sounds;

            if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.INFANT)
            {
                sounds = _infantVocalSoundsIndexes;
            }
            else
            {
                sounds = _alsVocalSoundsIndexes;
            }

            for (int i = 0; i < sounds.Length; i++)
            {
                if (sounds[i] + getVocalOffset() == soundId)
                    return i;
            }

            return 0;
        }

        /// <summary>
        /// Inverse of getVocalChoiceIdFromSoundId: it reads the 0-based element and adds the mode
        /// offset, so in FEMALE mode choice 2 gives 3 + 7 = 10.
        /// </summary>
        public static int getVocalSoundIdFromChoiceId(int choiceId)
        {
            try
            {
                if (RuntimeModeController.Instance.CurrentMode == RuntimeMode.INFANT)
                {
                    return _infantVocalSoundsIndexes[choiceId] + getVocalOffset();
                }
                else
                {
                    return _alsVocalSoundsIndexes[choiceId] + getVocalOffset();
                }
            }
            catch (IndexOutOfRangeException)
            {
                // Any choice outside the array, negative values included, returns 0 here instead
                // of throwing.
                return 0;
            }
        }

        /// <summary>
        /// Maps the current mode to its vocal ID block; FEMALE and SIMMOM share 7, and CHILD and
        /// SIMJUNIOR share 14.
        /// </summary>
        private static int getVocalOffset()
        {
            switch (RuntimeModeController.Instance.CurrentMode)
            {
                case RuntimeMode.FEMALE:
                case RuntimeMode.SIMMOM:
                    return femaleOffset;

                case RuntimeMode.CHILD:
                case RuntimeMode.SIMJUNIOR:
                    return childOffset;

                case RuntimeMode.INFANT:
                    return infantOffset;

                case RuntimeMode.MALE:
                case RuntimeMode.ALSSIM:
                // Any mode not listed above, SIMNEWB included, falls through to the male offset 0.
                default:
                    return maleOffset;
            }
        }
    }
}
