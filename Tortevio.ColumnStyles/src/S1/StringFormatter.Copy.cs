/*
 * Builds GDI+ StringFormat objects from a ContentAlignment plus direction, wrap and trimming
 * options, and turns boxed primitive values into text with an optional format string. The
 * four-argument CreateStringFormat builds through the three-argument form and then sets trimming.
 * GetAlignment and GetLineAlignment split the nine-way ContentAlignment into its horizontal and
 * vertical StringAlignment parts.
 */
using System;
using System.Drawing;

namespace Tortevio.ColumnStyles.S1
{
	/// <summary>
	/// Summary description for StringFormatter.
	/// </summary>
	internal class StringFormatter
	{
		#region Constructors (1)

		public StringFormatter()
		{
		}

		#endregion Constructors

		#region Public Static Methods (2)

		public static StringFormat CreateStringFormat(bool alignToRight, ContentAlignment ca, bool canWrap, StringTrimming trimming)
		{
			StringFormat sf = CreateStringFormat(alignToRight, ca, canWrap);
			sf.Trimming = trimming;
			return sf;
		}

		public static StringFormat CreateStringFormat(bool alignToRight, ContentAlignment ca, bool canWrap)
		{
			// A new StringFormat is returned on each call, and the caller is responsible for
			// disposing it.
			StringFormat sf = new StringFormat();
			// Both flags are OR-ed into FormatFlags, so they can be set together. For example,
			// MiddleRight with alignToRight true and canWrap false gives Far alignment, Center
			// line alignment, and both RightToLeft and NoWrap.
			if(alignToRight) sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			sf.Alignment = GetAlignment(ca);
			sf.LineAlignment = GetLineAlignment(ca);
			if(!canWrap) sf.FormatFlags |= StringFormatFlags.NoWrap;

			return sf;
		}

		#endregion Public Static Methods

		#region Private Static Methods (2)

		/// <summary>
		/// Maps the column part of the alignment: Left gives Near, Center gives Center and Right
		/// gives Far. Any value outside the nine named members, such as a combination of flags,
		/// falls back to Near.
		/// </summary>
		private static StringAlignment GetAlignment(System.Drawing.ContentAlignment ca)
		{
			switch(ca)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.BottomLeft:
				case ContentAlignment.MiddleLeft:
					return StringAlignment.Near;
				case ContentAlignment.TopCenter:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.MiddleCenter:
					return StringAlignment.Center;
				case ContentAlignment.TopRight:
				case ContentAlignment.BottomRight:
				case ContentAlignment.MiddleRight:
					return StringAlignment.Far;
				default:
					return StringAlignment.Near;
			}
		}

		/// <summary>
		/// Maps the row part of the alignment: Top gives Near, Middle gives Center and Bottom gives
		/// Far, with Near again as the fallback.
		/// </summary>
		private static StringAlignment GetLineAlignment(System.Drawing.ContentAlignment ca)
		{
			switch(ca)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					return StringAlignment.Near;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomRight:
				case ContentAlignment.BottomCenter:
					return StringAlignment.Far;
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleRight:
					return StringAlignment.Center;
				default:
					return StringAlignment.Near;
			}
		}

		#endregion Private Static Methods

		#region Public Static Methods (1) 

		/// <summary>
		/// Dispatches on the runtime type's full name and unboxes to that type, so a null o throws
		/// at GetType. Boolean, Char, String and TimeSpan ignore format, while the numeric types
		/// and DateTime pass it through, and an invalid pattern throws FormatException there.
		/// Anything else, enums included, uses its own ToString(). Example: a boxed double 3.5 with
		/// format "F2" gives "3.50" under a culture using '.' as its decimal separator.
		/// </summary>
		public static string Formatted(object o, string format)
		{
			Type t = o.GetType();
			switch (t.ToString())
			{
				case "System.Boolean":
					bool b; b = (bool) o; return b.ToString();
				case "System.Byte":
					byte by; by = (byte) o; return by.ToString(format);
				case "System.Char":
					char c; c = (char) o; return c.ToString();
				case "System.DateTime":
					DateTime dt; dt = (DateTime) o; return dt.ToString(format);
				case "System.Decimal":
					decimal dec; dec = (decimal) o; return dec.ToString(format); 
				case "System.Double":
					double db; db = (double) o; return db.ToString(format);
				case "System.Int16":
					short sh; sh = (short) o; return sh.ToString(format);
				case "System.Int32":
					int i; i = (int) o; return i.ToString(format);
				case "System.Int64":
					long l; l = (long) o; return l.ToString(format);
				case "System.SByte":
					sbyte sb; sb = (sbyte) o; return sb.ToString(format);
				case "System.Single":
					float f; f = (float) o; return f.ToString(format);
				case "System.String":
					string s; s = (string) o; return s.ToString();
				case "System.TimeSpan":
					TimeSpan ts; ts = (TimeSpan) o; return ts.ToString();
				case "System.UInt16":
					ushort us; us = (ushort) o; return us.ToString(format);
				case "System.UInt32":
					uint ui; ui = (uint) o; return ui.ToString(format);
				case "System.UInt64":
					ulong ul; ul = (ulong) o; return ul.ToString(format);
			}
			return o.ToString();
		}

		#endregion Public Static Methods 
	}
}
