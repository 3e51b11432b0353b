using System;
using System.Linq;

namespace MelmeTia.AdminTool
{
    /// <summary>
    /// Extracts a labelled value from a configuration name whose parts are separated by commas.
    /// </summary>
    public abstract class ParseConfigNameBase
    {
        public abstract string ParseConfigNameFromFilter(string strFilter, string strConfigName);
    }

    public class ParseNormalConfigName : ParseConfigNameBase
    {
        public ParseNormalConfigName()
        { 
        }
        /// <summary>
        /// The match is case-insensitive and only the first matching part is used. With no match
        /// the result is "". Null arguments throw, and an empty filter matches the first part. For
        /// example, filter "NPD" on "NPD 20mm, Sch 40" gives "NPD 20mm".
        /// </summary>
        public override string ParseConfigNameFromFilter(string strFilter, string strConfigName)
        {
            string strNomValue = "";
            //seperate configuration name
            string[] allStringSplit = strConfigName.Split(',');
            for (int iConfigIndex = 0; iConfigIndex < allStringSplit.Length; iConfigIndex++)
            {
                if (allStringSplit[iConfigIndex].ToLower().Contains(strFilter.ToLower()))
                {
                    string tmpSplitString = allStringSplit[iConfigIndex];
                    int iLabelIndex = tmpSplitString.ToLower().IndexOf(strFilter.ToLower());

                    //find label this label in original string
                    //assume the Config name like this
                    //NPD = 20 mm, Sch = 40/XS
                    int iCountCharIndex = iLabelIndex + strFilter.Length;
                    // The label keeps strFilter's spelling, not the spelling found in the name.
                    strNomValue = strNomValue + strFilter + " ";
                    // Skips the spaces and equals signs after the label. If only spaces remain, the next loop stops
                    // at once and the result is just "NPD ".
                    for (int iNomCountCharIndex = iCountCharIndex; iNomCountCharIndex < tmpSplitString.Length; iNomCountCharIndex++)
                    {
                        if (tmpSplitString[iNomCountCharIndex].Equals(' ') || tmpSplitString[iNomCountCharIndex].Equals('='))
                            continue;
                        else
                        {
                            iCountCharIndex = iNomCountCharIndex;
                            break;
                        }
                    }
                    //from this label index get the string until we meet "  " or ","
                    for (int i = iCountCharIndex; i < tmpSplitString.Length; i++)
                    {
                        // The parts were split on commas, so in practice only a space or the end
                        // of the part ends the value.
                        if (tmpSplitString[i].Equals(' ') || tmpSplitString[i].Equals(','))
                            break;
                        else
                        {
                            strNomValue += tmpSplitString[i].ToString();
                        }
                    }
                    break;
                }
            }
            return strNomValue;
        }
    }
}
