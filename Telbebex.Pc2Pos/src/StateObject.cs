using System;
using System.Net.Sockets;
using Telbebex.Pc2Pos.Infrastructure;



namespace Telbebex.Pc2Pos
{
	///<summary>
	///  This object is for asyncrone socket connection
	///<summary>
	public class StateObject
	{
		public Socket workSocket = null;			///Current socket step
		/// <summary>
		/// The BeginReceive calls pass the literal 1024 as their length, so this value must stay
		/// equal to it.
		/// </summary>
		public const Int32 BufferSize = 1024;	///Receive buffer size
		public byte[] buffer = new byte[BufferSize]; 	///Receive buffer
	}
}
