using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Logic
{
    /// <summary>
    /// This class converts a vsl file to rtf file format
    /// </summary>
    public class Rtf
    {
        /// <summary>
        /// Dotted rule used as a blank line to write on by hand; it closes bold with \b0, ends with
        /// two paragraph breaks and then turns bold back on with \b for the label that follows.
        /// </summary>
        private const string RTF_LINE = "\\tab\\b0\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\'2E\\par\\par\\b ";
        private const string D_TAB = "\\tab\\tab ";
        private const string S_TAB = "\\tab ";
        private const string N_LINE = "\\par ";
        //String constants 
        const int VSL_LINE_TIME = 0;
        const int VSL_LINE_KEY = 1;
        const int VSL_LINE_ARG_1 = 2;
        const int VSL_LINE_ARG_2 = 3;
        const int VSL_LINE_ARG_3 = 4;
        //xml path
        string xmlFile;
        //Rtf strings
        string RTF_HEAD1;
        string RTF_HEAD2;
        string RTF_HEAD3;
        string RTF_HEAD4;
        string RTF_AFTER_LINE;
        string RTF_END;
        //Hashtable
        private Dictionary<string, string> vslDictionary;

        /// <summary>
        /// Takes the path to the xml in the constructor. Reads in the xml and 
        /// stores the localized header constants to the Dictionary
        /// </summary>
        /// <param name="xmlFile"></param>
        public Rtf(string xmlFile)
        {
            // The path has to be stored before populateDictionary runs, because that method reads
            // the XML through this field.
            this.xmlFile = xmlFile;
            vslDictionary = new Dictionary<string, string>();
            // The dictionary must be filled before any getValue call below, or every header string
            // would come back null.
            populateDictionary();
            RTF_HEAD1 = getValue("rtfHead1");
            RTF_HEAD2 = getValue("rtfHead2");
            RTF_HEAD3 = getValue("rtfHead3");
            RTF_HEAD4 = getValue("rtfHead4");
            RTF_END = getValue("rtfEnd");
            RTF_AFTER_LINE = getValue("rtfAfterLine");
        }

        /// <summary>
        /// A method to convert special characters from UTF-8 to Rtf
        /// </summary>
        /// <param name="conv"></param>
        /// <returns></returns>
        private string convertSpecChars(string conv)
        {
            string str = string.Empty;
            foreach (char c in conv)
            {
                //127 'DELETE' <-- maximum standard ascii character which is also used in Rtf
                if (c > 127)
                {
                    // RTF takes \u with a signed 16-bit number, so codes above 32767 go negative;
                    // 'é' (233) gives \u233?.
                    str += "\\u" + (short)c + '?';
                }
                else
                {
                    str += c;
                }
            }
            // The string is built by repeated concatenation, so the time grows with the square of
            // the buffer length.
            return str;
        }

        /// <summary>
        /// A method to convert vsl data to Rtf
        /// </summary>
        /// <param name="rtfBuffer">rtf converted data will be appended with each vsl data</param>
        /// <param name="file">vsl text file</param>
        /// <param name="fileName"> log name title</param>
        public void vsl2Rtf(ref string rtfBuffer, StreamReader file, string fileName)
        {
            //Add prefix to strings that will be shown in the rtf log
            rtfBuffer = rtfBuffer + RTF_HEAD1;
            // The order of these appends fixes the report layout: title, file name, instructor,
            // students, date, comments and then three write-in lines.
            rtfBuffer = rtfBuffer + getValue("logTitle");
            rtfBuffer = rtfBuffer + RTF_HEAD2;
            rtfBuffer = rtfBuffer + fileName;
            rtfBuffer = rtfBuffer + RTF_HEAD3;
            rtfBuffer = rtfBuffer + getValue("logInstructor");
            rtfBuffer = rtfBuffer + RTF_LINE;
            rtfBuffer = rtfBuffer + RTF_AFTER_LINE;
            rtfBuffer = rtfBuffer + getValue("logStudents");
            rtfBuffer = rtfBuffer + RTF_LINE;
            rtfBuffer = rtfBuffer + RTF_AFTER_LINE;
            rtfBuffer = rtfBuffer + getValue("logDate");
            rtfBuffer = rtfBuffer + S_TAB;
            // The date is the date the report is generated in the current culture's short format,
            // not a date taken from the log.
            rtfBuffer = rtfBuffer + DateTime.Now.ToShortDateString();
            rtfBuffer = rtfBuffer + N_LINE;
            rtfBuffer = rtfBuffer + N_LINE;
            rtfBuffer = rtfBuffer + getValue("logComments");
            rtfBuffer = rtfBuffer + RTF_LINE;
            rtfBuffer = rtfBuffer + RTF_LINE;
            rtfBuffer = rtfBuffer + RTF_LINE;
            rtfBuffer = rtfBuffer + RTF_HEAD4;
            List<String> list = new List<String>();
            //create a list to read in the vsl data
            using (file)
            {
                // Lines are read until Peek reports end of stream. The using block disposes the
                // caller's reader, so the caller must not use it afterwards.
                while (file.Peek() >= 0)
                    list.Add(file.ReadLine());
            }

            // The parsed events land between RTF_HEAD4 and RTF_END.
            vslParser(ref rtfBuffer, list);
            rtfBuffer = rtfBuffer + RTF_END;
            //convert special chars
            rtfBuffer = convertSpecChars(rtfBuffer);
        }

        /// <summary>
        /// A Method to Parse the vsl file to Rtf
        /// </summary>
        /// <param name="rtfBuffer"></param>
        /// <param name="vslFile"></param>
        /// <returns></returns>
        private bool vslParser(ref string rtfBuffer, List<String> vslFile)
        {
            //D counter
            int counter = 0;
            //string holder to hold the conversion values
            string convertedVSL = String.Empty;

            //read the vsl file one line at a time
            for(int i = 0; i < vslFile.Count; i++)
            {
                // Any malformed line (missing field, non-numeric time, unknown key that throws) is
                // dropped silently, and the following lines are still processed.
                try
                {
                    //split the line by the punctuation
                    string[] currLine = vslFile[i].Split(',');
                    //grab the key
                    string key = currLine[VSL_LINE_KEY];
                    //grab the vsl data that is stored in the key
                    string value = getValue(key);
                    // Field 0 is read as elapsed seconds, so "75" prints as 00:01:15. Each line's
                    // text is then appended after this timestamp.
                    convertedVSL = new TimeSpan(0, 0, Convert.ToInt32(currLine[VSL_LINE_TIME])).ToString();

                    // These bracketed keys are matched against the entries to which
                    // populateDictionary added angle brackets.
                    if (key.Equals("<START>") || key.Equals("<PAUSED>") || key.Equals("<RESUME>") || key.Equals("<FULL>"))
                    {
                        //add the line to the rtf buffer
                        addValue(ref convertedVSL, value);
                    }
                    else if(key.Equals("<STOP>"))
                    {
                        //stop before we convert more vsl data.
                        break;
                    }
                    else if (key.Equals("R"))
                    {
                        // Lines with more than three fields carry a group in field 3 and a value
                        // in field 4. Shorter lines use ARG_1 as a suffix on the key.
                        string cplVal = getValue("R") + " = ";
                            if (currLine.Length > 3)
                            {
                                //this is a group of specialized R messages
                                string group = currLine[3];
                                int rval = Convert.ToInt32(currLine[4]);
                                bool inGroup = false;
                                string[] sinGroups = getValue("RSINGROUPS").Split(',');
                                foreach (string singleGroup in sinGroups)
                                {
                                    if (group.Equals(singleGroup))
                                    {
                                        // Groups listed in RSINGROUPS look up a BRAD, NORMAL or
                                        // TACH variant based on the value, for example
                                        // "RG5NORMAL".
                                        cplVal += getValue("RG" + group + getSinGroup(rval)) + " " + rval;
                                        inGroup = true;
                                        break;
                                    }
                                }
                                if (!inGroup)
                                {
                                    // Groups that are not listed must be numeric, or int.Parse
                                    // throws and the line is dropped. Group 0 and groups 13 to 18
                                    // omit the value.
                                    int irval = int.Parse(group);
                                    if (irval == 0 || (irval > 12 && irval < 19))
                                        cplVal += getValue("RG" + group);
                                    else //group B, C, or D need to append an R value
                                        cplVal += getValue("RG" + group) + " " + rval;
                                }
                            }
                            else
                        cplVal = cplVal + value + getValue(key + currLine[VSL_LINE_ARG_1]);
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Equals("HS"))
                    {
                        string cplVal = getValue(key);
                        cplVal = cplVal + getValue(key + currLine[VSL_LINE_ARG_2]);
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Equals("BP") || key.Equals("BPM"))
                    {
                        value += " " + currLine[VSL_LINE_ARG_1] + "/" + currLine[VSL_LINE_ARG_2];
                        addValue(ref convertedVSL, value);
                    }
                    else if (key.Equals("LLS") || key.Equals("RLS"))
                    {
                        // This reads one line ahead. When the lung-sound line is last, or the next
                        // line has no argument, the line is compared with itself and stays apart.
                        string[] nextLine = (i + 1 < vslFile.Count) ? vslFile[i+1].Split(',') : currLine;
                        if (nextLine.Length <= VSL_LINE_ARG_1)
                            nextLine = currLine;

                        value = getLungSound(currLine, nextLine);
                        if (value.Contains(getValue("BLS")))
                        {
                            // The following line has already been merged into the both-lungs text,
                            // so it is skipped.
                            i = i + 1; //skip the next line since it was a duplicate and a BLS
                        }

                        addValue(ref convertedVSL, value);
                    }
                    else if (key.Equals("BOS"))
                    {
                        string cplVal = getValue(key);
                        cplVal = cplVal + getValue("BOS" + currLine[VSL_LINE_ARG_1]);
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Equals("VOS"))
                    {
                        string cplVal = getValue(key);
                        cplVal = cplVal + getValue("VSN" + currLine[VSL_LINE_ARG_1]);
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Equals("BR") || key.Equals("PAC"))
                    {
                        addValue(ref convertedVSL, value + " " + currLine[VSL_LINE_ARG_1] + getValue(key + "UNIT"));
                    }
                    else if (key.Equals("PAL"))
                    {
                        if(currLine[VSL_LINE_ARG_1].Equals("0"))
                            addValue(ref convertedVSL, getValue("PALSTOP"));
                        else
                            addValue(ref convertedVSL, getValue("PALSTART") + " " + currLine[VSL_LINE_ARG_1] + "mA");
                    }
                    else if(key.Equals("MAN"))
                    {
                        addValue(ref convertedVSL, value + " " + currLine[VSL_LINE_ARG_1]);
                    }
                    else if (key.Equals("SCN"))
                    {
                        addValue(ref convertedVSL, value + " " + currLine[VSL_LINE_ARG_1] + " " + getValue("STARTED"));
                    }
                    else if (key.Equals("SCT"))
                    {
                        string cplVal = value + " " + getValue("STOPPED");
                        // Only the first character of the argument is checked, so "05" prints no
                        // error while "10" does.
                        if (currLine[VSL_LINE_ARG_1][0].CompareTo('0') > 0)
                        {
                            //The text shows the error in the logs
                            cplVal = cplVal + "\\par" + "\\tab\\tab"  +" Error " + currLine[VSL_LINE_ARG_1];
                        }
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Contains("PUP"))
                    {
                        string cplVal = getValue("PUP" + currLine[VSL_LINE_ARG_1]);
                        // Field 3 is read only when the line has more than three fields.
                        if (currLine.Length > 3)
                        {
                            cplVal = cplVal + ", " + getValue("PUL_STR" + currLine[VSL_LINE_ARG_2]);
                        }
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Equals("D"))
                    {
                        // Each D event is numbered in order within one report, starting at 1.
                        counter++;
                        addValue(ref convertedVSL, value + "" + counter);
                    }
                    else if (key.Equals("VNL") || key.Equals("VNR") || key.Equals("VNT") || key.Equals("CMP"))
                    {
                        string cplVal = value;
                        if (currLine[VSL_LINE_ARG_1].Equals("1"))
                        {
                            cplVal = cplVal + " " + getValue("STARTED");
                        }
                        else
                        {
                            cplVal = cplVal + " " + getValue("STOPPED");
                        }
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Equals("JAW") || key.Equals("NEK") || key.Equals("APN"))
                    {
                        string cplVal = value;
                        if (currLine[VSL_LINE_ARG_1].Equals("1"))
                        {
                            cplVal = cplVal + " " + getValue("ACTIVATED");
                        }
                        else
                        {
                            cplVal = cplVal + " " + getValue("DEACTIVATED");
                        }
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Equals("AOL") || key.Equals("AOR") || key.Equals("AOP"))
                    {
                        string cplVal = value + " " + getValue("AIR" + currLine[VSL_LINE_ARG_1]);
                        addValue(ref convertedVSL, cplVal);
                    }
                    else if (key.Equals("MOV"))
                    {
                        addValue(ref convertedVSL, getValue(key + currLine[VSL_LINE_ARG_1]));
                    }
                    else if (key.Contains("ELU"))
                    {
                        if (currLine[VSL_LINE_ARG_1].Equals("0"))
                        {
                            addValue(ref convertedVSL, getValue("ELUOFF"));
                        }
                        else
                        {
                            addValue(ref convertedVSL, getValue("ELULEVEL") + currLine[VSL_LINE_ARG_2]);
                        }
                    }
                    else if (key.Contains("PNEU") || key.Contains("CO2") || key.Contains("PEA") || key.Contains("GAP")
                        || key.Contains("PUL") || key.Contains("CHST"))
                    {
                        if (currLine[VSL_LINE_ARG_1].Equals("0"))
                        {
                            addValue(ref convertedVSL, getValue(key + "OFF"));
                        }
                        else
                        {
                            addValue(ref convertedVSL, getValue(key + "ON"));
                        }
                    }
                    else if (key.Equals("QRS"))
                    {
                        string cplVal = value + " = ";
                        int QRSval = Convert.ToInt32(currLine[VSL_LINE_ARG_1]);
                        // Only values 0 to 6 get a letter appended; other values print just "QRS =
                        // ".
                        if (QRSval >= 0 && QRSval <= 6)
                        {
                            Encoding enc8 = Encoding.ASCII;
                            Encoding unicode16 = Encoding.Unicode;

                            //Get an unicode16 equivalent
                            //QRS 1 => char 'A'
                            //QRS 2 => char 'B' ...
                            byte[] unicodeBytes = unicode16.GetBytes("A");
                            // Adding to the low byte of "A" shifts the letter, so 0 gives 'A' and
                            // 2 gives 'C'. The extra zero byte of UTF-16 decodes as a trailing
                            // NUL, and only the first character is used.
                            unicodeBytes[0] += Convert.ToByte(currLine[VSL_LINE_ARG_1]);
                            char[] unicodeEquivalent = new char[enc8.GetCharCount(unicodeBytes, 0, unicodeBytes.Length)];
                            enc8.GetChars(unicodeBytes, 0, unicodeBytes.Length, unicodeEquivalent, 0); // To Unicode

                            cplVal = cplVal + unicodeEquivalent[0];
                        }
                        addValue(ref convertedVSL, cplVal);
                    }
                    else
                    {
                        //add nothing
                        convertedVSL = String.Empty;
                    }
                }
                catch
                {
                    // The catch clears any partial text, so a failed line adds nothing to the
                    // buffer.
                    convertedVSL = String.Empty;
                }
                // Keys that are not handled clear convertedVSL, so nothing, not even the
                // timestamp, is written for them.
                rtfBuffer = rtfBuffer + convertedVSL;
            }

            return true;
        }
        
        /// <summary>
        /// A method to grab all the header/vsl data from the xml file and 
        /// store the data in a Dictionary
        /// </summary>
        private void populateDictionary()
        {
            string sKey = String.Empty;
            string sValue = String.Empty;
            // The reader, and the file it holds open, is closed also when a duplicate key throws.
            using (XmlReader reader = XmlReader.Create(xmlFile))
            {
                // This skips the root start tag, so only child elements are scanned for entries.
                reader.ReadStartElement();
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
                    {
                        // Only the first attribute is used as the key, whatever its name.
                        reader.MoveToAttribute(0);
                        sKey = reader.Value;
                        if(sKey.Equals("START") || sKey.Equals("PAUSED") || sKey.Equals("RESUME") || sKey.Equals("FULL"))
                        {
                            // These four keys are wrapped as "<START>" and so on to match the key
                            // field in the log.
                            sKey = sKey.Insert(0, "<");
                            sKey = sKey.Insert(sKey.Length, ">");
                        }
                        reader.MoveToElement();
                        // The two reads step over the element's own node and the whitespace before it
                        // to reach the inner content that ReadString collects. This depends on the XML
                        // layout.
                        reader.Read();
                        reader.Read();
                        sValue = reader.ReadString();
                        // A duplicate key throws ArgumentException, which aborts construction.
                        vslDictionary.Add(sKey, sValue);
                    }
                }
            }
        }
        

        /// <summary>
        /// A method to add the keys to the rtfBuffer
        /// </summary>
        /// <param name="rtfBuffer"></param>
        /// <param name="vslValue"></param>
        private void addValue(ref string rtfBuffer, String vslValue)
        {
            rtfBuffer = rtfBuffer + D_TAB;
            rtfBuffer = rtfBuffer + vslValue;
            rtfBuffer = rtfBuffer + N_LINE;
        }

        private string getLungSound(string[] currLine, string[] nextLine)
        {
            string cKey = currLine[VSL_LINE_KEY]; //key of current line 
            string nKey = nextLine[VSL_LINE_KEY]; //key of next line
            string cLls = currLine[VSL_LINE_ARG_1]; //location of current lung sound
            string nLls = nextLine[VSL_LINE_ARG_1]; //location of next lung sound
            string result = string.Empty;
            
            if (nKey.Equals("LLS") || nKey.Equals("RLS")) //if we have two lung sounds in a row
            {
                if (!cKey.Equals(nKey) && cLls.Equals(nLls)) //If they are dup values and they are back to back
                {
                    result = getValue("BLS"); //blow through lungs
                }
                else
                {
                    result = getValue(cKey); //just use the Left or Right Lung sound
                }
            }
            else //No duplicates
            {
                result =  getValue(cKey);
            }
            //Append the last two character location
            result += getValue("LSN" + cLls);
            
            return result;
        }
        

        /// <summary>
        /// A method to get the Rtf values
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string getValue(string key)
        {
            // TryGetValue writes null on a miss, so missing keys return null; in concatenation
            // that acts as empty text.
            string stemp = string.Empty;
            vslDictionary.TryGetValue(key, out stemp);
            return stemp;
        }

        private string getSinGroup(int hr)
        {
            // Values below the lower limit are BRAD, values between the limits inclusive are
            // NORMAL and values above the upper limit are TACH.
            if (hr < ResourceUtilities.Instance.getLowerLimit())
                return "BRAD";
            else if (hr <= ResourceUtilities.Instance.getUpperLimit() && hr >= ResourceUtilities.Instance.getLowerLimit())
                return "NORMAL";
            else 
                return "TACH";
        }
    }

    
}
