/*
 * Holds a PDF colour as red, green and blue strings scaled to 0 to 1, plus a static offset list
 * for cross-reference entries.
 */
using System;
using System.Collections;

namespace Renritia.Common
{
	public class ColorSpec
	{
		private double red1;
		private double green1;
		private double blue1;
		public string red, green, blue;

		public ColorSpec()
			: this(255, 255, 255)
		{
		}

		/// <summary>
		/// Each channel is divided by 255, rounded to three places and formatted with a dot: 128
		/// gives "0.502", and the default 255 gives "1".
		/// </summary>
		public ColorSpec(uint R, uint G, uint B)
		{
			red1 = R;
			green1 = G;
			blue1 = B;
			// get the float value
			red1 = Math.Round(red1 / 255, 3);
			green1 = Math.Round(green1 / 255, 3);
			blue1 = Math.Round(blue1 / 255, 3);

			red = red1.ToString(System.Globalization.CultureInfo.InvariantCulture);
			green = green1.ToString(System.Globalization.CultureInfo.InvariantCulture);
			blue = blue1.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	internal class XrefEnteries
	{
		/// <summary>
		/// Static: each new XrefEnteries replaces this shared list.
		/// </summary>
		internal static ArrayList offsetArray;

		internal XrefEnteries()
		{
            offsetArray = new ArrayList();
		}
	}
}
