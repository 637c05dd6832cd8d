/*
 * Replaces English text with translations for the current UI culture, looking up ElementResource
 * or ControlResource by element name or by the English text itself. Any lookup that finds nothing,
 * or that throws, keeps the text already there.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Resources;

using Renritia.Common.Resources;

using Renritia.ControlLibrary;

namespace Renritia.Common
{
	public class LanguageElementResource
	{
		/// <summary>
		/// Works through each element in turn, so an exception partway through is swallowed and
		/// leaves earlier elements translated and later ones untouched.
		/// </summary>
		public void Localise(Section section)
		{
			try
			{
				if (section.Element == null)
				{
					return;
				}
				foreach (SectionElement element in section.Element)
				{
					// The name is trimmed so stray spaces around it do not stop the key from
					// matching.
					string elementName = ElementResource.ResourceManager.GetString(element.Name.Trim(), Thread.CurrentThread.CurrentUICulture);
					if (!String.IsNullOrEmpty(elementName))
					{
						element.Text = elementName;
					}
					else
					{
						element.Text = element.Text;
					}
					if (element.Enumeration != null)
					{
						SectionElementEnumeration[] enums = element.Enumeration;
						foreach (SectionElementEnumeration e in enums)
						{
							// Enumeration values are looked up ignoring letter case, and a value
							// with no entry keeps its English text.
							ElementResource.ResourceManager.IgnoreCase = true;
							string enumValue = ElementResource.ResourceManager.GetString(e.Value, Thread.CurrentThread.CurrentUICulture);
							if (!String.IsNullOrEmpty(enumValue))
							{
								e.Value = enumValue;
							}
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

		public static string GetOtherLanguageText(string englishText)
		{
			string otherLanguageText = englishText;
			try
			{
				if (!String.IsNullOrEmpty(englishText))
				{
					ElementResource.ResourceManager.IgnoreCase = true;
					string text = ElementResource.ResourceManager.GetString(englishText, Thread.CurrentThread.CurrentUICulture);
					if (!String.IsNullOrEmpty(text))
					{
						otherLanguageText = text;
					}
				}
			}
			catch (Exception)
			{
			}
			return otherLanguageText;
		}

		/// <summary>
		/// Same fallback as GetOtherLanguageText, but it reads ControlResource, so a key present
		/// only in ElementResource returns the input unchanged.
		/// </summary>
		public static string GetLanguageTextFromControlResource(string englishText)
		{
			string otherLanguageText = englishText;
			try
			{
				if (!String.IsNullOrEmpty(englishText))
				{
					ControlResource.ResourceManager.IgnoreCase = true;
					string text = ControlResource.ResourceManager.GetString(englishText, Thread.CurrentThread.CurrentUICulture);
					if (!String.IsNullOrEmpty(text))
					{
						otherLanguageText = text;
					}
				}
			}
			catch (Exception)
			{
			}
			return otherLanguageText;
		}
	}
}
