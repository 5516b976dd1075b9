/*
 * Declares the COM contract for a fingerprint reader control: an IDispatch event interface with
 * five events a host can handle, and a dispatch interface of properties and methods that callers
 * reach by dispatch ID. Both interfaces carry fixed GUIDs, so COM clients bind to these identities
 * rather than to the .NET type names. Neither interface holds state or code; an implementing class
 * supplies all behavior.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroBex.FingerReader
{
	/// <summary>
	/// InterfaceIsIDispatch makes this a pure dispatch interface, so hosts reach each event only
	/// through DispIds 1 to 5; a new event needs an ID not yet used here.
	/// </summary>
	[ComVisible(true), Guid("7ae7a940-1b1d-4861-ad8b-faabc0ed8ccc"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ToolboxItem(true)]
	public interface __FingerReadControl
	{

		[DispId(1)]
		void Click();
		[DispId(2)]
		void DblClick();
		[DispId(3)]
		void HaveImage();
		[DispId(4)]
		void ScanError();
		[DispId(5)]
		void RaiseFinger();
	}

	/// <summary>
	/// With no InterfaceType given, COM interop exposes this interface as dual by default; its GUID
	/// and DispIds are what compiled clients bind to, so changing either breaks them.
	/// </summary>
	[ComVisible(true), Guid("c74ec504-ec35-4e30-8009-1a35c9ffcfae")]
	public interface _FingerReadControl
	{
		/// <summary>
		/// Each property repeats its own DispId on both accessors, and later members keep this
		/// pattern.
		/// </summary>
		[DispId(1)]
		bool Visible
		{
			[DispId(1)]
			get;
			[DispId(1)]
			set;
		}

		[DispId(2)]
		bool Enabled
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}

		[DispId(3)]
		int ForegroundColor
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		[DispId(4)]
		int BackgroundColor
		{
			[DispId(4)]
			get;
			[DispId(4)]
			set;
		}

		[DispId(5)]
		Image BackgroundImage
		{
			[DispId(5)]
			get;
			[DispId(5)]
			set;
		}

		[DispId(6)]
		void Refresh();

		[DispId(7)]
		void StartScanning();
		[DispId(8)]
		void StopScanning();

		[DispId(9)]
		bool AutoLED
		{
			[DispId(9)]
			get;
			[DispId(9)]
			set;
		}

		[DispId(10)]
		int MinimumNFIQ
		{
			[DispId(10)]
			get;
			[DispId(10)]
			set;
		}

		[DispId(11)]
		void ClearImage();
		[DispId(12)]
		short ControlLED(bool red, bool green, bool blue);

		[DispId(13)]
		bool ControlTouch
		{
			[DispId(13)]
			get;
			[DispId(13)]
			set;
		}

		[DispId(14)]
		string SelectedSerialNumber
		{
			[DispId(14)]
			get;
			[DispId(14)]
			set;
		}

		/// <summary>
		/// TemplateSize, ImageSize, ImageXSize and ImageYSize declare only getters, so COM callers
		/// can read them but never assign them.
		/// </summary>
		[DispId(15)]
		int TemplateSize
		{
			[DispId(15)]
			get;
		}

		/// <summary>
		/// Template, ScannerImage and DisplayImage are methods rather than properties, each with
		/// its own dispatch ID.
		/// </summary>
		[DispId(16)]
		byte[] Template();
		[DispId(17)]
		byte[] ScannerImage();
		[DispId(18)]
		byte[] DisplayImage(bool invert);

		[DispId(19)]
		int ImageSize
		{
			[DispId(19)]
			get;
		}

		[DispId(20)]
		int ImageXSize
		{
			[DispId(20)]
			get;
		}

		[DispId(21)]
		int ImageYSize
		{
			[DispId(21)]
			get;
		}

		[DispId(22)]
		int IndexingLevel
		{
			[DispId(22)]
			get;
			[DispId(22)]
			set;
		}

		[DispId(23)]
		int SecurityLevel9052vs9052
		{
			[DispId(23)]
			get;
			[DispId(23)]
			set;
		}

		[DispId(24)]
		bool FingerOnSensor
		{
			[DispId(24)]
			get;
		}

		[DispId(25)]
		string SerialNumber
		{
			[DispId(25)]
			get;
		}

		[DispId(26)]
		string SerialNumberList
		{
			[DispId(26)]
			get;
		}

		[DispId(27)]
		string SDKVersion
		{
			[DispId(27)]
			get;
		}

		[DispId(28)]
		int DeviceStatus
		{
			[DispId(28)]
			get;
		}

		[DispId(29)]
		int USBKey
		{
			[DispId(29)]
			get;
		}

		[DispId(30)]
		int SecurityLevel404vs404
		{
			[DispId(30)]
			get;
			[DispId(30)]
			set;
		}

		[DispId(31)]
		int SecurityLevel404vs9052
		{
			[DispId(31)]
			get;
			[DispId(31)]
			set;
		}
		[DispId(32)]
		byte[] GetPreProcessingImage(int img_level);
		[DispId(33)]
		byte IB_comp_nfiq(byte[] image);
		[DispId(34)]
		byte[] IB_WSQCompressImage(byte[] image);
		[DispId(35)]
		byte[] IB_WSQExpandImage(byte[] compressedImage);
		[DispId(36)]
		byte[] Extract404From9456Template(byte[] template);
		[DispId(37)]
		byte[] InvertImageColor(byte[] image);
		/// <summary>
		/// Out parameters return four arrays from one call alongside the short result, so
		/// late-bound callers must pass variables by reference for them.
		/// </summary>
		[DispId(38)]
		short EnrollSingleTemplate(byte[] Img1, byte[] Img2, byte[] Img3, out byte[] Fea1, out byte[] Fea2, out byte[] Fea3, out byte[] ResultTemplate);
		/// <summary>
		/// Fea1 to Fea3 are inputs here, with the same names as the out parameters of
		/// EnrollSingleTemplate, joined by three further images.
		/// </summary>
		[DispId(39)]
		short EnrollMultiTemplate(byte[] Fea1, byte[] Fea2, byte[] Fea3, byte[] Img4, byte[] Img5, byte[] Img6, out byte[] ResultTemplate1, out byte[] ResultTemplate2);
		[DispId(40)]
		int CompareFt9052vs9052(byte[] One9052, byte[] Two9052);
		[DispId(41)]
		int CompareFt404vs404(byte[] One404, byte[] Two404);
		[DispId(42)]
		int CompareFt404vs9052(byte[] One404, byte[] Two9052);
		[DispId(43)]
		int GetIBQualityScore(byte[] image);
		[DispId(44)]
		byte[] EnhanceImage(byte[] image);

        /// <summary>
        /// Members 45 to 47 continue the numbering after EnhanceImage; a new member needs the next
        /// free ID, because a reused ID makes two members collide for late-bound callers.
        /// </summary>
        [DispId(45)]
        int ReadTimeoutSeconds
        {
            [DispId(45)]
            get;
            [DispId(45)]
            set;
        }

        [DispId(46)]
        string LastErrorMessage();

        [DispId(47)]
        bool WaitForFingerRaise
        {
            // The accessors repeat the property's dispatch ID 47; IDispatch callers resolve by
            // these IDs, so renumbering either side changes which member a late-bound call reaches.
            [DispId(47)]
            get;
            [DispId(47)]
            set;
        }
    }
}
