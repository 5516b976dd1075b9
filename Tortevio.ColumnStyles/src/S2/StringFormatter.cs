/*
 * Builds GDI+ StringFormat objects from a ContentAlignment plus wrap, direction and trimming
 * options, and turns cell values into display text. CreateStringFormat splits the single
 * ContentAlignment into a horizontal part through GetAlignment and a vertical part through
 * GetLineAlignment. Formatted looks up the value's runtime type name in a shared table built on
 * first use, and it passes the format string only to types whose ToString takes one.
 */
using System;
using System.Drawing;

namespace Tortevio.ColumnStyles.S2
{
	internal class StringFormatter
	{
		/// <summary>
		/// Maps full type names to small codes that pick a branch in Formatted. It stays null until
		/// the first Formatted call fills it, and later calls reuse it.
		/// </summary>
		static System.Collections.Hashtable typeCodes;

		public static StringFormat CreateStringFormat( bool alignToRight, ContentAlignment ca, bool canWrap, StringTrimming trimming )
		{
			StringFormat result = CreateStringFormat( alignToRight, ca, canWrap );
			result.Trimming = trimming;
			return result;
		}

		public static StringFormat CreateStringFormat( bool alignToRight, ContentAlignment ca, bool canWrap )
		{
			StringFormat result = new StringFormat();
			
			if ( alignToRight )
				result.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			// For example, BottomRight gives an Alignment of Far and a LineAlignment of Far, while
			// MiddleLeft gives Near and Center.
			result.Alignment = GetAlignment( ca );
			result.LineAlignment = GetLineAlignment( ca );

			if ( !canWrap )
				result.FormatFlags |= StringFormatFlags.NoWrap;

			return result;
		}

		static StringAlignment GetAlignment( ContentAlignment ca )
		{
			switch ( ca )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					return StringAlignment.Near;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return StringAlignment.Center;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return StringAlignment.Far;
			}
			// A value outside the nine named positions falls back to Near, the same as a left
			// position.
			return StringAlignment.Near;
		}

		static StringAlignment GetLineAlignment( ContentAlignment ca )
		{
			switch ( ca )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					return StringAlignment.Near;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					return StringAlignment.Center;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					return StringAlignment.Far;
			}
			// An unknown value falls back to Near, the same as a top position.
			return StringAlignment.Near;
		}

		public static string Formatted( object o, string format )
		{
			if ( typeCodes == null )
			{
				System.Collections.Hashtable hashtable =
					new System.Collections.Hashtable( 34, 0.5f );
				hashtable.Add( "System.Boolean", 0 );
				hashtable.Add( "System.Byte", 1 );
				hashtable.Add( "System.Char", 2 );
				hashtable.Add( "System.DateTime", 3 );
				hashtable.Add( "System.Decimal", 4 );
				hashtable.Add( "System.Double", 5 );
				hashtable.Add( "System.Int16", 6 );
				hashtable.Add( "System.Int32", 7 );
				hashtable.Add( "System.Int64", 8 );
				hashtable.Add( "System.SByte", 9 );
				hashtable.Add( "System.Single", 10 );
				hashtable.Add( "System.String", 11 );
				hashtable.Add( "System.TimeSpan", 12 );
				hashtable.Add( "System.UInt16", 13 );
				hashtable.Add( "System.UInt32", 14 );
				hashtable.Add( "System.UInt64", 15 );
				typeCodes = hashtable;
			}
			Type type = o.GetType();
			// The table is keyed by the full type name, so an unlisted type such as Guid gets a
			// null code and plain ToString. A null o throws at GetType.
			object code = typeCodes[ type.ToString() ];
			if ( code == null )
				return o.ToString();
			switch ( (int)code )
			{
				case 0:
					// The Boolean, Char and TimeSpan cases ignore format, while the numeric and
					// DateTime cases pass it on.
					return ( (bool)o ).ToString();
				case 1:
					return ( (byte)o ).ToString( format );
				case 2:
					return ( (char)o ).ToString();
				case 3:
					return ( (DateTime)o ).ToString( format );
				case 4:
					return ( (decimal)o ).ToString( format );
				case 5:
					return ( (double)o ).ToString( format );
				case 6:
					return ( (short)o ).ToString( format );
				case 7:
					return ( (int)o ).ToString( format );
				case 8:
					return ( (long)o ).ToString( format );
				case 9:
					return ( (sbyte)o ).ToString( format );
				case 10:
					return ( (float)o ).ToString( format );
				case 11:
					// A string is returned unchanged, so format has no effect on it.
					return ( (string)o );
				case 12:
					return ( (TimeSpan)o ).ToString();
				case 13:
					return ( (ushort)o ).ToString( format );
				case 14:
					return ( (uint)o ).ToString( format );
				case 15:
					return ( (ulong)o ).ToString( format );
			}
			return o.ToString();
		}

	}
}
