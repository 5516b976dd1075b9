using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Telbebex;
using Telbebex.Pc2Pos.Infrastructure;



namespace Telbebex.Pc2Pos.Infrastructure
{
	///<summary>
	///  Delegate indication for "CardSwiped" event
	///<summary>
	public delegate void CardSwipedDelegate(object sender, CardSwipedEventArgs args);
	///<summary>
	///  Delegate indication for "ErrorReceived" event
	///<summary>
	public delegate void ErrorReceivedDelegate(object sender, ErrorReceivedEventArgs args);
	///<summary>
	///  Delegate indication for "PosResultReceived" event
	///<summary>
	public delegate void PosResultReceivedDelegate(object sender, PosResultEventArgs args);

	/// <summary>
	/// Contract between the host application and a VPOS terminal. ServerIPAddress and ListenPort
	/// are the local endpoint the implementation binds to, and PosClientLAN.WaitForPos throws
	/// unless both are set. Results arrive through the events rather than return values: CardSwiped
	/// after message 0x89, PosResultReceived after 0x92, and ErrorReceived for rejected input or
	/// protocol failures. SendAmount must be given the authorization id that CardSwiped reported.
	/// </summary>
	public interface IPCPOS
	{
		#region Properties
		///<summary>
		///  Server IP address to establish server
		///<summary>
		string ServerIPAddress { get; set; }
		///<summary>
		///  Server port to establish server.
		///<summary>
		int ListenPort { get; set; }
		///<summary>
		///  Languge to be used in the PC to POS dialog.
		///<summary>
		ClientLanguage Language { get; set; }
		#endregion
		#region Events
		///<summary>
		///  Event called on "CardSwiped" event (on message 0x89)
		///<summary>
		event CardSwipedDelegate CardSwiped;
		///<summary>
		///  Event called on "ErrorReceived" event
		///<summary>
		event ErrorReceivedDelegate ErrorReceived;
		///<summary>
		///  Event called on "PosResultReceived" event (on message 0x92)
		///<summary>
		event PosResultReceivedDelegate PosResultReceived;
		#endregion
		#region Public Methods
		///<summary>
		///  Opens the listen port and waits till VPOS connection is established. 
		///  <para>
		///		returns true when connection is established.
		///	 </para>
		///  <para>
		///		returns false when any uncontrolable problem occurs
		///	 </para>
		///<summary>
		///<remarks>
		///  <para>
		///		You can also specify Port and ServerIP then VPOS will also try to establish a connection to you.
		///		( You need to wait till "CardSwiped" event is called to send "SendAmount" method )
		///	 </para>
		///</remarks>
		bool WaitForPos();
		///<summary>
		///  This method will send an amount to VPOS and VPOS will try to process this amount.
		///  When VPOS gets transaction result "PosResultReceived" event will be rised.
		///  <para>
		///	  returns false when any uncontrolable problem occurs
		///  </para>
		///  <para>
		///	  returns true when VPOS accepts the amount
		///  </para>
		///</summary>
		///<remarks>
		///	 If you want to process shared transaction you can call SendAmount method with 
		///	 stated amount and each share with commas.
		///	     e.g: amount = "100000,50000,50000"
		///	 In that case first value is amount, others are shares 
		///	 and shares sum value should be equal to amount.
		///</remarks>
		bool SendAmount(String amount, String authorizationId);

		///<summary>
		/// This method will do the same thing with one previous "SendAmount" method
		///</summary>
		///<remarks>
		///  Please check other overload of SendAmount method
		///</remarks>
		bool SendAmount(List<String> amount, String authorizationId);
		#endregion
	}
}
