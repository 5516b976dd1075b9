using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Resources = QuaroBex.Enroll3Finger.Properties.Resources;

namespace QuaroBex.Enroll3Finger
{
    [Guid("6699FAD0-ECC5-4730-B34E-14AF7080A63D")]
    [ComSourceInterfaces(typeof(__EnrollTemplateControl))]
    [ClassInterface(ClassInterfaceType.None)]
    [Microsoft.VisualBasic.ComClass("6699FAD0-ECC5-4730-B34E-14AF7080A63D", "7b032864-3eaa-4f68-84e2-a58e0033a2f9", "5f983f37-6360-4fd8-8597-8e474da7a078")]
    [ToolboxItem(true)]
    public partial class EnrollTemplateControl : UserControl, _EnrollTemplateControl, IObjectSafety
    {
        #region COM GUIDs
        public const string ClassId     = "6699FAD0-ECC5-4730-B34E-14AF7080A63D";
        public const string InterfaceId = "7b032864-3eaa-4f68-84e2-a58e0033a2f9";
        public const string EventsId = "5f983f37-6360-4fd8-8597-8e474da7a078";
        #endregion

        #region COM Registration Functions
        [ComRegisterFunction()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static void Register(Type t)
        {
            ComRegistration.RegisterControl(t);
        }
        [ComUnregisterFunction()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static void Unregister(Type t)
        {
            ComRegistration.UnregisterControl(t);
        }
        #endregion

        #region Constructor
        public EnrollTemplateControl()
        {
            this.InitializeComponent();
            this.DoubleClick += new System.EventHandler(this.EnrollTemplateControl_DblClick);
            base.Click += new System.EventHandler(this.EnrollTemplateControl_Click);
            this.LostFocus += new System.EventHandler(this.EnrollTemplateControl_LostFocus);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.EnrollTemplateControl_ControlAdded);
            this.UserControlInit();
            this.OnCreateControl();
        }
        #endregion

        #region Events
        public event ClickEventHandler Click;
        public delegate void ClickEventHandler();

        public event DblClickEventHandler DblClick;
        public delegate void DblClickEventHandler();

        public event EnrollCompleteEventHandler EnrollComplete;
        public delegate void EnrollCompleteEventHandler();

        public event RaiseFingerEventHandler RaiseFinger;
        public delegate void RaiseFingerEventHandler();

        public event PlaceFingerEventHandler PlaceFinger;
        public delegate void PlaceFingerEventHandler();

        public event EnrollErrorEventHandler EnrollError;
        public delegate void EnrollErrorEventHandler();
        #endregion

        #region Events to trigger
        private void EnrollTemplateControl_Click(object sender, System.EventArgs e)
        {
            if (Click != null)
            {
                Click();
            }
        }
        private void EnrollTemplateControl_DblClick(object sender, System.EventArgs e)
        {
            if (DblClick != null)
            {
                DblClick();
            }
        }
        private void FireEnrollComplete()
        {
            if (EnrollComplete != null)
            {
                EnrollComplete();
            }
        }
        private void FireRaiseFinger()
        {
            if (RaiseFinger != null)
            {
                RaiseFinger();
            }
        }
        private void FirePlaceFinger()
        {
            if (PlaceFinger != null)
            {
                PlaceFinger();
            }
        }
        private void FireEnrollError()
        {
            if (EnrollError != null)
            {
                EnrollError();
            }
        }
        #endregion

        #region Properties

        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }
        
        public int ForegroundColor
        {
            get
            {
                return ActiveXControlHelpers.GetOleColorFromColor(base.ForeColor);
            }
            set
            {
                base.ForeColor = ActiveXControlHelpers.GetColorFromOleColor(value);
            }
        }
        public int BackgroundColor
        {
            get
            {
                return ActiveXControlHelpers.GetOleColorFromColor(base.BackColor);
            }
            set
            {
                base.BackColor = ActiveXControlHelpers.GetColorFromOleColor(value);
            }
        }
        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                return null;
            }
            set
            {
                if (value != null)
                {
                    System.Windows.Forms.MessageBox.Show("Setting the background image of an Interop UserControl is not supported, please use a PictureBox instead.", "Information");
                }
                base.BackgroundImage = null;
            }
        }
        
        public override void Refresh()
        {
            base.Refresh();
        }

        #endregion Properties

        #region User code

        private int enrollingImageNumber = 1;
        private int enrollResult = -1;
        private string lastErrorText = "";

        // from the .NET docs for the typeof(...) operator:
        // "You do not use the typeof operator to obtain the platform representation of the Unicode type; in C#, use char.
        // [The type-safe wrapper] moves the string data from unmanaged memory into the managed type. 
        // In addition, [it] performs Unicode-to-ANSI and ANSI-to-Unicode conversions, as necessary."
        //
        // from msdn's platform invoke services page:
        // "Because of possible round trips, you should not use these types unless calling existing COM interfaces that require them."
        //
        // so we'll use byte for these arrays even though it's weird.

        // these are the coordinates around the border of the hand to draw the green arrows and black checkmarks.
        private byte[] arrowX = { 11, 25, 45, 66, 80, 101, 115, 136, 156, 170 };
        private byte[] arrowY = { 20, 6, 2, 7, 40, 40, 7, 2, 6, 20 };

        // these are the coordinates within the click-boxes.  X1 is X offset while X2 is X+WIDTH.  Y1 is Y offset aka TOP while Y2
        // is Y+HEIGHT aka BOTTOM.
        private byte[] clickX1 = { 10, 23, 41, 59, 76, 100, 114, 131, 149, 167 };
        private byte[] clickX2 = { 23, 41, 59, 76, 90, 114, 131, 149, 167, 180 };
        private byte[] clickY1 = { 42, 32, 23, 32, 63, 63, 32, 23, 32, 42 };
        private byte[] clickY2 = { 64, 50, 50, 50, 88, 88, 50, 50, 50, 64 };

        // the bitset of which fingers have been enrolled.  the right thumb is bit 1, right index is 2, etc.
        // see the codes in enrollencoding.h
        private int enrolledFingerBitset;
        public int EnrolledFingerBitset
        {
            get
            {
                return this.enrolledFingerBitset;
            }
            set
            {
                this.enrolledFingerBitset = value;
                this.RedrawHandIndicators();
            }
        }

        // the code of the finger to enroll next.  see the codes in enrollencoding.h
        private int enrollingFingerNumber;
        [DefaultValue(7)]
        public int EnrollingFingerNumber
        {
            get
            {
                return this.enrollingFingerNumber;
            }
            set
            {
                this.enrollingFingerNumber = value;
                this.RedrawHandIndicators();
            }
        }

        public int EnrollingImageNumber
        {
            get
            {
                return this.enrollingImageNumber;
            }
        }

        // the result from the enroll operation.  see enrollResult_t's constants in enrollencoding.h
        public int EnrollResult
        {
            get
            {
                return this.enrollResult;
            }
        }

        private byte[] enrollTemplate; // the template from the enroll process as a byte array

        private System.Drawing.Bitmap handBitmap;
        private System.Drawing.Bitmap arrowBitmap;
        private System.Drawing.Bitmap checkmarkBitmap;

        public byte[] GetEnrollTemplate()
        {
            return this.enrollTemplate;
        }
        public byte[] GetEnrollImage(int imageNumber)
        {
            switch (imageNumber)
            {
                case 1:
                    return this.fingerReadControl1.ScannerImage();
                case 2:
                    return this.fingerReadControl2.ScannerImage();
                case 3:
                    return this.fingerReadControl3.ScannerImage();
                default:
                    return null;
            }
        }
        public string LastErrorText()
        {
            return this.lastErrorText;
        }

        // the minimum NFIQ value to allow.  NFIQ 0 is highest quality, 5 is lowest.
        [DefaultValue(5)]
        public int MinimumNFIQ { get; set; }

        // resets a finger reader control to enroll mode and sets its NFIQ value from MinimumNFIQ
        private void InitFingerControl(QuaroBex.FingerReader.FingerReadControl fingerReadControl)
        {
            fingerReadControl.ClearImage();
            fingerReadControl.MinimumNFIQ = this.MinimumNFIQ;
        }


        /// <summary>
        /// Starts an enroll-3-fingers sequence
        /// </summary>
        /// <remarks>
        /// This method starts the enroll sequence going at the first finger reader.  When it's done, the finger reader will trigger
        /// a PlaceFinger event, which you should respond to by sending the next command to scan the finger.  This method doesn't return
        /// completion; instead, it triggers an EnrollComplete event.  If there's any problem, it triggers the EnrollError event.  In
        /// both cases, you must examine the properties EnrollResult and LastErrorText to determine whether there was a problem, and
        /// if so, what it was.
        /// </remarks>
        public void StartEnrollSequence()
        {
            try
            {
                this.lastErrorText = "";
                this.enrollResult = -1;

                this.InitFingerControl(this.fingerReadControl1);
                this.InitFingerControl(this.fingerReadControl2);
                this.InitFingerControl(this.fingerReadControl3);

                this.enrollingImageNumber = 1;
                this.enrollTemplate = null;

                this.fingerReadControl1.StartScanning();

                this.FirePlaceFinger();
            }
            catch (Exception ex)
            {
                this.lastErrorText = "Problem starting enroll sequence: " + ex.Message;
                this.FireEnrollError();
            }

        }

        // stops the enroll sequence.  no events are triggered
        public void StopEnrollSequence()
        {
            this.fingerReadControl1.StopScanning();
            this.fingerReadControl2.StopScanning();
            this.fingerReadControl3.StopScanning();
            this.enrollResult = -1;
            this.lastErrorText = "Enroll Sequenced aborted";
        }

        // calls user control init functions and is called from the constructor
        private void UserControlInit()
        {
            // init the enrolling finger number
            this.EnrollingFingerNumber = 7;
            this.MinimumNFIQ = 5;
            this.SetupHandImage();
            this.RedrawHandIndicators();
        }

        // redraws the indicators on the hand image: which fingers have been enrolled and which one is currently inprogress
        private void RedrawHandIndicators()
        {
            try
            {
                if (this.DesignMode || this.handBitmap == null)
                {
                    return;
                }
                System.Drawing.Bitmap bitmap = CloneBitmap(Resources.hands);
                for (int finger = 1; finger <= 10; finger++)
                {
                    if ((((1 << finger) & this.EnrolledFingerBitset) != 0))
                    {
                        // checkmark is wide.  compensate by shifting it left of the X offset
                        DrawIntoAt(bitmap, this.checkmarkBitmap, this.arrowX[finger - 1] - 5, this.arrowY[finger - 1]);
                    }
                }
                // drawinto using the offsets as the location of top-left corner.
                int currentFinger = this.enrollingFingerNumber - 1;
                DrawIntoAt(bitmap, this.arrowBitmap, this.arrowX[currentFinger], this.arrowY[currentFinger]);
                this.pictureBoxHand.BackgroundImage = bitmap;
            }
            catch (Exception ex)
            {
                this.lastErrorText = "Problem drawing hand indicators: " + ex.Message;
                this.FireEnrollError();
            }
        }
        private void DrawIntoAt(System.Drawing.Bitmap targetBitmap, System.Drawing.Bitmap sourceBitmap, int x, int y)
        {
            sourceBitmap.MakeTransparent(Color.White);
            using (Graphics g = Graphics.FromImage(targetBitmap))
            {
                // check for height
                float height = sourceBitmap.Height;
                if (y < 1)
                {
                    height -= (1 - y);
                    y = 1;
                 }
                g.DrawImage(sourceBitmap, x, y, sourceBitmap.Width, height);
            }
        }

        private System.Drawing.Bitmap CloneBitmap(System.Drawing.Bitmap original)
        {
            System.Drawing.Bitmap target = new System.Drawing.Bitmap(original.Width, original.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(target))
            {
                g.DrawImage(original, new Point(0, 0));
            }
            return target;
        }

        // the images for the hand, arrow, and checkmark are Resource properties.  the hand image is copied before drawing
        // so the original doesn't get modified when we add checkmarks to it.
        private void SetupHandImage()
        {
            this.handBitmap = Resources.hands;
            this.arrowBitmap = Resources.arrowGreen;
            this.checkmarkBitmap = Resources.blackCheckmark;
        }

        // maps an image sequence number (1 to 3) to its finger reader control.  returns null for any other number.
        private QuaroBex.FingerReader.FingerReadControl SequenceToFingerControl(int sequence)
        {
            switch (sequence)
            {
                case 1:
                    return this.fingerReadControl1;
                case 2:
                    return this.fingerReadControl2;
                case 3:
                    return this.fingerReadControl3;
                default:
                    return null;
            }
        }

        // called by the 3 underlying FingerReadControl modules when they have a problem of some kind
        // triggers our own EnrollError event for the user control driver
        void fingerReadControl_ScanError()
        {
            this.enrollResult = -1;
            // figure out which fingerReadControl called us.  this method is going to be called directly by 3 underlying
            // FingerReadControl modules which have their events tied directly to this method.
            QuaroBex.FingerReader.FingerReadControl currentFingerReader = this.SequenceToFingerControl(this.enrollingImageNumber);
            this.lastErrorText = "Scan error while reading image #" + this.enrollingImageNumber + ": ";
            if (currentFingerReader != null)
            {
                this.lastErrorText += currentFingerReader.LastErrorMessage();
            }
            this.FireEnrollError();
        }
        private void HandleHaveImage()
        {
            switch (this.enrollingImageNumber)
            {
                case 1:
                    this.enrollingImageNumber = 2;
                    this.fingerReadControl2.StartScanning();
                    this.FirePlaceFinger();
                    break;
                case 2:
                    this.enrollingImageNumber = 3;
                    // after finger 2, don't require finger lift
                    this.fingerReadControl3.WaitForFingerRaise = false;
                    this.fingerReadControl3.StartScanning();
                    this.FirePlaceFinger();
                    break;
                case 3:
                    this.ProcessEnrollComplete();
                    break;
                default: // 0 or anything else
                    break;
            }
        }
        /// <summary>
        /// We have all 3 fingers.  Make and return the template.  Fire EnrollComplete event.
        /// </summary>
        private void ProcessEnrollComplete()
        {
            byte[] image1 = this.fingerReadControl1.ScannerImage();
            byte[] image2 = this.fingerReadControl2.ScannerImage();
            byte[] image3 = this.fingerReadControl3.ScannerImage();

            byte[] index1Template;
            byte[] index2Template;
            byte[] privateTemplate;
            byte[] publicTemplate;

            // enroll single template only returns 0 for success and negative for failure, but we want NFIQ value for success.  NFIQ
            // values are from 0 (best) to 5 (worst, not acceptable) so we don't have to worry about negative numbers.
            short nfiq = this.fingerReadControl1.EnrollSingleTemplate(image1, image2, image3, out index1Template, out index2Template, 
                                                                      out privateTemplate, out publicTemplate);
            if (nfiq < 0)
            {
                this.enrollResult = -1;  // error, as a scan error; 0 is the best NFIQ
                // leave this.lastErrorMessage alone.  nfiq will be negative.
            }
            else
            {
                this.enrollResult = nfiq;   // success
                this.enrollTemplate = publicTemplate;
                this.EnrolledFingerBitset |= (1 << this.enrollingFingerNumber);
            }
            this.FireEnrollComplete();
        }

        /// <summary>
        /// Called by any of the 3 underlying FingerReadControl modules.  these are directly tied together in the event code.
        /// </summary>
        void fingerReadControl_HaveImage()
        {
            try
            {
                this.HandleHaveImage();
            }
            catch (Exception ex)
            {
                this.lastErrorText = "Problem handling HaveImage event: " + ex.Message;
                this.FireEnrollError();
            }
        }

        // we have a picturebox that's zoomed image with current backimage being our images/hands.bitmap.  that bitmap is 390 pixels wide by 585 tall, which is
        // widescreen (0.666) while the picturebox is much more square (0.879).  since our x/y calculations are based on the picture box with absolute
        // coordinates, we need to figure out the zoom factor of the image based on the shrinking method (either width or length) and the amount to offset the
        // drawing because the zoomed image is not centered.
        //
        // also note that the region outside the image veering towards the longest dimension does *not* count as part of the image.  so, if we click on the
        // area above or below the hand but within the X offsets of it, then the calculated X,Y would be on the hand.
        private double HandZoomScaleFactor(ref int xLeftMargin, ref int yTopMargin)
        {
            xLeftMargin = 0;
            yTopMargin = 0;
            double controlXYRatio = (double)this.pictureBoxHand.Height / (double)this.pictureBoxHand.Width;
            double handImageXYRatio = (double)this.pictureBoxHand.BackgroundImage.Size.Height / (double)this.pictureBoxHand.BackgroundImage.Size.Width;
            double scaleFactor = 0;
            if (controlXYRatio > handImageXYRatio)
            // image is shrunk down in width.  reference is to width.  will adjust height this way
            {
                double controlWidthOverImageWidth = (double)this.pictureBoxHand.Width / (double)this.pictureBoxHand.BackgroundImage.Size.Width;
                // since we're proportionally shrinking the image in width, we have to shrink the height in-proportion.
                double imageHeightTimesIPS = this.pictureBoxHand.BackgroundImage.Size.Height * controlWidthOverImageWidth;
                // this gives us the amount of remaining space that we have to vertically center.  we'll subtract the difference ...
                double remainingY = this.pictureBoxHand.Height - imageHeightTimesIPS;
                // ... and set the top Y margin so when ScaleFactor is applied, our coordinates relative to the image's corner will be correct.
                yTopMargin = (int)((remainingY / 2) + 0.5);
                // but, since our image's X ratio is wider than the control, it's possible that the top Y margin is actually
                // negative.  if it is, set it to zero so we compare control-relative clicks to the full image.
                if (yTopMargin < 0)
                {
                    yTopMargin = 0;
                }
                scaleFactor = controlWidthOverImageWidth;
            }
            else
            // image is shrunk down in height.  reference is to height.  will adjust width this way
            // controlYXRatio < imageYXRatio
            {
                double controlHeightOverImageHeight = (double)this.pictureBoxHand.Height / (double)this.pictureBoxHand.BackgroundImage.Size.Height;
                double imageWidthTimesIPS = this.pictureBoxHand.BackgroundImage.Size.Width * controlHeightOverImageHeight;
                double remainingX = this.pictureBoxHand.Width - imageWidthTimesIPS;
                xLeftMargin = (int)((remainingX / 2) + 0.5);
                // but, since our image's Y ratio is taller than the control, it's possible that the X margin is actually
                // negative.  if it is, set it to zero so we compare control-relative clicks to the full image.
                if (xLeftMargin < 0)
                {
                    xLeftMargin = 0;
                }
                scaleFactor = controlHeightOverImageHeight;
            }
            return scaleFactor;
        }

        /// <summary>
        /// Triggered by a user clicking on the hand (picturebox) so we can select a new finger to enroll next
        /// </summary>
        private void pictureBoxHand_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                int x = e.X;
                int y = e.Y;

                int xLeftMargin = 0;
                int yTopMargin = 0;
                double zoomScaleFactor = this.HandZoomScaleFactor(ref xLeftMargin, ref yTopMargin);
                x = (int)(((x - xLeftMargin) / zoomScaleFactor) + .5);
                y = (int)(((y - yTopMargin) / zoomScaleFactor) + .5);

                for (int finger = 0; finger < 10; finger++)
                {
                    if ((x >= this.clickX1[finger]) && (x <= this.clickX2[finger]) &&
                        (y >= this.clickY1[finger]) && (y <= this.clickY2[finger]))
                    {
                        this.EnrollingFingerNumber = finger + 1;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.lastErrorText = "Problem handling mouse click: " + ex.Message;
                this.FireEnrollError();
            }
        }


        #endregion User Code

        #region RequiredForActiveX

        public int GetInterfaceSafetyOptions(ref System.Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            ObjectSafetyOptions m_options = ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_CALLER | ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_DATA;
            pdwSupportedOptions = (int)m_options;
            pdwEnabledOptions = (int)m_options;
            return 0;
        }
        public int SetInterfaceSafetyOptions(ref System.Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return 0;
        }

        public enum ObjectSafetyOptions
        {
            INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001,
            INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002,
            INTERFACE_USES_DISPEX = 0x00000004,
            INTERFACE_USES_SECURITY_MANAGER = 0x00000008,
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            const int WM_SETFOCUS = 0x0007;
            const int WM_PARENTNOTIFY = 0x0210;
            const int WM_LBUTTONDOWN = 0x0201;
            const int WM_RBUTTONDOWN = 0x0204;
            const int WM_DESTROY = 0x0002;

            // If we are losing focus to another control in the same app
            // don't fire OnEnter, wait for ValidationHandler()
        
            if ( m.Msg == WM_SETFOCUS)
            {
                this.OnEnter(EventArgs.Empty);
            }
            // If we get a mouse down event and we don't have the focus
            // fire OnEnter, the ActiveX container will handle the set focus
            else if (m.Msg == WM_PARENTNOTIFY && (m.WParam.ToInt32() == WM_LBUTTONDOWN || m.WParam.ToInt32() == WM_RBUTTONDOWN))
            {
                if (!ContainsFocus)
                    this.OnEnter(EventArgs.Empty);
            }
            else if (m.Msg == WM_DESTROY)
            {
                //if user called Application.ExitThread without unloading the control, then memory leak
                //will be fixed if we called Dispose.
                if (!this.IsDisposed && !this.Disposing)
                    this.Dispose();
            }
            base.WndProc(ref m);
        }

        private void EnrollTemplateControl_LostFocus(object sender, EventArgs e)
        {
            ActiveXControlHelpers.HandleFocus(this);
        }
        private void EnrollTemplateControl_ControlAdded(object sender, ControlEventArgs e)
        {
            ActiveXControlHelpers.WireUpHandlers(e.Control, ValidationHandler);
        }
        internal void ValidationHandler(object sender, EventArgs e)
        {
            //If we are still focus don't fire Leave event
            if (this.ContainsFocus)
                return;
            this.OnLeave(e);

            if (this.CausesValidation)
            {
                System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
                this.OnValidating(ce);
                if (ce.Cancel && ActiveControl != null)
                {
                    this.ActiveControl.Focus();
                    return;
                }
                this.OnValidated(e);
            }
        }


        #endregion RequiredForActiveX
    }
}
