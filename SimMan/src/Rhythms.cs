/*
 * Answers questions about cardiac rhythms from static tables: names by basic name id,
 * default/maximum/minimum rates per patient type, and the rhythm id that pairs a basic name id
 * with a rate. The name arrays and the four defaults tables are fixed. RhythmTable is supplied
 * from outside as flat triplets of (rhythm id, basic name id, rate), and every method that scans
 * it needs it assigned first. Rate limits come from lookup, which picks the defaults table for
 * RuntimeModeController's current mode at call time. correctRate joins both sources: it clamps a
 * rate to the mode's limits, then snaps it to the nearest rate listed for that basic name id.
 */
using System;
using System.Collections.Specialized;

namespace SimMan
{
    /// <summary>
    /// Summary description for Rhythms.
    /// </summary>
    public class Rhythms
    {
        #region Internal members

        /// <summary>
        /// Position in this array is the basic name id (0–25), in the same order as _textRhythm. As
        /// a static initializer it runs once when the type is first initialized, so it holds
        /// whatever Params.resTranslate returned then and is not refreshed afterwards.
        /// </summary>
        private static string[] _textRhythmLocalized = new string[]  //OK
        {
            Params.resTranslate("NoneRhytmText"),			//0
			Params.resTranslate("SinusRhythm"),				//1
			Params.resTranslate("SinuswUnifocalPVCs"),		//2
			Params.resTranslate("SinuswCoupletPVCs"),		//3
			Params.resTranslate("SinuswMultifPVCs"),		//4
			Params.resTranslate("SinuswPACs"),				//5
			Params.resTranslate("SinuswPJCs"),				//6
			Params.resTranslate("AtrialTachycardia"),		//7
			Params.resTranslate("AtrialFlutter"),			//8
			Params.resTranslate("AtrialFibrillation"),		//9
			Params.resTranslate("JunctionalRhythm"),		//10
			Params.resTranslate("Idioventricular"),			//11
			Params.resTranslate("VentrTachycardia"),		//12
			Params.resTranslate("VfibVeryCoarse"),			//13
			Params.resTranslate("VfibCoarse"),				//14
			Params.resTranslate("VfibMedium"),				//15
			Params.resTranslate("VfibFine"),				//16
			Params.resTranslate("VfibVeryFine"),			//17
			Params.resTranslate("Asystole"),				//18
			Params.resTranslate("oneAVBlock"),				//19
			Params.resTranslate("twoAVBlockTypeOne"),		//20
			Params.resTranslate("twoAVBlockTypeTwo"),		//21
			Params.resTranslate("threeAVBlock"),			//22
			Params.resTranslate("Pacemaker"),				//23
			Params.resTranslate("TorsadedePointes"),        //24
			Params.resTranslate("Supraventricular Tachycardia") //25
        };

        /// <summary>
        /// Untranslated names whose positions are the basic name ids. getBasicNameIDFromBasicName
        /// searches this array, not the localized one, so reverse lookups need these exact English
        /// strings.
        /// </summary>
        private static string[] _textRhythm = new string[]  //OK before translation
        {
            "None",		//0
			"Sinus rhythm",				//1
			"Sinus w/Unifocal PVCs",		//2
			"Sinus w/Couplet PVCs",		//3  
			"Sinus w/Multif. PVCs",		//4
			"Sinus w/PACs",				//5
			"Sinus w/PJCs",				//6
			"Atrial Tachycardia",		//7
			"Atrial Flutter",			//8
			"Atrial Fibrillation",		//9
			"Junctional Rhythm",		//10
			"Idioventricular",			//11
			"Ventr. Tachycardia",			//12
			"V.fib Very Coarse",			//13
			"V.fib Coarse",				//14
			"V.fib Medium",				//15
			"V.fib Fine",				//16
			"V.fib Very Fine",			//17
			"Asystole",					//18
			"1º AV Block",				//19
			"2º AV Block Type 1",		//20
			"2º AV Block Type 2",		//21
			"3º AV Block",				//22
			"Pacemaker",				//23
			"Torsade de Pointes",       //24     
            "Supraventricular Tachycardia" //25
            
        };

        /// <summary>
        /// Flat array read in steps of three: rhythm id, basic name id, rate. It stays null until
        /// RhythmTable is assigned, and its length should be a multiple of three or the scans index
        /// past its end.
        /// </summary>
        private static int[] _rhythmTable;

        /// <summary>
        /// List of oscilloscope defaults if no values specified
        /// (RhythmId, default rate, two further values, max. rate, min. rate) 
        /// </summary>

        private static int[] RhythmDefaults_M2_M3 = new int[]
        {
        /* 0 */	0,	   0,	0,			0,			0,			0,
        /* 1 */ 1,	   80,	230,		80,			200,		20,
        /* 2 */	2,	   80,	230,		140,		200,		20,
        /* 3 */	3,	   80,	230,		140,		200,		20,
        /* 4 */	4,	   80,	230,		140,		200,		20,
        /* 5 */	5,	   80,	230,		140,		200,		20,
        /* 6 */	6,	   80,	230,		140,		200,		20,
        /* 7 */	7,	   180,	230,		140,		320,		140,
        /* 8 */	8,	   100,	230,		140,		150,		75,
        /* 9 */	9,	   160,	230,		140,		320,		60,
        /* 10*/	10,		50,	230,		140,		160,		30,
        /* 11*/	11,		40,	230,		140,		60,			10,
        /* 12*/	12,		180,230,		140,		320,		120,
        /* 13*/	13,		0,    0,		0,			0,			0,
        /* 14*/	14,		0,	0,			0,			0,			0,
        /* 15*/  15,		0,	0,			0,			0,			0,
        /* 16*/	16,		0,	0,			0,			0,			0,
        /* 17*/	17,		0,	0,			0,			0,			0,
        /* 18*/	18,		0,	0,			0,			0,			0,
        /* 19*/	19,		80,	230,		140,		200,		20,
        /* 20*/	20,		60,	230,		140,		70,		    50,
        /* 21*/	21,     44,	100,		70,			55,		    44,
        /* 22*/	22,		50,	230,		140,		60,		    30,
        /* 23*/	23,		80,	230,		140,		80,		    80,
        /* 24*/	24,		180,0,		    0,			180,		180,
        /* 25*/ 25,      200, 300,      200,        300,        140
        };

        /// <summary>
        /// Same layout as RhythmDefaults_M2_M3; only the default rate for ids 1–6 differs (100
        /// instead of 80).
        /// </summary>
        private static int[] RhythmDefaults_Infant = new int[]
        {
        /* 0 */	0,	   0,	0,			0,			0,			0,
        /* 1 */ 1,	   100,	230,		80,			200,		20,
        /* 2 */	2,	   100,	230,		140,		200,		20,
        /* 3 */	3,	   100,	230,		140,		200,		20,
        /* 4 */	4,	   100,	230,		140,		200,		20,
        /* 5 */	5,	   100,	230,		140,		200,		20,
        /* 6 */	6,	   100,	230,		140,		200,		20,
        /* 7 */	7,	   180,	230,		140,		320,		140,
        /* 8 */	8,	   100,	230,		140,		150,		75,
        /* 9 */	9,	   160,	230,		140,		320,		60,
        /* 10*/	10,		50,	230,		140,		160,		30,
        /* 11*/	11,		40,	230,		140,		60,			10,
        /* 12*/	12,		180,230,		140,		320,		120,
        /* 13*/	13,		0,    0,		0,			0,			0,
        /* 14*/	14,		0,	0,			0,			0,			0,
        /* 15*/  15,		0,	0,			0,			0,			0,
        /* 16*/	16,		0,	0,			0,			0,			0,
        /* 17*/	17,		0,	0,			0,			0,			0,
        /* 18*/	18,		0,	0,			0,			0,			0,
        /* 19*/	19,		80,	230,		140,		200,		20,
        /* 20*/	20,		60,	230,		140,		70,		    50,
        /* 21*/	21,     44,	100,		70,			55,		    44,
        /* 22*/	22,		50,	230,		140,		60,		    30,
        /* 23*/	23,		80,	230,		140,		80,		    80,
        /* 24*/	24,		180,0,		    0,			180,		180,
        /* 25*/ 25,      200, 300,      200,        300,        140
        };

        /// <summary>
        /// Same as the adult table except that the default rate for ids 1–6 is 90.
        /// </summary>
        private static int[] RhythmDefaults_Child = new int[]
        {
        /* 0 */	0,	   0,	0,			0,			0,			0,
        /* 1 */ 1,	   90,	230,		80,			200,		20,
        /* 2 */	2,	   90,	230,		140,		200,		20,
        /* 3 */	3,	   90,	230,		140,		200,		20,
        /* 4 */	4,	   90,	230,		140,		200,		20,
        /* 5 */	5,	   90,	230,		140,		200,		20,
        /* 6 */	6,	   90,	230,		140,		200,		20,
        /* 7 */	7,	   180,	230,		140,		320,		140,
        /* 8 */	8,	   100,	230,		140,		150,		75,
        /* 9 */	9,	   160,	230,		140,		320,		60,
        /* 10*/	10,		50,	230,		140,		160,		30,
        /* 11*/	11,		40,	230,		140,		60,			10,
        /* 12*/	12,		180,230,		140,		320,		120,
        /* 13*/	13,		0,    0,		0,			0,			0,
        /* 14*/	14,		0,	0,			0,			0,			0,
        /* 15*/  15,		0,	0,			0,			0,			0,
        /* 16*/	16,		0,	0,			0,			0,			0,
        /* 17*/	17,		0,	0,			0,			0,			0,
        /* 18*/	18,		0,	0,			0,			0,			0,
        /* 19*/	19,		80,	230,		140,		200,		20,
        /* 20*/	20,		60,	230,		140,		70,		    50,
        /* 21*/	21,     44,	100,		70,			55,		    44,
        /* 22*/	22,		50,	230,		140,		60,		    30,
        /* 23*/	23,		80,	230,		140,		80,		    80,
        /* 24*/	24,		180,0,		    0,			180,		180,
        /* 25*/ 25,      200, 300,      200,        300,        140
        };

        /// <summary>
        /// Differs from the other tables in columns 2 and 3 (300 and 200 on most rows), in the
        /// maximum of id 21 (56) and in the values of row 24.
        /// </summary>
        private static int[] RhythmDefaults_SimJunior = new int[]
        {
        /* 0 */	0,	   0,	0,			0,			0,			0,
        /* 1 */ 1,	   90,	300,		200,		200,		20,
        /* 2 */	2,	   90,	300,		200,		200,		20,
        /* 3 */	3,	   90,	300,		200,		200,		20,
        /* 4 */	4,	   90,	300,		200,		200,		20,
        /* 5 */	5,	   90,	300,		200,		200,		20,
        /* 6 */	6,	   90,	300,		200,		200,		20,
        /* 7 */	7,	   180,	300,		200,		320,		140,
        /* 8 */	8,	   100,	300,		200,		150,		75,
        /* 9 */	9,	   160,	300,		200,		320,		60,
        /* 10*/	10,		50,	300,		200,		160,		30,
        /* 11*/	11,		40,	300,		200,		60,			10,
        /* 12*/	12,		180,300,		200,		320,		120,
        /* 13*/	13,		0,    0,		0,			0,			0,
        /* 14*/	14,		0,	0,			0,			0,			0,
        /* 15*/  15,		0,	0,			0,			0,			0,
        /* 16*/	16,		0,	0,			0,			0,			0,
        /* 17*/	17,		0,	0,			0,			0,			0,
        /* 18*/	18,		0,	0,			0,			0,			0,
        /* 19*/	19,		80,	300,		200,		200,		20,
        /* 20*/	20,		60,	300,		200,		70,		    50,
        /* 21*/	21,     44,	300,		200,		56,		    44,
        /* 22*/	22,		50,	300,		200,		60,		    30,
        /* 23*/	23,		80,	300,		200,		80,		    80,
        /* 24*/	24,		180,300,		200,		180,		180,
        /* 25*/ 25,      200, 300,      200,        300,        140
        };
        /// <summary>
        /// log4net base logger
        /// </summary>
        private static readonly log4net.ILog Log =
            log4net.LogManager.GetLogger(typeof(Rhythms));

        /// <summary>
        /// Column positions within one six-int row of the defaults tables; column 0 holds the basic
        /// name id that lookup matches.
        /// </summary>
        private static int _defaultRateOffset = 1;
        private static int _maxRateOffset = 4;
        private static int _minRateOffset = 5;
        private static int _nrOfRelatedRhythmElements = 6;

        /// <summary>
        /// Positions within one three-int entry of RhythmTable; position 0 holds the rhythm id
        /// itself.
        /// </summary>
        private static int _basicNameIdOffset = 1;
        private static int _rateOffset = 2;
        private static int _nrOfRelatedMajorElements = 3;

        private static int maxCountRhythms = 618;
        /// <summary>
        /// 26 rows of 6 ints each, the size of every defaults table, so lookup's loop covers each
        /// row once.
        /// </summary>
        private static int maxCountDefaults = 156;

        #endregion

        #region Constructors

        /// <summary>
        /// Every member is static, so the private constructor stops instances from being created.
        /// </summary>
        private Rhythms()
        {
        }

        #endregion

        #region Static access methods

        /// <summary>
        /// get the table of rhythms
        /// </summary>
        public static int[] RhythmTable
        {
            get
            {
                return _rhythmTable;
            }
            // The setter stores the caller's array reference, so later writes to that array show
            // up in every lookup.
            set
            {
                 _rhythmTable = value;
            }
        }

        /// <summary>
        /// get the localized rhythm knowledge source
        /// </summary>
        public static string[] TextRhythmLocalized
        {
            // Returns the shared array itself, so a caller writing to an element changes it for
            // all users.
            get
            {
                return _textRhythmLocalized;
            }
        }

        /// <summary>
        /// get the rhythm knowledge source
        /// </summary>
        public static string[] TextRhythm
        {
            get
            {
                return _textRhythm;
            }
        }

        /// <summary>
        /// get the max. rate of a rhythm corresponding to its basic rhythm name id
        /// </summary>
        internal static int getMaxRate(int basicNameId)
        {
            // Example in the default mode: getMaxRate(9) finds the row starting at index 54 and
            // returns element 58, which is 320.
            return lookup(basicNameId, _maxRateOffset);
        }

        /// <summary>
        /// get the min. rate of a rhythm corresponding to its basic rhythm name id
        /// </summary>
        internal static int getMinRate(int basicNameId)
        {
            // Example in the default mode: getMinRate(12) returns 120. An id with no row gives 0.
            return lookup(basicNameId, _minRateOffset);
        }

        /// <summary>
        /// get the default rate of a rhythm corresponding to its basic rhythm name id
        /// </summary>
        internal static int getDefaultRate(int basicNameId)
        {
            // For id 1 this gives 80 in the default mode, 100 for INFANT and 90 for CHILD or
            // SIMJUNIOR.
            return lookup(basicNameId, _defaultRateOffset);
        }

        /// <summary>
        /// get the rhythm id of a rhythm that corresponds to the rhythm name id and has a adjacent rate to the given one
        /// </summary>
        internal static int getRhythmId(int basicNameId, int rate)
        {
            try
            {
                // Steps from one triplet to the next, so i always points at a rhythm id.
                for (int i = 0; i < RhythmTable.Length; i += _nrOfRelatedMajorElements)
                {
                    // The basic name id and the rate must both match exactly. A rate that is
                    // merely close finds nothing, which is why callers can snap it with
                    // correctRate first.
                    if (RhythmTable[i + _basicNameIdOffset] == basicNameId &&
                        RhythmTable[i + _rateOffset] == rate)
                    {
                        return RhythmTable[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // A null table or a length that is not a multiple of three ends up here. The error
                // is logged and the method falls through to the 0 result.
                if (Log.IsErrorEnabled) { Log.Error("getRhythmId()", ex); }
            }
            // 0 is returned both when nothing matches and after an exception, so callers cannot
            // tell these apart from a real rhythm id 0.
            return 0;
        }

        /// <summary>
        /// get the rhythm name id corresponding to the rhythm id
        /// </summary>
        internal static int getName(int rhythmId)
        {
            try
            {
                for (int i = 0; i < RhythmTable.Length; i += _nrOfRelatedMajorElements)
                {
                    // Only the first triplet with this rhythm id counts; later duplicates are
                    // never reached.
                    if (RhythmTable[i] == rhythmId)
                    {
                        return RhythmTable[i + _basicNameIdOffset];
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log.IsErrorEnabled) { Log.Error("getName()", ex); }
            }
            // Same fallback as getRhythmId: 0, which is also the id of "None".
            return 0;
        }

        /// <summary>
        /// get the rate of a rhythm corresponding to its rhythm id
        /// </summary>
        internal static int getRate(int rhythmId)
        {
            try
            {
                for (int i = 0; i < RhythmTable.Length; i += _nrOfRelatedMajorElements)
                {
                    if (RhythmTable[i] == rhythmId)
                    {
                        // Returns the rate of the first triplet carrying this rhythm id.
                        return RhythmTable[i + _rateOffset];
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log.IsErrorEnabled) { Log.Error("getRate()", ex); }
            }
            return 0;
        }

        /// <summary>
        /// get the rhythm name id corresponding to the rhythm name
        /// </summary>
        internal static int getBasicNameIDFromBasicName(string basicName)
        {
            try
            {
                // The match is exact and case-sensitive against the English names, e.g. "Atrial
                // Flutter" gives 8.
                int nameID = Array.IndexOf(TextRhythm, basicName); //il metodo IndexOf restituisce -1 se non trova!!
                if (nameID >= 0)
                    return nameID;
            }
            catch (Exception ex)
            {
                if (Log.IsErrorEnabled) { Log.Error("getBasicNameIDFromBasicName()", ex); }
            }
            // -1 rather than 0 marks "not found", because 0 is the valid id of "None".
            return -1;
        }

        /// <summary>
        /// returns a list of all available rates for a certain basic name id
        /// </summary>
        internal static string[] getRates(int BasicNameID)
        {
            // The rates are collected as strings in table order; an id with no entries yields an
            // empty array.
            StringCollection strList = new StringCollection();
            // Not wrapped in try, so a null RhythmTable throws here.
            for (int i = 0; i < Rhythms.RhythmTable.Length; i += _nrOfRelatedMajorElements)
            {
                // Unlike the other scans this one has no try block, so a null table or a ragged
                // length throws to the caller.
                if (Rhythms.RhythmTable[i + _basicNameIdOffset] == BasicNameID)
                    strList.Add(Rhythms.RhythmTable[i + _rateOffset].ToString());
            }
            string[] rates = new string[strList.Count];
            strList.CopyTo(rates, 0);
            return rates;
        }

        /// <summary>
        /// Corrects the entered rate so that it fits to a existing rhythm id
        /// </summary>
        internal static int correctRate(int BasicNameID, int Rate)
        {
            // Both limits come from lookup under the current runtime mode; an unknown id gives 0
            // for both and so takes the next branch.
            int _MaxRate = Rhythms.getMaxRate(BasicNameID);
            int _MinRate = Rhythms.getMinRate(BasicNameID);

            /* Special case where max. rate is equal to min. rate */
            if (_MaxRate == _MinRate)
            {
                // Example: Pacemaker (23) has max and min 80 in the adult table, so any rate
                // becomes 80. Ids 13–18 have both limits 0 and always yield 0.
                return _MinRate;
            }

            //fix a lower and a upper bound
            if (Rate >= _MaxRate)
            {
                // Clamping first: in the adult table, Rate 250 for id 1 returns 200 and Rate 5
                // returns 20, whether or not those rates appear in RhythmTable.
                return _MaxRate;
            }
            else if (Rate <= _MinRate)
            {
                return _MinRate;
            }

            // Zero means "no neighbour found yet", which assumes no listed rate is itself 0.
            int lowerbound = 0;
            int upperbound = 0;
            // Not wrapped in try, so a null RhythmTable throws here.
            for (int i = 0; i < Rhythms.RhythmTable.Length; i += _nrOfRelatedMajorElements)
            {
                if (Rhythms.RhythmTable[i + _basicNameIdOffset] == BasicNameID)
                {
                    // This finds the nearest neighbours only if the entries for one id appear in
                    // ascending rate order. The first entry above Rate ends the search.
                    if (Rate >= Rhythms.RhythmTable[i + _rateOffset])
                    {
                        lowerbound = Rhythms.RhythmTable[i + _rateOffset];

                        // Keeps scanning, because a later entry may be a closer lower neighbour.
                        continue;
                    }
                    else
                    {
                        upperbound = Rhythms.RhythmTable[i + _rateOffset];

                        //calculate new adjacent rate
                        if (lowerbound != 0 && upperbound != 0)
                        {
                            // Midpoint between the neighbours, using integer division. Example:
                            // entries 60, 80, 100 and Rate 87 leave lowerbound 80 and upperbound
                            // 100, so delta = 10 + 80 = 90 and 80 is returned.
                            int delta = ((upperbound - lowerbound) / 2) + lowerbound;
                            // A rate exactly on the midpoint rounds up: Rate 90 in the example
                            // above returns 100.
                            if (Rate >= delta)
                                return upperbound;
                            else
                                return lowerbound;
                        }
                        //set to the only adjacent rate
                        else if (lowerbound == 0 && upperbound != 0) return upperbound;
                        else if (upperbound == 0 && lowerbound != 0) return lowerbound;
                    }
                }
            }
            // Reached when no entry lies above Rate: the nearest lower listed rate is returned, or 0
            // when the id has no entries.
            return lowerbound;
        }
        #endregion

        // get a value from the given table dependently on the RuntimeMode
        private static int lookup(int index, int offset)
        {
            try
            {
                // Walks row starts 0, 6, …, 150, so i + offset never exceeds 155.
                for (int i = 0; i < maxCountDefaults; i += _nrOfRelatedRhythmElements)
                {
                    // The mode is read again for every row, so a mode change during the scan
                    // switches tables partway through.
                    switch (RuntimeModeController.Instance.CurrentMode)
                    {
                        case RuntimeMode.CHILD:
                            if (RhythmDefaults_Child[i] == index)
                                return RhythmDefaults_Child[i + offset];
                            break;
                        case RuntimeMode.INFANT:
                            if (RhythmDefaults_Infant[i] == index)
                                return RhythmDefaults_Infant[i + offset];
                            break;
                        case RuntimeMode.SIMJUNIOR:
                            if (RhythmDefaults_SimJunior[i] == index)
                                return RhythmDefaults_SimJunior[i + offset];
                            break;
                        // MALE, FEMALE, ALSSIM and any other mode share the adult table.
                        default:
                            if (RhythmDefaults_M2_M3[i] == index)
                                return RhythmDefaults_M2_M3[i + offset];
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only an exception from reading the mode or the table lands here; the id is then
                // reported as not found.
                if (Log.IsErrorEnabled) { Log.Error("lookup()", ex); }
            }
            // An id absent from the chosen table, such as 26 or -1, gives 0 for every column.
            return 0;
        }

    }
}
