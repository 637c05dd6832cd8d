/*
 * Translates element text into the current UI culture using the ElementResource string table. The
 * public FieldElement overload rewrites Text in place, and also Value unless it parses as a
 * number. Each goes through a private helper that splits the string on '%' and looks up only the
 * parts outside %...% pairs, so placeholders such as %1% pass through unchanged.
 * GetOtherLanguageText instead looks up the whole string as one key. Both public methods swallow
 * every exception, and text whose key is missing is left as it was.
 */
using Renritia.Common.Resources;

namespace Document
{
    using System;
    using System.Globalization;
    using System.Threading;
    using Renritia.Document;

    /// <summary>
    /// Language Report Text
    /// </summary>
    public class LanguageReportText
    {
        /// <summary>
        /// Get Language Text from ElementResource
        /// </summary>
        public static void GetLanguageText(Renritia.Document.FieldElement element)
        {
            // Any exception is swallowed, so Text may already be rewritten when a later step
            // fails.
            try
            {
                // get language text for text
                if (element != null && !string.IsNullOrEmpty(element.Text))
                {
                    element.Text = GetLanguageText(element.Text);
                }

                // get language text for value if it is not a number
                float objNumber;
                // NumberStyles.Any with the invariant culture means values like "3.5" or "1,000"
                // stay as they are, while "High" is looked up.
                if ((!string.IsNullOrEmpty(element.Value)) &&
                    (!float.TryParse(element.Value, 
                                     NumberStyles.Any, 
                                     CultureInfo.InvariantCulture, 
                                     out objNumber)))
                {
                    element.Value = GetLanguageText(element.Value);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// get language text from string
        /// </summary>
        private static string GetLanguageText(string englishText)
        {
            // For null or empty input the method returns string.Empty.
            string strInputTexts = englishText;
            string strOutputTexts = string.Empty;
            
            // Retreive resource file of string 
            if (!string.IsNullOrEmpty(englishText))
            {
                // split text by %
                string[] strSplitedTexts = strInputTexts.Split(new char[]{'%'});
                
                // IgnoreCase is set on the shared ResourceManager, so it also affects every other
                // lookup made through it.
                ElementResource.ResourceManager.IgnoreCase = true;

                // Even indexes lie outside %...% pairs; odd indexes are placeholder names and are
                // skipped. Example: "Speed %1% km" splits into "Speed ", "1" and " km", and only
                // indexes 0 and 2 are looked up.
                for (int count = 0; count < strSplitedTexts.Length; count += 2)
                {
                    string strContentText = strSplitedTexts[count].Trim();
                    // This removes the two-character sequence backslash-t, not a tab character,
                    // and then any colons at either end, so "Speed:" is looked up as "Speed".
                    strContentText = strContentText.Replace("\\t", string.Empty);
                    strContentText = strContentText.Trim(new char[] { ':' });

                    if (!string.IsNullOrEmpty(strContentText))
                    {
                        int iIndex = strContentText.IndexOf("\\C");
                        // test if more than one resource code in between
                        if ((iIndex > 0) && (iIndex < strContentText.Length - 2))
                        {
                            string[] strResourceTexts = strContentText.Split(new string[] {"\\C"}, StringSplitOptions.None);
                            for (int iD = 0; iD < strResourceTexts.Length; iD++)
                            {
                                string strResText = strResourceTexts[iD].Trim();
                                if (!string.IsNullOrEmpty(strResText))
                                {
                                    // A missing key gives null, so that part keeps its English
                                    // text.
                                    string strText = ElementResource.ResourceManager.GetString(
                                        strResText, Thread.CurrentThread.CurrentUICulture);
                                    if (!string.IsNullOrEmpty(strText))
                                    {
                                        // replace value
                                        strResourceTexts[iD] = strResourceTexts[iD].Replace(strResText, strText);
                                    }
                                }
                            }
                            
                            // The rebuilt text comes from the trimmed content and replaces the
                            // whole segment, so any spaces or colons at the segment's ends are
                            // dropped.
                            string strStrippedContent = string.Empty;
                            // concatenate the results
                            for (int jD = 0; jD < strResourceTexts.Length; jD++)
                            {
                                // Rejoining puts \C back between parts, so "A\CB\CC" comes out
                                // as "A'\CB'\CC'".
                                if (jD < strResourceTexts.Length - 1)
                                {
                                    strStrippedContent += strResourceTexts[jD] + "\\C";
                                }
                                else
                                {
                                    strStrippedContent += strResourceTexts[jD];
                                }
                            }
                            
                            // replace back the value to input string array
                            strSplitedTexts[count] = strStrippedContent;
                            
                            // continue with another split variable
                            continue;
                        }
                    }
                    
                    // On the single-key path, the whole trimmed segment with its \C markers
                    // removed is one resource key.
                    strContentText = strContentText.Replace("\\C", string.Empty);
                    strContentText = strContentText.Trim(new char[] { ':' });
                    strContentText = strContentText.Trim();

                    if (!string.IsNullOrEmpty(strContentText))
                    {
                        string strRepText = ElementResource.ResourceManager.GetString(
                            strContentText, Thread.CurrentThread.CurrentUICulture);
                        // The translation is substituted inside the untrimmed segment, so
                        // surrounding spaces survive. If the cleaned key no longer appears there
                        // character for character, the segment stays unchanged.
                        if (!string.IsNullOrEmpty(strRepText))
                        {
                            // replace value
                            strSplitedTexts[count] = strSplitedTexts[count].Replace(strContentText, strRepText);
                        }
                    }
                }
                
                // concatenate the results
                for (int count = 0; count < strSplitedTexts.Length; count++)
                {
                    // Odd segments are wrapped in % again, so placeholders come back as they went
                    // in.
                    if (count % 2 == 0)
                    {
                        strOutputTexts += strSplitedTexts[count];
                    }
                    else
                    {
                        strOutputTexts += string.Format("%{0}%", strSplitedTexts[count]);
                    }
                }
            }
            return strOutputTexts;
        }

        /// <summary>
        /// Get Other language text
        /// </summary>
        public static string GetOtherLanguageText(string englishText)
        {
            // The input is returned unchanged when the key is missing, the resource is empty or
            // the lookup throws.
            string strReturn = englishText;
            try
            {
                if (!string.IsNullOrEmpty(englishText))
                {
                    ElementResource.ResourceManager.IgnoreCase = true;

                    string strTemp = ElementResource.ResourceManager.GetString(englishText,
                                                                 Thread.CurrentThread.CurrentUICulture);

                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        strReturn = strTemp;
                    }
                }
            }
            catch (System.Exception)
            {

            }
            return strReturn;
        }
    }
}
