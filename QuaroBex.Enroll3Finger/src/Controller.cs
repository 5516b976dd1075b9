using System.Runtime.InteropServices;

namespace QuaroBex.Enroll3Finger
{
	/// <summary>
	/// Event source interface of EnrollTemplateControl, exposed as pure IDispatch.
	/// </summary>
	[ComVisible(true), Guid("5f983f37-6360-4fd8-8597-8e474da7a078"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __EnrollTemplateControl
	{
		[DispId(1)]
		void Click();
		[DispId(2)]
		void DblClick();
		[DispId(3)]
		void EnrollComplete();
		[DispId(4)]
		void RaiseFinger();
		[DispId(5)]
		void PlaceFinger();
		[DispId(6)]
		void EnrollError();
	}

	/// <summary>
	/// Property and method interface of EnrollTemplateControl.
	/// </summary>
	[ComVisible(true), Guid("7b032864-3eaa-4f68-84e2-a58e0033a2f9")]
	public interface _EnrollTemplateControl
	{
		[DispId(1)]
		bool Visible { [DispId(1)] get; [DispId(1)] set; }
		[DispId(2)]
		bool Enabled { [DispId(2)] get; [DispId(2)] set; }
		[DispId(3)]
		int ForegroundColor { [DispId(3)] get; [DispId(3)] set; }
		[DispId(4)]
		int BackgroundColor { [DispId(4)] get; [DispId(4)] set; }
		[DispId(5)]
		void Refresh();
		[DispId(6)]
		int EnrolledFingerBitset { [DispId(6)] get; [DispId(6)] set; }
		[DispId(7)]
		int EnrollingFingerNumber { [DispId(7)] get; [DispId(7)] set; }
		[DispId(8)]
		int EnrollingImageNumber { [DispId(8)] get; }
		[DispId(9)]
		int EnrollResult { [DispId(9)] get; }
		[DispId(10)]
		byte[] GetEnrollTemplate();
		[DispId(11)]
		byte[] GetEnrollImage(int imageNumber);
		[DispId(12)]
		string LastErrorText();
		[DispId(13)]
		int MinimumNFIQ { [DispId(13)] get; [DispId(13)] set; }
		[DispId(14)]
		void StartEnrollSequence();
		[DispId(15)]
		void StopEnrollSequence();
	}
}
