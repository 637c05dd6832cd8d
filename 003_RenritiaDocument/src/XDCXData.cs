/*
 * Holds a list of Field objects with a file name, and expands %name% tokens in element text.
 * AddField and Clear manage XDCXFieldslist. GetTextForElement fills tokens from the element's own
 * Value and Unit, or from other elements of the same field.
 */
using System;
using System.Collections;

namespace Renritia.Document
{
    public class XDCXData
    {
        
        private string _FileName;
        
        public void AddField(Field field) 
        {
            XDCXFieldslist.Add(field);
        }
        /// <summary>
        /// Empties the list and resets FileName to null.
        /// </summary>
        public void Clear()
        {
            XDCXFieldslist.Clear();
            if (!string.IsNullOrEmpty(_FileName))
            {
                _FileName = null;
            }
                
        }
        public string FileName
        {
            get
            {
                return _FileName;
            }
             set
            {
                 _FileName = value;
            }
        }
        public ArrayList XDCXFieldslist = new ArrayList();
        
        #region Public Methods
        /// <summary>
        /// Gets text for element.
        /// </summary>
        /// <param name="element">FieldElement.</param>
        /// <param name="field">Field.</param>
        /// <returns>Text for FieldElement.</returns>
        public string GetTextForElement(FieldElement element, Field field)
        {
            // Null or empty Text yields null.
            string text = element.Text;

            if (!string.IsNullOrEmpty(text))
            {
                int index = 0;
                int start = 0;
                while (true)
                {
                    string item, value = "";
                    index = text.IndexOf('%', start) + 1;
                    if (index == 0) break;
                    int index2 = text.IndexOf('%', index);
                    if (index2 == -1 || index == -1)
                        break;

                    item = text.Substring(index, index2 - index);
                    string previous = text;
                    // A non-empty Unit fills %unit%; an empty Unit makes "unit" a case-sensitive
                    // element-name lookup. Replace swaps every occurrence.
                    if (item.ToLower() == "value")
                        text = text.Replace("%" + item + "%", element.Value);
                    else if (item.ToLower() == "unit" && !string.IsNullOrEmpty(element.Unit))
                        text = text.Replace("%" + item + "%", element.Unit);
                    else
                    {
                        foreach (IFieldElement e in field.GetFieldElements())
                        {
                            if (item == e.Name)
                            {
                                value = e.Value;
                                text = text.Replace("%" + item + "%", value);
                                break;
                            }
                        }
                    }

                    // After a replacement, scanning restarts before the old token; otherwise the
                    // closing '%' opens the next token. E.g. "%value% %unit%" with Value "5" and
                    // Unit "rpm" gives "5 rpm".
                    start = (text == previous) ? index2 : index - 1;
                }
                // Replaces the two characters backslash-t with eight spaces.
                text = text.Replace("\\t", "        ");
                return text;
            }
            else
                return null;
        }
        #endregion

    }
}
