/*
 * Builds GDI+ StringFormat objects from a ContentAlignment, a right-to-left flag and wrap and
 * trimming choices. It also turns values into text with a .NET format string. CreateStringFormat
 * maps the column of the alignment to horizontal Alignment and its row to LineAlignment through
 * GetAlignment and GetLineAlignment. The four-argument overload adds trimming on top of the
 * three-argument one. Formatted dispatches on the runtime type name of the value and passes the
 * format only to types whose ToString takes one.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Tortevio.ColumnStyles.S1
{
	internal class StringFormatter
	{
		public StringFormatter()
		{
		}

		public static StringFormat CreateStringFormat(bool alignToRight, ContentAlignment ca, bool canWrap, StringTrimming trimming)
		{
			// The base format is built first and Trimming is then set on it, so the result differs
			// from the three-argument overload only in trimming.
			StringFormat SF = CreateStringFormat(alignToRight,ca,canWrap);
			SF.Trimming=trimming;
            return SF;
		}

		public static StringFormat CreateStringFormat(bool alignToRight, ContentAlignment ca, bool canWrap)
		{
			StringFormat SF = new StringFormat();

			// Right-to-left is a flag added to FormatFlags, so Near and Far in Alignment are read
			// from the right edge.
			if (alignToRight)
			{
				SF.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}
			SF.Alignment=GetAlignment(ca);
			SF.LineAlignment=GetLineAlignment(ca);
            // A new StringFormat wraps by default, so NoWrap is added only when canWrap is false.
            if (!canWrap)
			{
                SF.FormatFlags |= StringFormatFlags.NoWrap;
			}
            return SF;
		}


		//
		// Format the passed object (o) using the report's Format Code (format).
		//
		public static string Formatted(object o, string format)
		{
			#region Table
			// Maps each full type name to a case index for the switch below; the table is rebuilt
			// on every call.
			Hashtable HashTable = new Hashtable(34,0.5f);

			HashTable.Add("System.Boolean",0);
			HashTable.Add("System.Byte",1);
			HashTable.Add("System.Char",2);
			HashTable.Add("System.DateTime",3);
			HashTable.Add("System.Decimal",4);
			HashTable.Add("System.Double",5);
			HashTable.Add("System.Int16",6);
			HashTable.Add("System.Int32",7);
			HashTable.Add("System.Int64",8);
			HashTable.Add("System.SByte",9);
			HashTable.Add("System.Single",10);
			HashTable.Add("System.String",11);
			HashTable.Add("System.TimeSpan",12);
			HashTable.Add("System.UInt16",13);
			HashTable.Add("System.UInt32",14);
			HashTable.Add("System.UInt64",15);
#endregion
			// o must not be null, since GetType is called on it. Example: a boxed int 42 has type
			// name "System.Int32", which maps to 7, so with format "D4" the result is "0042".
			Type oType = o.GetType();
			string typeName = oType.ToString();

			if (typeName!=null)
			{
				object hash = HashTable[typeName];

				if (hash!=null)
				{
					int hashInt = (int)hash;
					switch (hashInt)
					{
						// Boolean, Char, String and TimeSpan ignore format and use their plain
						// ToString.
						case 0: //System.Boolean
							return ((bool)o).ToString();
						case 1: //System.Byte
							return ((byte)o).ToString(format);
						case 2: //System.Char
							return ((char)o).ToString();
						case 3: //System.DateTime
							return ((DateTime)o).ToString(format);
						case 4: //System.Decimal
							return ((decimal)o).ToString(format);
						case 5: //System.Double
							return ((double)o).ToString(format);
						case 6: //System.Int16
							return ((short)o).ToString(format);
						case 7: //System.Int32
							return ((int)o).ToString(format);
						case 8: //System.Int64
							return ((long)o).ToString(format);
						case 9: //System.SByte
							return ((sbyte)o).ToString(format);
						case 10: //System.Single
							return ((float)o).ToString(format);
						case 11: //System.String
						{
							string str= (string)o;
							return str.ToString();
						}
						case 12: //System.TimeSpan
							return ((TimeSpan)o).ToString();
						case 13: //System.UInt16
							return ((ushort)o).ToString(format);
						case 14: //System.UInt32
							return ((uint)o).ToString(format);
						case 15: //System.UInt64
							return ((ulong)o).ToString(format);
						default:
							break;
					}
				}	
			}

			//Will only get here on an unknown type
			return o.ToString();
		}

		/// <summary>
		/// Picks horizontal alignment from the column of the content alignment: Left gives Near,
		/// Center gives Center and Right gives Far. A value matching no case, such as several flags
		/// combined, falls back to Near.
		/// </summary>
		private static StringAlignment GetAlignment(ContentAlignment ca)
		{
			switch (ca) 
			{

				case ContentAlignment.TopLeft:
					return StringAlignment.Near;
				case ContentAlignment.TopCenter:
					return StringAlignment.Center;
				case ContentAlignment.TopRight:
					return StringAlignment.Far;
					
				case ContentAlignment.MiddleLeft:
					return StringAlignment.Near;
				case ContentAlignment.MiddleCenter:
					return StringAlignment.Center;
				case ContentAlignment.MiddleRight:
					return StringAlignment.Far;

				case ContentAlignment.BottomLeft:
					return StringAlignment.Near;
				case ContentAlignment.BottomCenter:
					return StringAlignment.Center;
				case ContentAlignment.BottomRight:
					return StringAlignment.Far;
			}
			return StringAlignment.Near;
		}

		/// <summary>
		/// Picks vertical alignment from the row: Top gives Near, Middle gives Center and Bottom
		/// gives Far, with Near for any unmatched value. Example: MiddleRight gives LineAlignment
		/// Center here and Alignment Far from GetAlignment.
		/// </summary>
		private static StringAlignment GetLineAlignment(ContentAlignment ca)
		{
			switch (ca) 
			{

				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					return StringAlignment.Near;

				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
					return StringAlignment.Center;
				case ContentAlignment.MiddleRight:
					return StringAlignment.Center;

				case ContentAlignment.BottomLeft:
                    return StringAlignment.Far;
				case ContentAlignment.BottomCenter:
					return StringAlignment.Far;
				case ContentAlignment.BottomRight:
					return StringAlignment.Far;
			}
			return StringAlignment.Near;

		}
	}
}
