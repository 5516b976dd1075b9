using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using System.Threading;
using BioNetACSLib; 
using System.Runtime.CompilerServices;

namespace QuaroBex.FingerReader
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("58011390-7E40-4D4D-AB27-9BAFB19879E9"),
     ComSourceInterfaces(typeof(__FingerReadControl)),
     ToolboxItemAttribute(true),
     ComClass("58011390-7E40-4D4D-AB27-9BAFB19879E9",
                "c74ec504-ec35-4e30-8009-1a35c9ffcfae",
                "7ae7a940-1b1d-4861-ad8b-faabc0ed8ccc")]
    public partial class FingerReadControl : UserControl, _FingerReadControl, IObjectSafety
    {
        #region COM GUIDs
        // These  GUIDs provide the COM identity for this class 
        // and its COM interfaces. If you change them, existing 
        // clients will no longer be able to access the class.
        public const string ClassId = "58011390-7E40-4D4D-AB27-9BAFB19879E9";
        public const string InterfaceId = "c74ec504-ec35-4e30-8009-1a35c9ffcfae";
        public const string EventsId = "7ae7a940-1b1d-4861-ad8b-faabc0ed8ccc";
        #endregion
        #region Component Category Registration

        [ComRegisterFunction()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        static void Register(Type t)
        {
            ComRegistration.RegisterControl(t);
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComUnregisterFunction()]
        static void Unregister(Type t)
        {
            ComRegistration.UnregisterControl(t);
        }
        #endregion

        #region COM Registration

        #region Event - Click

        /// <summary>
        /// Represents the method that will handle the <see cref="Click"/> event of an <see cref="FingerReadControl"/>.
        /// </summary>
        public delegate void ClickEventHandler();

        /// <summary>
        /// Occurs when the control is clicked.
        /// </summary>
        public new event ClickEventHandler Click;

        private void FingerReadControl_Click(object sender, System.EventArgs e)
        {
            if (Click != null) { Click(); }
        }
        #endregion

        #region Event - DblClick

        /// <summary>
        /// Represents the method that will handle the <see cref="DblClick"/> event of an <see cref="FingerReadControl"/>.
        /// </summary>
        public delegate void DblClickEventHandler();

        /// <summary>
        /// Occurs when the control is double-clicked.
        /// </summary>
        public new event DblClickEventHandler DblClick;

        private void FingerReadControl_DblClick(object sender, System.EventArgs e)
        {
            if (DblClick != null) { DblClick(); }
        }
        #endregion

        #region Visible Property

        /// <summary>
        /// Gets or sets a value indicating whether the control and all its children are displayed.
        /// </summary>
        /// <returns>
        ///     true if the control and all its children are displayed; otherwise, false.
        /// </returns>
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        #endregion

        #region Enabled Property

        /// <summary>
        /// Gets or sets a value indicating whether the control is enabled.
        /// </summary>
        /// <returns>
        ///     true if the control is enabled; otherwise, false.
        /// </returns>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        #endregion

        #region Color Properties

        /// <summary>
        /// Gets or sets the foreground color of the control.
        /// </summary>
        /// <returns>
        ///     The foreground <see cref="System.Drawing.Color"/> of the control.
        /// </returns>
        public int ForegroundColor
        {
            get { return ActiveXControlHelpers.GetOleColorFromColor(base.ForeColor); }
            set { base.ForeColor = ActiveXControlHelpers.GetColorFromOleColor(value); }
        }

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        /// <returns>
        ///     A <see cref="System.Drawing.Color"/> that represents the background color of the control. 
        ///     The default is the value of the <see cref="System.Windows.Forms.Control.DefaultBackColor"/> property.
        /// </returns>
        public int BackgroundColor
        {
            get { return ActiveXControlHelpers.GetOleColorFromColor(base.BackColor); }
            set { base.BackColor = ActiveXControlHelpers.GetColorFromOleColor(value); }
        }

        #endregion

        #region Background Image

        /// <summary>
        /// Gets or sets the background image displayed in the control.
        /// </summary>
        /// <value></value>
        ///<remarks>
        /// <para>Setting the background image of a control is not supported in .NET.</para>
        /// <para>As a result you will not be able to set the background image of this control. If you require this functionality you should use a PictureBox instead.</para>
        /// </remarks>
        public override Image BackgroundImage
        {
            get { return null; }
            set
            {
                if (value != null)
                {
                    MessageBox.Show("Setting the background image of an Interop UserControl is not supported, please use a PictureBox instead.", "Information");
                }
                base.BackgroundImage = null;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
        }
        #endregion
        #endregion

        public FingerReadControl()
        {
            InitializeComponent();

            this.DoubleClick += new System.EventHandler(FingerReadControl_DblClick);
            base.Click += new System.EventHandler(FingerReadControl_Click);
            this.LostFocus += FingerReadControl_LostFocus;
            this.ControlAdded += new ControlEventHandler(FingerReadControl_ControlAdded);
            this.OnCreateControl();
            UserControlInit();

        }

        private void FingerReadControl_LostFocus(object sender, EventArgs e)
        {
            // When the InteropForm loses focus set the focus on the ActiveX control.
            ActiveXControlHelpers.HandleFocus(this);
        }
        #region WmSetFocusMonitoring

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            //The COM host does not fire Enter event if the focus is set by inner child controls accessed their handle API directly.
            if (m.Msg == 0x7)   // WM_SETFOCUS
            {
                OnEnter(EventArgs.Empty);   // Fire Enter event to the client
            }
            else if (m.Msg == 0x210)   // WM_PARENTNOTIFY
            {
                if (m.WParam.ToInt32() == 0x201 || m.WParam.ToInt32() == 0x204)  // WM_LBUTTONDOWN || WM_RBUTTONDOWN
                {
                    if (!this.ContainsFocus)
                        OnEnter(EventArgs.Empty);
                }
            }
            else if (m.Msg == 0x02)  // WM_DESTROY
            {
                if (!this.IsDisposed && !this.Disposing)
                    this.Dispose();
            }
            base.WndProc(ref m);
        }

        #endregion
        #region Validation
        /// <summary>
        /// This handler is wired up to the ControlAdded event
        /// </summary>
        private void FingerReadControl_ControlAdded(object sender, ControlEventArgs e)
        {
            ActiveXControlHelpers.WireUpHandlers(e.Control, ValidationHandler);
        }

        /// <summary>
        /// This handler is added to any child controls of the UserControl when added
        /// </summary>
        internal void ValidationHandler(object sender, EventArgs e)
        {
            if (this.ContainsFocus) return; //this event is raised every time the UserControl gets focus.

            //raise the core .net leave event here as ValidateActiveControl expects the focus to be
            //outside whole realm of the UserControl.

            OnLeave(e);

            if (CausesValidation)
            {
                //here we perform the classic validation introduced in .net 1.1
                CancelEventArgs eArg = new CancelEventArgs();
                OnValidating(eArg);
                if (eArg.Cancel && this.ActiveControl != null)
                {
                    this.ActiveControl.Focus();
                    return;
                }
                OnValidated(e);
            }

        }
        #endregion

        // Set your security level using an enumeration value
        public enum ObjectSafetyOptions
        {
            INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001,
            INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002,
            INTERFACE_USES_DISPEX = 0x00000004,
            INTERFACE_USES_SECURITY_MANAGER = 0x00000008
        }        //ObjectSafety

      
        public int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            ObjectSafetyOptions m_options = ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_CALLER | ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_DATA;

            pdwSupportedOptions = (int)m_options;
            pdwEnabledOptions = (int)m_options;
            return 0;
        }//GetInterfaceSafetyOptions


        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return 0;
        }//SetInterfaceSafetyOptions

        [DefaultValue(true)]
        public bool AutoLED { get; set; }

        [DefaultValue(5)]
        public int MinimumNFIQ { get; set; }

        [DefaultValue(true)]
        public bool WaitForFingerRaise { get; set; }

        public delegate void HaveImageEventHandler();

        public event HaveImageEventHandler HaveImage;

        public delegate void ScanErrorEventHandler();

        public event ScanErrorEventHandler ScanError;

        public delegate void RaiseFingerEventHandler();
        public event RaiseFingerEventHandler RaiseFinger;

        //Java call wrapper.
        private void FingerReadControl_HaveImage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(FingerReadControl_HaveImage));
                return;
            }

            if (HaveImage != null)
            {
                HaveImage();
            }
        }

        //Java call wrapper.
        private void FingerReadControl_ScanError()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(FingerReadControl_ScanError));
                return;
            }

            if (ScanError != null)
            {
                ScanError();
            }
        }

        //Java call wrapper
        private void FingerReadControl_RaiseFinger()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(FingerReadControl_RaiseFinger));
                return;
            }

            if (RaiseFinger != null)
            {
                RaiseFinger();
            }
        }

        // initialization for the control
        private void UserControlInit()
        {
            //initialize clased/forms variables

            AutoLED = true; //default
            MinimumNFIQ = 5;
            ReadTimeoutSeconds =60;
            WaitForFingerRaise = true;
            BioNetACSDLL._AlgoInit();
            goodImage = new byte[BioNetACSDLL._GetImgSize()];
            rawBitmapBits = new byte[BioNetACSDLL._GetImgSize() * 3];
            imageWidth = BioNetACSDLL._GetImgWidth();
            imageHeight = BioNetACSDLL._GetImgHeight();

        }

        //used for tracking calls to Java, so as not to notify when not needed by java.
        private int lastScanStatus = -1;
        private string lastErrorMessage = "";

        //return 9456 byte Template
        public byte[] Template()
        {
            byte[] ret = null;
            if (goodImage != null)
            {
                ret = new byte[9456];
                int statRet = BioNetACSDLL._ExtractFt(goodImage, ret);
                if (statRet <= 0) ret = null;
            }
            return ret;
        }

        //Java interface
        //Version 1: return byte[] of scanner image
        public byte[] ScannerImage()
        {
            return goodImage;
        }//ScanImage

        //Java interface
        //Version 2: return byte[] of rotated scanner image
        public byte[] DisplayImage(bool invert)
        {
            return BioNetACSDLL._RotateImage(goodImage, invert);
        }//DispayImage

        #region Constant Properties
        //Java interface
        public int ImageSize { get { return 101376; } }

        public int ImageXSize { get { return 352; } }

        public int ImageYSize { get { return 352; } }
        #endregion

        //Java interface
        public void StartScanning()
        {
            if (_scanInProgress)
            {
                return;
            }

            _scanInProgress = true;
            goodImage = null;
            lastScanStatus = -1;

            Thread previousThread = scanThread;
            scanThread = new Thread(new ThreadStart(() =>
            {
                // let a stopped scan release the scanner first
                if (previousThread != null) previousThread.Join();
                ScanThread();
            }));
            scanThread.IsBackground = true;
            scanThread.Start();
        }//StartScanning

        //Java interface
        public void StopScanning()
        {
            if (!_scanInProgress)
            {
                return;
            }

            _scanInProgress = false;
        }//StopScanning

        //Java interface
        public string SerialNumber
        {
            get
            {
                if (DesignMode)
                {
                    return "-";
                }

                return BioNetACSDLL._GetUSN();
            }
        }

        //Java interface
        public string SDKVersion
        {
            get 
            {
                if (DesignMode)
                {
                    return "-";
                }

                return BioNetACSDLL._GetSDKVersion(); 
            }
        }

        //Java interface
        public int USBKey
        {
            get 
            {
                if (DesignMode)
                {
                    return 0;
                }

                return BioNetACSDLL._GetUSBKey(); 
            }
        }

        //Java interface
        /// <summary>
        /// Get/set FAR target for 404 q 404 comparison
        /// </summary>
        public int SecurityLevel404vs404
        {
            get { return BioNetACSDLL._GetSecurityLevel404vs404(); }
            set { BioNetACSDLL._PutSecurityLevel404vs404(value); }
        }//SecurityLevel404vs404

        //Java interface
        /// <summary>
        /// Get/set FAR target for 404 q 9052 comparison
        /// </summary>
        public int SecurityLevel404vs9052
        {
            get { return BioNetACSDLL._GetSecurityLevel404vs9052(); }
            set { BioNetACSDLL._PutSecurityLevel404vs9052(value); }
        }//SecurityLevel404vs9052

        //Java interface: simple version of NFIQ using image
        public byte IB_comp_nfiq(byte[] image)
        {
            return BioNetACSDLL._IB_comp_nfiq(image);
        }//IB_comp_nfiq

        //Java interface
        /// <summary>
        /// Wrapper for WSQ compression of a scanner image
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public byte[] IB_WSQCompressImage(byte[] image)
        {
            return BioNetACSDLL._IB_WSQCompressImage(image);
        }//WSQCompress

        //Java interface
        /// <summary>
        /// Wrapper for WSQ expansion of a compressed scanner image
        /// </summary>
        /// <param name="compressedImage"></param>
        /// <returns></returns>
        public byte[] IB_WSQExpandImage(byte[] compressedImage)
        {
            return BioNetACSDLL._IB_WSQExpandImage(compressedImage);
        }//WSQExpand

        //Java interface
        /// <summary>
        /// Creates a 404 byte Template from a 9456 byte Template
        /// </summary>
        /// <param name="p9456"></param>
        public byte[] Extract404From9456Template(byte[] p9456)
        {
            return BioNetACSDLL._Extract404From9456Template(p9456);
        }//Extract404From9456Template

        //Java interface
        /// <summary>
        ///Inverts a scanner image
        /// </summary>
        /// <param name="image">
        /// raw image from scanner
        /// </param>
        public byte[] InvertImageColor(byte[] image)
        {
            byte[] newImage = new byte[101376];
            System.Array.Copy(image, newImage, image.Length);  //maintain original image
            BioNetACSDLL._InvertImage(newImage);
            return newImage;
        }

        //Java interface
        /// <summary>
        /// Extract a 9052 template from 3 scanner images
        /// </summary>
        /// <param name="Img1">1 of 3</param>
        /// <param name="Img2">2 of 3</param>
        /// <param name="Img3">3 of 3</param>
        /// <param name="Fea1">output 1 of 3</param>
        /// <param name="Fea2">output 2 of 3</param>
        /// <param name="Fea3">output 3 of 3</param>
        /// <param name="ResultTemplate">output resultant 9052 byte Template</param>
        /// <returns>matching threshold value</returns>
        public Int16 EnrollSingleTemplate(byte[] Img1, byte[] Img2, byte[] Img3, out byte[] Fea1, out byte[] Fea2, out byte[] Fea3, out byte[] ResultTemplate)
        {
            Fea1 = new byte[9456];
            Fea2 = new byte[9456];
            Fea3 = new byte[9456];
            ResultTemplate = new byte[9456];
            return BioNetACSDLL._Enroll_SingleTemplate(Img1, Img2, Img3, Fea1, Fea2, Fea3, ResultTemplate);
        }//EnrollSingleTemplate

        //Java interface
        /// <summary>
        /// Extract two 9052 templates from 6 scanner images
        /// </summary>
        /// <param name="Fea1">1 of 6</param>
        /// <param name="Fea2">2 of 6</param>
        /// <param name="Fea3">3 of 6</param>
        /// <param name="Img4">4 of 6</param>
        /// <param name="Img5">5 of 6</param>
        /// <param name="Img6">6 of 6</param>
        /// <param name="ResultTemplate1">First 9052 output</param>
        /// <param name="ResultTemplate2">Second 9052 output</param>
        /// <returns>matching threshold value</returns>
        public Int16 EnrollMultiTemplate(byte[] Fea1, byte[] Fea2, byte[] Fea3, byte[] Img4, byte[] Img5, byte[] Img6, out byte[] ResultTemplate1, out byte[] ResultTemplate2)
        {
            ResultTemplate1 = new byte[9456];
            ResultTemplate2 = new byte[9456];
            return BioNetACSDLL._Enroll_MultiTemplate(Fea1, Fea2, Fea3, Img4, Img5, Img6, ResultTemplate1, ResultTemplate2);
        }//EnrollMultiTemplate

        //Java interface
        /// <summary>
        /// Compare two 9052 fingerprint Templates
        /// </summary>
        /// <param name="One9052">9052 Template</param>
        /// <param name="Two9052">9052 Template</param>
        /// <returns>Match score given threshold value of 9</returns>
        public int CompareFt9052vs9052(byte[] One9052, byte[] Two9052)
        {
            return BioNetACSDLL._CompareFt9052vs9052(One9052, Two9052);
        }//CompareFt9052vs9052

        //Java interface
        /// <summary>
        /// Compare two 404 fingerprint Templates
        /// </summary>
        /// <param name="One404">404 Template</param>
        /// <param name="Two404">404 Template</param>
        /// <returns>Match score given threshold value of 90</returns>
        public int CompareFt404vs404(byte[] One404, byte[] Two404)
        {
            return BioNetACSDLL._CompareFt404vs404(One404, Two404);
        }//CompareFt404vs404

        //Java interface
        /// <summary>
        /// Compare a 404 fingerprint Template with a 9052 fingerprint Template
        /// </summary>
        /// <param name="One404">404 Template</param>
        /// <param name="Two9052">9052 Template</param>
        /// <returns>Match score given threshold value of 1.5</returns>
        public int CompareFt404vs9052(byte[] One404, byte[] Two9052)
        {
            return BioNetACSDLL._CompareFt404vs9052(One404, Two9052);
        }//CompareFt404vs9052

        //Java interface
        /// <summary>
        /// Get Nfiq Score given scanner image.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public int GetIBQualityScore(byte[] image)
        {
            return BioNetACSDLL._GetIBQualityScore(image);
        }//GetIBQualityScore

        //Java interface
        /// <summary>
        /// Enhance quality of scanner image.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public byte[] EnhanceImage(byte[] image)
        {
            return BioNetACSDLL._EnhanceImage(image);
        }//EnhanceImage
        //Java interface
        [DefaultValue(60)]
        public int ReadTimeoutSeconds { get; set; }

        #region private scanner methods
        // Scan state, cleared to stop the background scan
        private bool _scanInProgress;
        
        //exposed method for thread state
        public String LastErrorMessage()
        {
            return lastErrorMessage;
        }//LastErrorMessage

        //Java interface
        /// <summary>
        /// Retrieve an image of the given pre-processing level
        /// </summary>
        public byte[] GetPreProcessingImage(int img_level)
        {
            return BioNetACSDLL._GetPreProcessingImage(img_level);
        }//GetPreProcessingImage

        // Get the actual scanner image
        private byte[] goodImage;

        // Background scanning thread
        private Thread scanThread = null;

        // dimensions of scanner image
        private int imageWidth;
        private int imageHeight;
        private byte[] rawBitmapBits;

        // for blinking finger scanner LED
        private const int BlinkFrequency = 2;
        private int blinkCounter;

        // Scan for a finger:
        // 1) Wait for finger to be placed on the scanner
        // 2) Attempt to get a good scan
        // 3) Wait for finger to be removed
        private void ScanThread()
        {
            try
            {
                RunScanThread();
            }
            catch (Exception ex)
            {
                ShowError("Problem from scan thread: " + ex.Message);
            }
            if (scanThread == Thread.CurrentThread) _scanInProgress = false;
        }//ScanThread

        // True while this thread is the current scan and scanning is wanted
        private bool ScanActive()
        {
            return _scanInProgress && scanThread == Thread.CurrentThread;
        }

        #region public scanner methods

        //Java interface
        /// <summary>
        /// Indicates the raw image from the scanner has been acquired
        /// </summary>
        /// <returns>
        /// 0 if scanner does not detect a finger
        /// 1 if scanner detects finger, but raw image does not pass quality filtering
        /// 2 if scanner acquires adequate raw scanner image
        /// 3 if scanner is having an error
        /// 4 if fingerprint sensor is locked
        /// </returns>
        public int DeviceStatus
        {
            get 
            {
                if (DesignMode)
                {
                    return 0;
                }

                return BioNetACSDLL._GetDeviceStatus(); 
            }
        }//DeviceStatua

        //Java interface
        /// <summary>
        /// Represents a list of serial numbers of all the connected BioNetAcs USB devices
        /// </summary>
        /// <returns>
        /// Returns a string value representing the list of serial numbers
        /// </returns>
        public string SerialNumberList
        {
            get 
            {
                if (DesignMode)
                {
                    return "-";
                }

                return  BioNetACSDLL._GetUSNList(); 
            }
        }//SerialNumberList

        //This is an open/close combination
        //Used for diagnostic purposes only.
        public bool FingerOnSensor
        {
            get
            {
                if (DesignMode)
                {
                    return false;
                }

                bool found = false;
                if (_scanInProgress)
                {
                    //it's alive!
                    found = (lastScanStatus >= 1);
                }
                else if (OpenScanner())
                {
                    byte[] scanImage = new byte[BioNetACSDLL._GetImgSize()];
                    int ret = BioNetACSDLL._GetNetAccessImage(scanImage);
                    if (ret >= 1)
                    {
                        found = true;       
                    }//if a finger is detected
                    BioNetACSDLL._CloseNetAccessDevice();
                }//if the device is opened
                return found;
            }//get
        }//FingerOnSensor

        //Java interface
        /// <summary>
        /// Set or retrieve the indexing level of the matching engine
        /// </summary>
        public int IndexingLevel { get { return BioNetACSDLL._GetIndexingLevel(); } set { BioNetACSDLL._PutIndexingLevel(value); } }

        //Java interface
        /// <summary>
        /// Set or retrieve the security level of the matching engine
        /// Higher values return fewer matches
        /// </summary>
        public int SecurityLevel9052vs9052 {get {return BioNetACSDLL._GetSecurityLevel9052vs9052();} // Default 9
            set{BioNetACSDLL._PutSecurityLevel9052vs9052(value);} }
        #endregion

        #endregion

        //Java interface
        public bool ControlTouch { get; set; }

        //Java interface
        /// <summary>
        /// Allows control of the color of the LED
        /// </summary>
        /// <param name="red">true to turn on red</param>
        /// <param name="green">true to turn on green</param>
        /// <param name="blue">true to turn on blue</param>
        public Int16 ControlLED(bool red, bool green, bool blue)
        {
            bool opened = _scanInProgress ? true : OpenScanner();
            Int16 ret = 0;
            if (opened)
            {
                ret = BioNetACSDLL._ControlLED(red, green, blue);
                if (!_scanInProgress)
                {
                    BioNetACSDLL._CloseNetAccessDevice();
                }
            }
            return ret;
        }//ControlLED

        //Java interface
        /// <summary>  
        /// Sets SerialNumber before you start to scan with StartScanning()
        /// IF you have multiple scanners attached
        /// </summary>
        public string SelectedSerialNumber { get; set; }

        //Java interface.
        /// <summary>
        /// Represents the size of the template generated from the image.
        /// </summary>
        /// <returns>
        /// 9456 if generating 9052; 404 if generating 404
        /// </returns>
        public int TemplateSize { get {return 9456;} }

        //returns a bool so that the result can be
        //passed back to java.
        private bool OpenScanner()
        {
            bool gotit = false;
            int ret = 0;
            if (SelectedSerialNumber == null || SelectedSerialNumber.Length == 0)
            {
                ret = BioNetACSDLL._OpenNetAccessDevice();
            }
            else
            {
                ret = BioNetACSDLL._OpenNetAccessDeviceByUSN(SelectedSerialNumber);
            }
            if (ret > 0)
            {
                gotit = true;
                BioNetACSDLL._ControlTOUCH(ControlTouch);
            }
            return gotit;
        }//OpenScanner

        //Java interfaces
        public void ClearImage()
        {
            byte[] blankImage = new byte[imageHeight * imageWidth];
            Array.Clear(blankImage, 0, blankImage.Length);
            Bitmap emptyBitmap = CreateBitmap(blankImage, rawBitmapBits, imageWidth, imageHeight, false);
            pbFingerprint.Image = emptyBitmap;
            goodImage = null;
        }//ClearImage

          
        #region private methods
        //common error display method
        private void  ShowError(string errorMessage)
        {
 	        lastErrorMessage = errorMessage;
            FingerReadControl_ScanError();
        }//ShowError

        private void RunScanThread()
        {
            if (!OpenScanner())
            {
                ShowError("Failed to connect to USB scanner.");
                return;
            }

            DateTime startTime = DateTime.Now;
            // we will fetch the unadulterated raw image
            byte[] scanImage = new byte[101376];

            try
            {

                bool foundImage = false;
                while (ScanActive() && !foundImage)
                {
                    this.BlinkLED(false, false, true);
                    int ret = BioNetACSDLL._GetNetAccessImage(scanImage);
                    if (ret < 0)
                    {
                        ShowError("Scanner image acquire fail");
                        _scanInProgress = false;
                    }
                    else if (ret >= 0 && ret <= 4)
                    {
                        // 0 = no scan
                        // 1 = no finger scan
                        // 2 = raw image success
                        // 3 = scanner error
                        // 4 = locked
                        switch (ret)
                        {
                            case 3:
                            case 4:
                                break;
                            case 2:
                                // evaluate NFIQ
                                if (this.NFIQGood(scanImage))
                                {
                                    goodImage = scanImage;
                                    foundImage = true;
                                }
                                else
                                {
                                    ret = 1;
                                }
                                break;
                        }
                    }
                    lastScanStatus = ret;

                    // Update preview with rotated image 
                    Bitmap bmp = this.CreateBitmap(scanImage, rawBitmapBits, imageWidth, imageHeight, foundImage);
                    this.Invoke(new System.Windows.Forms.MethodInvoker(() => { pbFingerprint.Image = bmp; }));

                    if (!ControlTouch)
                    {
                        // timeout if no scan found
                        if (ReadTimeoutSeconds > 0)
                        {
                            TimeSpan timeDiff = DateTime.Now - startTime;
                            if (timeDiff.TotalSeconds > ReadTimeoutSeconds)
                            {
                                ShowError("Read timeout");

                                //clean up scanner before closing activity.
                                if (this.AutoLED)
                                {
                                    BioNetACSDLL._ControlLED(true, false, false);
                                }

                                _scanInProgress = false;
                            }
                        }
                    }//if !ControlTouch
                } //while true
                // done searching for a good scan
                // wait for finger removal
                scanImage = new byte[101376];
                bool fingerPresent = true;
                bool indicateFingerLift = true;
                while (ScanActive() && fingerPresent && WaitForFingerRaise)
                {
                    this.BlinkLED(true, true, false);

                    int ret = BioNetACSDLL._GetNetAccessImage(scanImage);
                    if (ret < 1)
                    {
                        fingerPresent = false;
                    }
                    else
                    {
                        if (indicateFingerLift)
                        {
                            indicateFingerLift = false;
                            this.FingerReadControl_RaiseFinger();
                        }
                    }//fi (ret ...)                    
                } //while true

                if (foundImage && this.AutoLED)
                {
                    BioNetACSDLL._ControlLED(false, true, false);
                }
            }
            finally
            {
                BioNetACSDLL._CloseNetAccessDevice();
            }

            if (goodImage != null && scanThread == Thread.CurrentThread)
            {
                _scanInProgress = false;
                this.FingerReadControl_HaveImage();
            }
        }

        private bool NFIQGood(byte[] scanImage)
        {
            bool good = true;

            // Evaluate NFIQ quality.
            // If the NFIQ isn't consistently less than MinimumNFIQ (indicating
            // better quality), calling code won't get an image except for really
            // bad values of MinimumNFIQ.
            if (this.MinimumNFIQ < 5)
            {
                good = false;
                byte nfiqScore = BioNetACSDLL._IB_comp_nfiq(scanImage);
                if (nfiqScore > 0 && nfiqScore <= this.MinimumNFIQ)
                {
                    good = true;
                }
            }//if NFIQ is important

            return good;
        }//NFIQGood

        private Bitmap CreateBitmap(byte[] rawImage, byte[] rawBitmapData, int iImageWidth, int iImageHeight, bool finalImage)
        {
            //  This rotates the image
            byte[] image = BioNetACSDLL._RotateImage(rawImage, true);

            //  For a final image the white background pixels get their red and blue
            //  components lowered by 48, tinting the background green.
            //  All other pixels are passed on unchanged.
            byte val1, val;
            int pos = 0, iMax = iImageHeight * iImageWidth;
            int finalImageMageicNumber = finalImage ? 48 : 0;
            for (int i = 0; i < iMax; i++)
            {
                val = image[i];
                val1 = (byte)(val - finalImageMageicNumber);
                if (val != 255) val1 = val;

                rawBitmapData[pos] = val1; pos++;
                rawBitmapData[pos] = val; pos++;
                rawBitmapData[pos] = val1; pos++;
            }//for
            unsafe
            {
                // pinned only while the pixels are copied into the returned bitmap.
                fixed (byte* p1 = rawBitmapData)
                {
                   IntPtr ptr1 = new IntPtr((void*)p1);
                   using (Bitmap pinnedBitmap = new Bitmap(iImageHeight, iImageWidth, iImageHeight * 3, System.Drawing.Imaging.PixelFormat.Format24bppRgb, ptr1))
                   {
                       return new Bitmap(pinnedBitmap);
                   }
                }
            }
        }//CreateBitmap

        private void BlinkLED(bool red, bool green, bool blue)
        {
            if (this.AutoLED)
            {
                if ((blinkCounter % BlinkFrequency) == 0)
                {
                    BioNetACSDLL._ControlLED(red, green, blue);
                }
                else
                {
                    BioNetACSDLL._ControlLED(false, false, false);
                }
                blinkCounter++;
            }
        }//BlinkLED
        #endregion

    }//FingerReadControl
}//QuaroBex.FingerReader
