/*
 * Builds a printed invoice on a fixed-width panel of designer-placed labels and fills it through
 * property setters and Add/Hide methods. The constructor loads the logo, picks one of two picture
 * boxes by the image's aspect ratio, and applies settings for header colours, currency text and
 * invoice-id visibility. Many setters and methods move every control whose Top lies below a
 * reference label by a computed delta. Because of that, the final layout depends on which calls
 * are made, in what order, and how often, since each shift uses positions that earlier calls have
 * already changed. Text for the message, restaurant, member and saloon blocks builds up in string
 * fields across calls. These blocks are never cleared, so one instance serves one printout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Ralnozo.Serialization;
using Zennenex.Utility.RalnozoMessageBox;
using System.IO;
using Zennenex.Utility;
using System.Diagnostics;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.Utility.Extenstion;
using Zennenex.POS.PrintController.UtilityClasses;
using Zennenex.POS.PrintController.PrintableControls;

namespace Zennenex.POS.PrintController
{
    /// <summary>
    /// Each layout routine decides which controls are "below" only from their current Top at the
    /// moment of the call, so repositioning a label in the designer changes which controls later
    /// shifts reach.
    /// </summary>
    public class PrintFactureUC : PrintableUserControl
    {
        /// <summary>
        /// Gives the base class the bottom text label as its footer line; SetQrCodePictureBox also
        /// pushes this same label down.
        /// </summary>
        protected override Label FooterLine => labelRalnozoMessage;

        /// <summary>
        /// Line counter shared by AddMemberInfoText and AddSaloonFacture, so lines added through
        /// either one enlarge the label that the other sizes next. For example, 2 member lines
        /// followed by 1 saloon line sizes the saloon label for 3 lines, that is 80 pixels high.
        /// </summary>
        private int dedicatedLinesForMemberInfo;
        private string memberInfoString = "";

        /// <summary>
        /// Running total of lines passed to AddToMessage; labelMessage is sized from it as 20
        /// pixels per line plus one extra line.
        /// </summary>
        private int dedicateLinesForMessage;
        private string messageString = "";
        private string saloonInfo = "";

        /// <summary>
        /// Running total of lines passed to AddToRestaurantInfo; labelRestaurant height is 18
        /// pixels times this total plus one.
        /// </summary>
        private int dedicateLinesForRestaurantinfo;
        private string restaurantInfoString = "";

        Zennenex.POS.PrintController.UtilityClasses.ChangeRegionalFormat myclass;
        /// <summary>
        /// Read once from labelWareNameList's font and used as the per-row pixel height in every
        /// list setter, so it must be taken after InitializeComponent creates that label.
        /// </summary>
        private int fontHeight;
        private Label labelDateTime;
        private Label labelLine3;
        private Label labelCashierName;
        private Label labelServiceKind;
        private Label labelFactureId;
        private Label labelLine2;
        private Label labelNumber;
        private Label labelLine1;
        private PictureBox pictureBoxLogo;
        private Label labelNumber2;
        private Label labelDeletedFacture;
        private Label labelFactureNo;
        private PictureBox pictureBoxLogoVertical;
        private Label labelPriceHeader;
        private Label labelQuantity;
        private Label labelName;
        private Label labelLine4;
        private Label labelCurrency;
        private Label labelTotalPrice;
        private Label labelTotalPriceHeader;
        private Label labelRestaurant;
        private Label label2;
        private Label labelMemberInfo;
        private Label labelLine5;
        private Label labelRalnozoMessage;
        private Label labelSummeryPrices;
        private Label labelSummeryItems;
        private Label labelLine8;
        private Label labelPriceList;
        private Label labelQuantityList;
        private Label labelFactureOutput;
        private Label labelDescription;
        private Label labelWareNameList;
        private Label labelMessage;
        private Label labelTaxPrice;
        private Label labelTaxTitle;
        private Label labelTaxPercent;
        private Label labelFurtherPrint;

        private Label lblReservationPaidPrice;
        private Label lblReservationPaidPriceTitle;

        private Label lblDiscountGroupGroupDiscount;
        private Label lblDiscountGroupGroupDiscountTitle;

        private Label lblDiscountGroupRestaurantDiscount;
        private Label lblDiscountGroupRestaurantDiscountTitle;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label labelUnitPriceList;
        private Label _lblPayOffType;
        private Label _lblsaloonFacture;
        private Label _lblEditedFactureCount;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label lblOnlineOrder;
        private Label label12;
        private Label label13;
        private Label label15;
        private Label label14;
        private Label labelPayoffBorderRight;
        private Label labelPayoffBorderBottom;
        private Label labelPayoffBorderTop;
        private Label labelPayoffBorderLeft;
        private Label lblOnlineOrderPayoff;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label lblHasOnlineCoupon;

        /// <summary>
        /// InitializeComponent has to run first, because the font height, the logo boxes and all
        /// settings-driven colour changes use designer-created controls.
        /// </summary>
        public PrintFactureUC()
        {
            InitializeComponent();
            fontHeight = labelWareNameList.Font.Height;
            SetPicture();
            SetPrintMode();

            myclass = new ChangeRegionalFormat(this);
            // The designer draws the header cells white on black; with the background setting off
            // they are switched to black on white.
            if (!Settings.FactureBackground)
            {
                labelNumber2.BackColor = Color.White;
                labelNumber2.ForeColor = Color.Black;
                labelFactureNo.BackColor = Color.White;
                labelFactureNo.ForeColor = Color.Black;
                labelName.BackColor = Color.White;
                labelName.ForeColor = Color.Black;
                label1.BackColor = Color.White;
                label1.ForeColor = Color.Black;
                labelQuantity.BackColor = Color.White;
                labelQuantity.ForeColor = Color.Black;
                labelPriceHeader.BackColor = Color.White;
                labelPriceHeader.ForeColor = Color.Black;
                labelTotalPriceHeader.BackColor = Color.White;
                labelTotalPriceHeader.ForeColor = Color.Black;
                labelTotalPrice.BackColor = Color.White;
                labelTotalPrice.ForeColor = Color.Black;
                labelCurrency.BackColor = Color.White;
                labelCurrency.ForeColor = Color.Black;
            }

            // Only MoneyUnit 1 replaces the designer's currency caption; any other value keeps the
            // designer text.
            if (Settings.MoneyUnit == 1)
            {
                labelCurrency.Text = "تومان";
            }
            if (!Settings.PrintFactureId)
            {
                labelNumber.Visible = false;
                labelFactureId.Visible = false;
            }
        }
        private void SetPrintMode()
        {
        }
        /// <summary>
        /// A missing resource file is logged and reported but does not return, so loading is still
        /// attempted and a failure then lands in the catch with a second message.
        /// </summary>
        private void SetPicture()
        {
            if (!File.Exists(CurrentApplicationConfigFileUtility.ZennenexPOSResourcesFilePath))
            {
                LoggerHelper.Log("لوگوی برنامه را نصب کرده و دوباره سعی کنید", MethodBase.GetCurrentMethod());
                Messageboxes.ErrorMessageBox("خطای نصب", "لوگوی برنامه نصب نشده است.\nلوگوی برنامه را نصب کرده و دوباره سعی کنید.", "Logo is not installed.", true, false);
            }
            try
            {
                var logoImage = FormImageXML.LoadImage(CurrentApplicationConfigFileUtility.ZennenexPOSResourcesFilePath);
                // Width over height picks the box. A 300x200 logo gives 1.5 and goes to
                // pictureBoxLogo, which stretches it to 135x112. A 400x200 logo gives 2.0 and goes
                // to pictureBoxLogoVertical, which auto-sizes to the image. The unused box is
                // hidden.
                double logoRatio = (double)logoImage.Width / logoImage.Height;
                if (logoRatio <= 1.5)
                {
                    pictureBoxLogo.Image = logoImage;
                    pictureBoxLogoVertical.Visible = false;
                }
                else
                {
                    pictureBoxLogoVertical.Image = logoImage;
                    pictureBoxLogo.Visible = false;
                }
                // If neither box holds an image, the error is logged, pending window messages are
                // processed, and the process ends with exit code 0.
                if (pictureBoxLogo.Image == null && pictureBoxLogoVertical.Image == null)
                {
                    Ralnozo.Logging.WriteLog("Picture is null.", EventLogEntryType.Error);
                    Application.DoEvents();
                    Environment.Exit(0);
                }
            }
            catch
            {
                Messageboxes.ErrorMessageBox("خطای نصب", "لوگوی برنامه سالم نیست.\nلوگوی برنامه را نصب کرده و دوباره سعی کنید.", "Logo file is corrupted.", true, false);
            }
        }
        /// <summary>
        /// Each call adds a new 200x200 box centred horizontally at the footer's current Y, then
        /// grows the control by 220 (the box plus a 20-pixel gap) and moves the footer down by the
        /// same amount. With the designer width of 287 the box starts at X 43. A second call stacks
        /// another box under the first.
        /// </summary>
        public void SetQrCodePictureBox(Image image)
        {
            var qrCodePictureBox = new PictureBox();
            qrCodePictureBox.Image = image;
            qrCodePictureBox.Location = new Point(Width / 2 - 100, labelRalnozoMessage.Location.Y);
            qrCodePictureBox.Size = new Size(200, 200);
            Height = Height + 220;
            Controls.Add(qrCodePictureBox);

            labelRalnozoMessage.Location = new Point(labelRalnozoMessage.Location.X, labelRalnozoMessage.Location.Y + 220);
        }
        public int FactureId
        {
            set { labelFactureId.Text = value.ToString().Trim(); }
        }
        /// <summary>
        /// A non-null value fills a two-line name/order-id label, marks the order as paid online
        /// only for the Paid payment method, builds the coupon notice, and shows the frame labels
        /// 12 to 15. Null hides all online-order labels and the payoff border labels. Neither
        /// branch moves other controls, and exceptions are logged rather than rethrown.
        /// </summary>
        public OnlineOrderSourceInfo OnlineOrder
        {
            set
            {
                try
                {
                    if (value != null)
                    {
                        lblOnlineOrder.Text = string.Format("{0}\r\n{1}", value.CustomerFriendlyName, value.OnlineOrderId); ;
                        lblOnlineOrderPayoff.Text = value.PaymentMethod == (int)Zennenex.POS.Online.Core.Enums.PaymentMethodType.Paid ? "تسویه شده آنلاین" : "";
                        if (value.CouponType != null)
                        {
                            // The coupon notice is wrapped in triple asterisks; only the Discount
                            // coupon type adds its title in parentheses on a second line before
                            // the closing asterisks.
                            lblHasOnlineCoupon.Text = "***این سفارش دارای کوپن " + ((Zennenex.POS.Online.Core.Enums.CouponType)(value.CouponType.Value)).GetDisplayName() + " است.";
                            if (value.CouponType == (int)Zennenex.POS.Online.Core.Enums.CouponType.Discount)
                                lblHasOnlineCoupon.Text += "\n(" + value.CouponTitle + ")";
                            lblHasOnlineCoupon.Text += "***";
                        }
                        else
                        {
                            lblHasOnlineCoupon.Text = string.Empty;
                        }

                        label15.Visible = label13.Visible = label14.Visible = label12.Visible = true;
                    }
                    else
                    {
                        lblOnlineOrder.Visible = false;
                        lblOnlineOrderPayoff.Visible = false; labelPayoffBorderBottom.Visible = false;
                        labelPayoffBorderTop.Visible = labelPayoffBorderLeft.Visible = labelPayoffBorderRight.Visible = false;
                        lblHasOnlineCoupon.Visible = false;
                        label15.Visible = label13.Visible = label14.Visible = label12.Visible = false;
                    }

                }
                catch (Exception ex)
                {
                    Zennenex.Utility.LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                }
            }
        }
        /// <summary>
        /// Keeps only the last three characters of the number. 12345 prints as "345", 42 stays
        /// "42", and -1234 becomes "234".
        /// </summary>
        public int FactureNumber
        {
            set
            {
                labelFactureNo.Text = value.ToString();
                if (!string.IsNullOrEmpty(labelFactureNo.Text) && labelFactureNo.Text.Length > 3)
                    labelFactureNo.Text = labelFactureNo.Text.Substring(labelFactureNo.Text.Length - 3, 3);
            }
        }
        public string FactureOutput
        {
            set { labelFactureOutput.Text = value.ToString().Trim(); }
        }
        public string ServiceKind
        {
            set { labelServiceKind.Text = value.ToString().Trim(); }
        }
        /// <summary>
        /// The prefix is added before the trimmed name, so a null value throws at Trim rather than
        /// printing an empty name.
        /// </summary>
        public string CashierName
        {
            set { labelCashierName.Text = "صندوقدار : " + value.Trim(); }
        }
        public string DateTime
        {
            set { labelDateTime.Text = value; }
        }
        /// <summary>
        /// A non-empty text is appended with a newline, and the label is resized to 272 by
        /// 20*(total lines+1). The label is shown with the trimmed accumulated text. Controls below
        /// are pushed down by 20*(numberOfLines-1), so a one-line message does not move them, and a
        /// first call with 2 lines makes the label 60 high and moves them 20. An empty text leaves
        /// the label as it is and pulls everything below up by 35, the label's designer height.
        /// </summary>
        public void AddToMessage(string text, int numberOfLines)
        {
            int deltaY = 20 * (numberOfLines - 1);
            if (string.IsNullOrEmpty(text))
                deltaY = -35;
            else
            {
                messageString += text;
                messageString += "\n";
                dedicateLinesForMessage += numberOfLines;
                labelMessage.Size = new Size(272, 20 * (dedicateLinesForMessage + 1));
                labelMessage.Visible = true;
                labelMessage.Text = messageString.Trim();
            }

            // The comparison is strict, so labelMessage itself and any control sharing its Top
            // stay put.
            foreach (Control c in Controls)
                if (c.Top > labelMessage.Top)
                    c.Top = c.Top + deltaY;
        }
        /// <summary>
        /// Non-empty text adds 10 pixels per line to the controls below. Empty text still runs the
        /// loop, with numberOfLines*10 plus the -12 delta, so with the default of one line the
        /// controls rise by 2 pixels.
        /// </summary>
        public void AddToRestaurantInfo(string text, int numberOfLines = 1)
        {
            int deltaY = numberOfLines * 10;
            if (string.IsNullOrEmpty(text))
                deltaY = -12;
            else
            {
                restaurantInfoString += text;
                restaurantInfoString += "\n";
                dedicateLinesForRestaurantinfo += numberOfLines;
                labelRestaurant.Height = 18 * (dedicateLinesForRestaurantinfo + 1);
                labelRestaurant.Visible = true;
                labelRestaurant.Text = restaurantInfoString.Trim();
            }
            // The +10 margin keeps labelRestaurant and controls level with it out of the shift.
            foreach (Control c in Controls)
                if (c.Top >= labelRestaurant.Top + 10)
                    c.Top += numberOfLines * 10 + (deltaY < 0 ? deltaY : 0);
            labelRestaurant.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Rows are joined with newlines, and the label height is one row more than the item count.
        /// Controls starting at least 10 pixels below the label move by count*fontHeight-18. With a
        /// font height of 15 and 4 items the label becomes 75 high and those controls move 42,
        /// while an empty list pulls them up 18. The quantity, price, unit-price and description
        /// columns sit at Y 221 to 223, under that threshold, so they are not moved. Assigning this
        /// property twice shifts the rows below twice.
        /// </summary>
        public ArrayList WareNameList
        {
            set
            {
                int i = 0;
                labelWareNameList.Text = "";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelWareNameList.Text += "\n";
                    labelWareNameList.Text += value[i].ToString();
                }
                labelWareNameList.Height = (i + 1) * fontHeight;
                foreach (Control c in Controls)
                    if (c.Top >= labelWareNameList.Top + 10)
                        c.Top += value.Count * fontHeight - 18;
            }
        }

        /// <summary>
        /// Each entry becomes one row aligned with the ware names. A value of -1 leaves the row
        /// blank, positive fractions print with three decimals (2.5 as "2.500"), and whole numbers
        /// use default formatting (3 as "3"). A negative fraction such as -1.5 fails the
        /// greater-than-zero test and prints as "-1.5".
        /// </summary>
        public List<double> QuantityList
        {
            set
            {
                int i = 0;
                labelQuantityList.Text = "";

                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelQuantityList.Text += "\n";
                    if (value[i] == -1)
                        labelQuantityList.Text += "";

                    else if (value[i] - Math.Truncate(value[i]) > 0)
                        labelQuantityList.Text += value[i].ToString("0.000");
                    else
                        labelQuantityList.Text += value[i].ToString();
                }

                labelQuantityList.Height = (i + 1) * fontHeight;
            }
        }

        /// <summary>
        /// The text starts with a newline, so the first description lands on the second row. The
        /// height of count+1 rows makes room for that leading blank row.
        /// </summary>
        public ArrayList DescriptionList
        {
            set
            {
                int i = 0;
                labelDescription.Text = "\n";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelDescription.Text += "\n";
                    labelDescription.Text += value[i].ToString();
                }
                labelDescription.Height = (i + 1) * fontHeight;
            }
        }

        /// <summary>
        /// A value of -1 gives a blank row; any other value is converted to text and then
        /// comma-grouped by StringUtility. This setter only resizes its own label and never moves
        /// siblings.
        /// </summary>
        public List<double> PriceList
        {
            set
            {
                int i = 0;
                labelPriceList.Text = "";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelPriceList.Text += "\n";
                    if (value[i] == -1)
                        labelPriceList.Text += "";
                    else
                        labelPriceList.Text += StringUtility.GetCommaDelimitedNumber(value[i].ToString());
                }

                labelPriceList.Height = (i + 1) * fontHeight;
            }
        }

        /// <summary>
        /// Follows the same rules as PriceList, including the blank row for -1, for the per-unit
        /// price column.
        /// </summary>
        public List<double> UnitPriceList
        {
            set
            {
                int i = 0;
                labelUnitPriceList.Text = "";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelUnitPriceList.Text += "\n";
                    if (value[i] == -1)
                        labelUnitPriceList.Text += "";
                    else
                        labelUnitPriceList.Text += StringUtility.GetCommaDelimitedNumber(value[i].ToString());
                }

                labelUnitPriceList.Height = (i + 1) * fontHeight;
            }
        }

        /// <summary>
        /// Controls starting at least one font height below the label move down 23 pixels for each
        /// item after the first. For example, 3 items move them 46 pixels, and an empty list pulls
        /// them up 23.
        /// </summary>
        public ArrayList SummeryItemList
        {
            set
            {
                int i = 0;
                labelSummeryItems.Text = "";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelSummeryItems.Text += "\n";
                    labelSummeryItems.Text += value[i].ToString();
                }
                labelSummeryItems.Height = (i + 1) * fontHeight;
                foreach (Control c in Controls)
                    if (c.Top >= labelSummeryItems.Top + labelSummeryItems.Font.Height)
                        c.Top += (value.Count - 1) * (23);
            }
        }

        /// <summary>
        /// Only fills and resizes the price column beside the summary items; vertical spacing comes
        /// from SummeryItemList.
        /// </summary>
        public ArrayList SummeryPriceList
        {
            set
            {
                int i = 0;
                labelSummeryPrices.Text = "";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                        labelSummeryPrices.Text += "\n";
                    labelSummeryPrices.Text += value[i].ToString();
                }
                labelSummeryPrices.Height = (i + 1) * fontHeight;
            }
        }

        /// <summary>
        /// Both labels sit at the top edge, so any non-empty flag hides the reprint caption and
        /// shows the flag text in its place. Null or empty shows the reprint caption again.
        /// </summary>
        public string DeletedFactorFlag
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                    labelFurtherPrint.Visible = false;
                else
                    labelFurtherPrint.Visible = true;
                labelDeletedFacture.Text = value;
            }
        }

        public string RalnozoMessage
        {
            set { labelRalnozoMessage.Text = value; }
        }

        /// <summary>
        /// Alignment is set to MiddleCenter each time, replacing the designer's TopCenter.
        /// </summary>
        public string TotalPrice
        {
            set
            {
                labelTotalPrice.Text = value;
                labelTotalPrice.TextAlign = ContentAlignment.MiddleCenter;
            }
        }

        public string TaxPercent
        {
            set
            {
                labelTaxPercent.Text = value;
            }
        }

        public string TaxPrice
        {
            set
            {
                labelTaxPrice.Text = value;
            }
        }

        /// <summary>
        /// Only an empty value changes layout: controls below the label rise by 40 while the empty
        /// label stays in place. Two empty assignments therefore raise them by 80.
        /// </summary>
        public string PayOffType
        {
            set
            {
                _lblPayOffType.Text = value;
                int deltaY = 0;
                if (string.IsNullOrEmpty(value))
                    deltaY = -40;

                foreach (Control c in Controls)
                    if (c.Top > _lblPayOffType.Top)
                        c.Top = c.Top + deltaY;
            }
        }

        /// <summary>
        /// Works like AddMemberInfoText with a full 20 pixels per line and -40 for empty text, and
        /// it advances the counter shared with member info.
        /// </summary>
        public void AddSaloonFacture(string text, int numberOfLines)
        {
            int deltaY = 20 * numberOfLines;
            if (string.IsNullOrEmpty(text))
                deltaY = -40;
            else
            {
                saloonInfo += text;
                saloonInfo += "\n";
                dedicatedLinesForMemberInfo += numberOfLines;
                _lblsaloonFacture.Size = new Size(272, 20 * (dedicatedLinesForMemberInfo + 1));
                _lblsaloonFacture.Visible = true;
                _lblsaloonFacture.Text = saloonInfo.Trim();
            }
            foreach (Control c in Controls)
                if (c.Top > _lblsaloonFacture.Top)
                    c.Top = c.Top + deltaY;
        }

        /// <summary>
        /// The three tax labels are hidden, and every control whose Top is below the tax price
        /// label's Y moves up by that label's height (20 in the designer). This closes the gap
        /// based on wherever the row currently sits.
        /// </summary>
        public void HideTaxSection()
        {
            int bottomOfTax = labelTaxPrice.Location.Y;
            int taxHeight = labelTaxPrice.Size.Height;

            labelTaxPercent.Visible = false;
            labelTaxPrice.Visible = false;
            labelTaxTitle.Visible = false;
            foreach (Control c in Controls)
                if (c.Top > bottomOfTax)
                    c.Top -= taxHeight;
        }

        /// <summary>
        /// The value is passed through StringUtility for comma grouping before display.
        /// </summary>
        public string ReservationPaidPrice
        {
            set
            {
                lblReservationPaidPrice.Text = StringUtility.GetCommaDelimitedNumber(value.ToString());
            }
        }

        /// <summary>
        /// Hides the reservation row and pulls everything below it up by the row label's height,
        /// using the positions it has at the time of the call.
        /// </summary>
        public void HideReservationPaidPrice()
        {
            int bottom = lblReservationPaidPrice.Location.Y;
            int height = lblReservationPaidPrice.Size.Height;

            lblReservationPaidPrice.Visible = false;
            lblReservationPaidPriceTitle.Visible = false;
            foreach (Control c in Controls)
                if (c.Top > bottom)
                    c.Top -= height;
        }

        public int DiscountGroupGroupDiscountPrice
        {
            set
            {
                lblDiscountGroupGroupDiscount.Text = StringUtility.GetCommaDelimitedNumber(value.ToString());
            }
        }

        public string DiscountGroupGroupDiscountTitle
        {
            set
            {
                lblDiscountGroupGroupDiscountTitle.Text = value + ": -";
            }
        }

        /// <summary>
        /// Only hides the two labels; unlike the tax and reservation rows, nothing is moved, so the
        /// empty row keeps its space.
        /// </summary>
        public void HideDiscountGroupGroupDiscount()
        {
            lblDiscountGroupGroupDiscount.Visible = false;
            lblDiscountGroupGroupDiscountTitle.Visible = false;
        }

        public int DiscountGroupRestaurantDiscountPrice
        {
            set
            {
                lblDiscountGroupRestaurantDiscount.Text = StringUtility.GetCommaDelimitedNumber(value.ToString());
            }
        }

        public string DiscountGroupRestaurantDiscountTitle
        {
            set
            {
                lblDiscountGroupRestaurantDiscountTitle.Text = value + ": -";
            }
        }

        /// <summary>
        /// Same as the group discount row: the labels are hidden without closing the gap.
        /// </summary>
        public void HideDiscountGroupRestaurantDiscount()
        {
            lblDiscountGroupRestaurantDiscount.Visible = false;
            lblDiscountGroupRestaurantDiscountTitle.Visible = false;
        }

        /// <summary>
        /// Zero and one leave the reprint caption blank; 2 or more prints the caption with the
        /// count in parentheses.
        /// </summary>
        public int PrintNumber
        {
            set
            {
                if (value == 0 || value == 1)
                    labelFurtherPrint.Text = "";
                else
                    labelFurtherPrint.Text = "چاپ مجدد فاکتور (" + value.ToString() + ")";
            }
        }

        /// <summary>
        /// Zero leaves the label blank; any other value, including negatives, is shown in
        /// parentheses after the edit caption.
        /// </summary>
        public int EditedFactureCount
        {
            set
            {
                if (value == 0)
                    _lblEditedFactureCount.Text = "";
                else
                    _lblEditedFactureCount.Text = "ویرایش (" + value.ToString() + ")";
            }
        }

        /// <summary>
        /// Text handling matches AddToMessage, but it moves controls down a full 20 pixels per line
        /// and pulls them up 15 for empty text. After shifting, the payoff border labels are
        /// re-anchored around _lblPayOffType at its current position.
        /// </summary>
        public void AddMemberInfoText(string text, int numberOfLines)
        {
            int deltaY = 20 * numberOfLines;
            if (string.IsNullOrEmpty(text))
                deltaY = -15;
            else
            {
                memberInfoString += text;
                memberInfoString += "\n";
                dedicatedLinesForMemberInfo += numberOfLines;
                labelMemberInfo.Size = new Size(272, 20 * (dedicatedLinesForMemberInfo + 1));
                labelMemberInfo.Visible = true;
                labelMemberInfo.Text = memberInfoString.Trim();
            }

            foreach (Control c in Controls)
                if (c.Top > labelMemberInfo.Top)
                    c.Top = c.Top + deltaY;

            // Each border is placed one pixel outside the matching edge of the pay-off label, so
            // the frame follows that label even after earlier calls have moved it.
            labelPayoffBorderBottom.Top = _lblPayOffType.Bottom + 1;
            labelPayoffBorderTop.Top = _lblPayOffType.Top - 1;
            labelPayoffBorderRight.Left = _lblPayOffType.Right + 1;
            labelPayoffBorderLeft.Left = _lblPayOffType.Left - 1;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are released
            // through the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Zennenex.POS.PrintController.PrintableControls.MeasureTag measureTag1 = new Zennenex.POS.PrintController.PrintableControls.MeasureTag();
            Zennenex.POS.PrintController.PrintableControls.MeasureTag measureTag2 = new Zennenex.POS.PrintController.PrintableControls.MeasureTag();
            this.labelDateTime = new System.Windows.Forms.Label();
            this.labelLine3 = new System.Windows.Forms.Label();
            this.labelCashierName = new System.Windows.Forms.Label();
            this.labelServiceKind = new System.Windows.Forms.Label();
            this.labelFactureId = new System.Windows.Forms.Label();
            this.labelLine2 = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.labelLine1 = new System.Windows.Forms.Label();
            this.labelDeletedFacture = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelNumber2 = new System.Windows.Forms.Label();
            this.labelFactureNo = new System.Windows.Forms.Label();
            this.pictureBoxLogoVertical = new System.Windows.Forms.PictureBox();
            this.labelPriceHeader = new System.Windows.Forms.Label();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelLine4 = new System.Windows.Forms.Label();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.labelTotalPrice = new System.Windows.Forms.Label();
            this.labelTotalPriceHeader = new System.Windows.Forms.Label();
            this.labelRestaurant = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelMemberInfo = new System.Windows.Forms.Label();
            this.labelLine5 = new System.Windows.Forms.Label();
            this.labelRalnozoMessage = new System.Windows.Forms.Label();
            this.labelSummeryPrices = new System.Windows.Forms.Label();
            this.labelSummeryItems = new System.Windows.Forms.Label();
            this.labelLine8 = new System.Windows.Forms.Label();
            this.labelPriceList = new System.Windows.Forms.Label();
            this.labelQuantityList = new System.Windows.Forms.Label();
            this.labelFactureOutput = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelWareNameList = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelTaxPrice = new System.Windows.Forms.Label();
            this.labelTaxTitle = new System.Windows.Forms.Label();
            this.labelTaxPercent = new System.Windows.Forms.Label();
            this.labelFurtherPrint = new System.Windows.Forms.Label();
            this.lblReservationPaidPrice = new System.Windows.Forms.Label();
            this.lblReservationPaidPriceTitle = new System.Windows.Forms.Label();
            this.lblDiscountGroupGroupDiscount = new System.Windows.Forms.Label();
            this.lblDiscountGroupGroupDiscountTitle = new System.Windows.Forms.Label();
            this.lblDiscountGroupRestaurantDiscount = new System.Windows.Forms.Label();
            this.lblDiscountGroupRestaurantDiscountTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelUnitPriceList = new System.Windows.Forms.Label();
            this._lblPayOffType = new System.Windows.Forms.Label();
            this._lblsaloonFacture = new System.Windows.Forms.Label();
            this._lblEditedFactureCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblOnlineOrder = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelPayoffBorderRight = new System.Windows.Forms.Label();
            this.labelPayoffBorderBottom = new System.Windows.Forms.Label();
            this.labelPayoffBorderTop = new System.Windows.Forms.Label();
            this.labelPayoffBorderLeft = new System.Windows.Forms.Label();
            this.lblOnlineOrderPayoff = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblHasOnlineCoupon = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoVertical)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDateTime
            // 
            this.labelDateTime.Font = new System.Drawing.Font("B Yekan", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDateTime.Location = new System.Drawing.Point(12, 170);
            this.labelDateTime.Name = "labelDateTime";
            this.labelDateTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelDateTime.Size = new System.Drawing.Size(129, 13);
            this.labelDateTime.TabIndex = 41;
            this.labelDateTime.Text = "تاریخ و ساعت";
            // 
            // labelLine3
            // 
            this.labelLine3.BackColor = System.Drawing.Color.Black;
            this.labelLine3.Location = new System.Drawing.Point(2, 184);
            this.labelLine3.Name = "labelLine3";
            this.labelLine3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelLine3.Size = new System.Drawing.Size(280, 1);
            this.labelLine3.TabIndex = 40;
            // 
            // labelCashierName
            // 
            this.labelCashierName.Font = new System.Drawing.Font("B Yekan", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCashierName.Location = new System.Drawing.Point(142, 170);
            this.labelCashierName.Name = "labelCashierName";
            this.labelCashierName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelCashierName.Size = new System.Drawing.Size(135, 13);
            this.labelCashierName.TabIndex = 39;
            this.labelCashierName.Text = "نام صندوقدار";
            // 
            // labelServiceKind
            // 
            this.labelServiceKind.Font = new System.Drawing.Font("B Yekan", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServiceKind.Location = new System.Drawing.Point(6, 154);
            this.labelServiceKind.Name = "labelServiceKind";
            this.labelServiceKind.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelServiceKind.Size = new System.Drawing.Size(90, 20);
            this.labelServiceKind.TabIndex = 38;
            this.labelServiceKind.Text = "نوع سرویس";
            // 
            // labelFactureId
            // 
            this.labelFactureId.Font = new System.Drawing.Font("B Yekan", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFactureId.ForeColor = System.Drawing.Color.Black;
            this.labelFactureId.Location = new System.Drawing.Point(157, 154);
            this.labelFactureId.Name = "labelFactureId";
            this.labelFactureId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelFactureId.Size = new System.Drawing.Size(64, 16);
            this.labelFactureId.TabIndex = 37;
            this.labelFactureId.Text = "999999";
            // 
            // labelLine2
            // 
            this.labelLine2.BackColor = System.Drawing.Color.Black;
            this.labelLine2.Enabled = false;
            this.labelLine2.Location = new System.Drawing.Point(17, 174);
            this.labelLine2.Name = "labelLine2";
            this.labelLine2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelLine2.Size = new System.Drawing.Size(255, 2);
            this.labelLine2.TabIndex = 36;
            this.labelLine2.Visible = false;
            // 
            // labelNumber
            // 
            this.labelNumber.Font = new System.Drawing.Font("B Yekan", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumber.Location = new System.Drawing.Point(223, 156);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelNumber.Size = new System.Drawing.Size(54, 15);
            this.labelNumber.TabIndex = 35;
            this.labelNumber.Text = "شماره فاکتور:";
            // 
            // labelLine1
            // 
            this.labelLine1.BackColor = System.Drawing.Color.Black;
            this.labelLine1.Location = new System.Drawing.Point(0, 153);
            this.labelLine1.Name = "labelLine1";
            this.labelLine1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelLine1.Size = new System.Drawing.Size(280, 2);
            this.labelLine1.TabIndex = 34;
            // 
            // labelDeletedFacture
            // 
            this.labelDeletedFacture.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeletedFacture.ForeColor = System.Drawing.Color.Red;
            this.labelDeletedFacture.Location = new System.Drawing.Point(9, 2);
            this.labelDeletedFacture.Name = "labelDeletedFacture";
            this.labelDeletedFacture.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelDeletedFacture.Size = new System.Drawing.Size(200, 18);
            this.labelDeletedFacture.TabIndex = 33;
            this.labelDeletedFacture.Text = "این فاکتور ابطال شده است";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = System.Drawing.Color.White;
            this.pictureBoxLogo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBoxLogo.Location = new System.Drawing.Point(81, 26);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(135, 112);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLogo.TabIndex = 55;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelNumber2
            // 
            this.labelNumber2.BackColor = System.Drawing.Color.Black;
            this.labelNumber2.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumber2.ForeColor = System.Drawing.Color.White;
            this.labelNumber2.Location = new System.Drawing.Point(219, 53);
            this.labelNumber2.Margin = new System.Windows.Forms.Padding(0);
            this.labelNumber2.Name = "labelNumber2";
            this.labelNumber2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelNumber2.Size = new System.Drawing.Size(62, 28);
            this.labelNumber2.TabIndex = 56;
            this.labelNumber2.Text = "شماره فیش";
            this.labelNumber2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFactureNo
            // 
            this.labelFactureNo.BackColor = System.Drawing.Color.Black;
            this.labelFactureNo.Font = new System.Drawing.Font("B Yekan", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFactureNo.ForeColor = System.Drawing.Color.White;
            this.labelFactureNo.Location = new System.Drawing.Point(219, 21);
            this.labelFactureNo.Margin = new System.Windows.Forms.Padding(0);
            this.labelFactureNo.Name = "labelFactureNo";
            this.labelFactureNo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelFactureNo.Size = new System.Drawing.Size(62, 33);
            this.labelFactureNo.TabIndex = 57;
            this.labelFactureNo.Text = "999";
            this.labelFactureNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxLogoVertical
            // 
            this.pictureBoxLogoVertical.BackColor = System.Drawing.Color.White;
            this.pictureBoxLogoVertical.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBoxLogoVertical.Location = new System.Drawing.Point(52, 82);
            this.pictureBoxLogoVertical.Name = "pictureBoxLogoVertical";
            this.pictureBoxLogoVertical.Size = new System.Drawing.Size(190, 67);
            this.pictureBoxLogoVertical.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLogoVertical.TabIndex = 75;
            this.pictureBoxLogoVertical.TabStop = false;
            // 
            // labelPriceHeader
            // 
            this.labelPriceHeader.BackColor = System.Drawing.Color.Black;
            this.labelPriceHeader.Font = new System.Drawing.Font("B Yekan", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelPriceHeader.ForeColor = System.Drawing.Color.White;
            this.labelPriceHeader.Location = new System.Drawing.Point(2, 193);
            this.labelPriceHeader.Name = "labelPriceHeader";
            this.labelPriceHeader.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelPriceHeader.Size = new System.Drawing.Size(46, 21);
            this.labelPriceHeader.TabIndex = 85;
            this.labelPriceHeader.Text = "مبلغ";
            // 
            // labelQuantity
            // 
            this.labelQuantity.BackColor = System.Drawing.Color.Black;
            this.labelQuantity.Font = new System.Drawing.Font("B Yekan", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelQuantity.ForeColor = System.Drawing.Color.White;
            this.labelQuantity.Location = new System.Drawing.Point(47, 193);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelQuantity.Size = new System.Drawing.Size(60, 21);
            this.labelQuantity.TabIndex = 82;
            this.labelQuantity.Text = "تعداد";
            // 
            // labelName
            // 
            this.labelName.BackColor = System.Drawing.Color.Black;
            this.labelName.Font = new System.Drawing.Font("B Yekan", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelName.ForeColor = System.Drawing.Color.White;
            this.labelName.Location = new System.Drawing.Point(136, 193);
            this.labelName.Name = "labelName";
            this.labelName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelName.Size = new System.Drawing.Size(142, 21);
            this.labelName.TabIndex = 81;
            this.labelName.Text = "نام محصول";
            // 
            // labelLine4
            // 
            this.labelLine4.BackColor = System.Drawing.Color.Black;
            this.labelLine4.Location = new System.Drawing.Point(2, 219);
            this.labelLine4.Name = "labelLine4";
            this.labelLine4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelLine4.Size = new System.Drawing.Size(280, 1);
            this.labelLine4.TabIndex = 80;
            // 
            // labelCurrency
            // 
            this.labelCurrency.BackColor = System.Drawing.Color.Black;
            this.labelCurrency.Font = new System.Drawing.Font("B Yekan", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelCurrency.ForeColor = System.Drawing.Color.White;
            this.labelCurrency.Location = new System.Drawing.Point(9, 375);
            this.labelCurrency.Name = "labelCurrency";
            this.labelCurrency.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelCurrency.Size = new System.Drawing.Size(42, 29);
            this.labelCurrency.TabIndex = 121;
            this.labelCurrency.Text = "ریال";
            this.labelCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTotalPrice
            // 
            this.labelTotalPrice.BackColor = System.Drawing.Color.Black;
            this.labelTotalPrice.Font = new System.Drawing.Font("B Yekan", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelTotalPrice.ForeColor = System.Drawing.Color.White;
            this.labelTotalPrice.Location = new System.Drawing.Point(51, 375);
            this.labelTotalPrice.Name = "labelTotalPrice";
            this.labelTotalPrice.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTotalPrice.Size = new System.Drawing.Size(133, 29);
            this.labelTotalPrice.TabIndex = 122;
            this.labelTotalPrice.Text = "999,999,999";
            this.labelTotalPrice.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelTotalPriceHeader
            // 
            this.labelTotalPriceHeader.BackColor = System.Drawing.Color.Black;
            this.labelTotalPriceHeader.Font = new System.Drawing.Font("B Yekan", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelTotalPriceHeader.ForeColor = System.Drawing.Color.White;
            this.labelTotalPriceHeader.Location = new System.Drawing.Point(182, 375);
            this.labelTotalPriceHeader.Name = "labelTotalPriceHeader";
            this.labelTotalPriceHeader.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTotalPriceHeader.Size = new System.Drawing.Size(92, 29);
            this.labelTotalPriceHeader.TabIndex = 120;
            this.labelTotalPriceHeader.Text = " قابل پرداخت:";
            this.labelTotalPriceHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRestaurant
            // 
            this.labelRestaurant.Font = new System.Drawing.Font("B Yekan", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRestaurant.Location = new System.Drawing.Point(32, 587);
            this.labelRestaurant.Name = "labelRestaurant";
            this.labelRestaurant.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelRestaurant.Size = new System.Drawing.Size(225, 19);
            this.labelRestaurant.TabIndex = 114;
            this.labelRestaurant.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(1, 563);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(280, 2);
            this.label2.TabIndex = 116;
            // 
            // labelMemberInfo
            // 
            this.labelMemberInfo.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelMemberInfo.Location = new System.Drawing.Point(8, 479);
            this.labelMemberInfo.Name = "labelMemberInfo";
            this.labelMemberInfo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelMemberInfo.Size = new System.Drawing.Size(13, 20);
            this.labelMemberInfo.TabIndex = 111;
            // 
            // labelLine5
            // 
            this.labelLine5.BackColor = System.Drawing.Color.Black;
            this.labelLine5.Location = new System.Drawing.Point(2, 247);
            this.labelLine5.Name = "labelLine5";
            this.labelLine5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelLine5.Size = new System.Drawing.Size(280, 1);
            this.labelLine5.TabIndex = 115;
            // 
            // labelRalnozoMessage
            // 
            this.labelRalnozoMessage.BackColor = System.Drawing.Color.White;
            this.labelRalnozoMessage.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRalnozoMessage.ForeColor = System.Drawing.Color.Black;
            this.labelRalnozoMessage.Location = new System.Drawing.Point(30, 610);
            this.labelRalnozoMessage.Name = "labelRalnozoMessage";
            this.labelRalnozoMessage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelRalnozoMessage.Size = new System.Drawing.Size(220, 13);
            this.labelRalnozoMessage.TabIndex = 113;
            this.labelRalnozoMessage.Text = "B Y : W W W . P O S V E N D O R . E X A M P L E";
            this.labelRalnozoMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSummeryPrices
            // 
            this.labelSummeryPrices.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSummeryPrices.Location = new System.Drawing.Point(51, 253);
            this.labelSummeryPrices.Name = "labelSummeryPrices";
            this.labelSummeryPrices.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelSummeryPrices.Size = new System.Drawing.Size(81, 16);
            this.labelSummeryPrices.TabIndex = 109;
            this.labelSummeryPrices.Text = "999مجموعات";
            // 
            // labelSummeryItems
            // 
            this.labelSummeryItems.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelSummeryItems.Location = new System.Drawing.Point(134, 253);
            this.labelSummeryItems.Name = "labelSummeryItems";
            this.labelSummeryItems.Size = new System.Drawing.Size(140, 16);
            this.labelSummeryItems.TabIndex = 108;
            // 
            // labelLine8
            // 
            this.labelLine8.BackColor = System.Drawing.Color.Black;
            this.labelLine8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine8.Location = new System.Drawing.Point(1, 607);
            this.labelLine8.Name = "labelLine8";
            this.labelLine8.Size = new System.Drawing.Size(280, 2);
            this.labelLine8.TabIndex = 107;
            // 
            // labelPriceList
            // 
            this.labelPriceList.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelPriceList.Location = new System.Drawing.Point(1, 223);
            this.labelPriceList.Name = "labelPriceList";
            this.labelPriceList.Size = new System.Drawing.Size(75, 23);
            this.labelPriceList.TabIndex = 106;
            this.labelPriceList.Text = "99,999,999";
            // 
            // labelQuantityList
            // 
            this.labelQuantityList.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelQuantityList.Location = new System.Drawing.Point(55, 223);
            this.labelQuantityList.Name = "labelQuantityList";
            this.labelQuantityList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelQuantityList.Size = new System.Drawing.Size(42, 23);
            this.labelQuantityList.TabIndex = 105;
            this.labelQuantityList.Text = "999";
            // 
            // labelFactureOutput
            // 
            this.labelFactureOutput.Font = new System.Drawing.Font("B Yekan", 11F, System.Drawing.FontStyle.Bold);
            this.labelFactureOutput.Location = new System.Drawing.Point(4, 567);
            this.labelFactureOutput.Name = "labelFactureOutput";
            this.labelFactureOutput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelFactureOutput.Size = new System.Drawing.Size(272, 25);
            this.labelFactureOutput.TabIndex = 112;
            this.labelFactureOutput.Text = "خروجی فاکتور";
            // 
            // labelDescription
            // 
            this.labelDescription.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Bold);
            this.labelDescription.Location = new System.Drawing.Point(66, 221);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelDescription.Size = new System.Drawing.Size(177, 22);
            this.labelDescription.TabIndex = 117;
            measureTag1.Location = new System.Drawing.Point(0, 0);
            measureTag1.Size = new System.Drawing.Size(0, 0);
            measureTag1.Wrap = false;
            this.labelDescription.Tag = measureTag1;
            this.labelDescription.Text = "توضیحات";
            // 
            // labelWareNameList
            // 
            this.labelWareNameList.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Bold);
            this.labelWareNameList.Location = new System.Drawing.Point(136, 221);
            this.labelWareNameList.Name = "labelWareNameList";
            this.labelWareNameList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelWareNameList.Size = new System.Drawing.Size(145, 23);
            this.labelWareNameList.TabIndex = 104;
            measureTag2.Location = new System.Drawing.Point(0, 0);
            measureTag2.Size = new System.Drawing.Size(0, 0);
            measureTag2.Wrap = false;
            this.labelWareNameList.Tag = measureTag2;
            this.labelWareNameList.Text = "نام محصول";
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("B Yekan", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelMessage.Location = new System.Drawing.Point(9, 444);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelMessage.Size = new System.Drawing.Size(267, 35);
            this.labelMessage.TabIndex = 110;
            this.labelMessage.Text = "...";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTaxPrice
            // 
            this.labelTaxPrice.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTaxPrice.Location = new System.Drawing.Point(9, 274);
            this.labelTaxPrice.Name = "labelTaxPrice";
            this.labelTaxPrice.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTaxPrice.Size = new System.Drawing.Size(115, 20);
            this.labelTaxPrice.TabIndex = 125;
            this.labelTaxPrice.Text = "99,999";
            // 
            // labelTaxTitle
            // 
            this.labelTaxTitle.Font = new System.Drawing.Font("B Yekan", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelTaxTitle.Location = new System.Drawing.Point(126, 274);
            this.labelTaxTitle.Name = "labelTaxTitle";
            this.labelTaxTitle.Size = new System.Drawing.Size(131, 20);
            this.labelTaxTitle.TabIndex = 124;
            this.labelTaxTitle.Text = " + : مالیات بر ارزش افزوده";
            // 
            // labelTaxPercent
            // 
            this.labelTaxPercent.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTaxPercent.Location = new System.Drawing.Point(246, 273);
            this.labelTaxPercent.Name = "labelTaxPercent";
            this.labelTaxPercent.Size = new System.Drawing.Size(31, 20);
            this.labelTaxPercent.TabIndex = 126;
            this.labelTaxPercent.Text = "4 %";
            // 
            // labelFurtherPrint
            // 
            this.labelFurtherPrint.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFurtherPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFurtherPrint.Location = new System.Drawing.Point(24, 2);
            this.labelFurtherPrint.Name = "labelFurtherPrint";
            this.labelFurtherPrint.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelFurtherPrint.Size = new System.Drawing.Size(235, 28);
            this.labelFurtherPrint.TabIndex = 131;
            this.labelFurtherPrint.Text = "چاپ مجدد فاکتور9";
            this.labelFurtherPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblReservationPaidPrice
            // 
            this.lblReservationPaidPrice.BackColor = System.Drawing.Color.White;
            this.lblReservationPaidPrice.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblReservationPaidPrice.ForeColor = System.Drawing.Color.Black;
            this.lblReservationPaidPrice.Location = new System.Drawing.Point(9, 300);
            this.lblReservationPaidPrice.Name = "lblReservationPaidPrice";
            this.lblReservationPaidPrice.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblReservationPaidPrice.Size = new System.Drawing.Size(117, 20);
            this.lblReservationPaidPrice.TabIndex = 137;
            this.lblReservationPaidPrice.Text = "999,999,999";
            // 
            // lblReservationPaidPriceTitle
            // 
            this.lblReservationPaidPriceTitle.AutoSize = true;
            this.lblReservationPaidPriceTitle.BackColor = System.Drawing.Color.White;
            this.lblReservationPaidPriceTitle.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblReservationPaidPriceTitle.ForeColor = System.Drawing.Color.Black;
            this.lblReservationPaidPriceTitle.Location = new System.Drawing.Point(132, 300);
            this.lblReservationPaidPriceTitle.Name = "lblReservationPaidPriceTitle";
            this.lblReservationPaidPriceTitle.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblReservationPaidPriceTitle.Size = new System.Drawing.Size(112, 17);
            this.lblReservationPaidPriceTitle.TabIndex = 135;
            this.lblReservationPaidPriceTitle.Text = "بیعانه پرداخت شده :";
            // 
            // lblDiscountGroupGroupDiscount
            // 
            this.lblDiscountGroupGroupDiscount.BackColor = System.Drawing.Color.White;
            this.lblDiscountGroupGroupDiscount.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDiscountGroupGroupDiscount.ForeColor = System.Drawing.Color.Black;
            this.lblDiscountGroupGroupDiscount.Location = new System.Drawing.Point(9, 326);
            this.lblDiscountGroupGroupDiscount.Name = "lblDiscountGroupGroupDiscount";
            this.lblDiscountGroupGroupDiscount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDiscountGroupGroupDiscount.Size = new System.Drawing.Size(117, 20);
            this.lblDiscountGroupGroupDiscount.TabIndex = 139;
            this.lblDiscountGroupGroupDiscount.Text = "999,999,999";
            // 
            // lblDiscountGroupGroupDiscountTitle
            // 
            this.lblDiscountGroupGroupDiscountTitle.BackColor = System.Drawing.Color.White;
            this.lblDiscountGroupGroupDiscountTitle.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblDiscountGroupGroupDiscountTitle.ForeColor = System.Drawing.Color.Black;
            this.lblDiscountGroupGroupDiscountTitle.Location = new System.Drawing.Point(133, 326);
            this.lblDiscountGroupGroupDiscountTitle.Name = "lblDiscountGroupGroupDiscountTitle";
            this.lblDiscountGroupGroupDiscountTitle.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDiscountGroupGroupDiscountTitle.Size = new System.Drawing.Size(134, 20);
            this.lblDiscountGroupGroupDiscountTitle.TabIndex = 138;
            this.lblDiscountGroupGroupDiscountTitle.Text = "تخفیف گروهی گروه:";
            this.lblDiscountGroupGroupDiscountTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDiscountGroupRestaurantDiscount
            // 
            this.lblDiscountGroupRestaurantDiscount.BackColor = System.Drawing.Color.White;
            this.lblDiscountGroupRestaurantDiscount.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDiscountGroupRestaurantDiscount.ForeColor = System.Drawing.Color.Black;
            this.lblDiscountGroupRestaurantDiscount.Location = new System.Drawing.Point(9, 351);
            this.lblDiscountGroupRestaurantDiscount.Name = "lblDiscountGroupRestaurantDiscount";
            this.lblDiscountGroupRestaurantDiscount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDiscountGroupRestaurantDiscount.Size = new System.Drawing.Size(117, 20);
            this.lblDiscountGroupRestaurantDiscount.TabIndex = 141;
            this.lblDiscountGroupRestaurantDiscount.Text = "999,999,999";
            // 
            // lblDiscountGroupRestaurantDiscountTitle
            // 
            this.lblDiscountGroupRestaurantDiscountTitle.BackColor = System.Drawing.Color.White;
            this.lblDiscountGroupRestaurantDiscountTitle.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblDiscountGroupRestaurantDiscountTitle.ForeColor = System.Drawing.Color.Black;
            this.lblDiscountGroupRestaurantDiscountTitle.Location = new System.Drawing.Point(135, 351);
            this.lblDiscountGroupRestaurantDiscountTitle.Name = "lblDiscountGroupRestaurantDiscountTitle";
            this.lblDiscountGroupRestaurantDiscountTitle.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDiscountGroupRestaurantDiscountTitle.Size = new System.Drawing.Size(136, 20);
            this.lblDiscountGroupRestaurantDiscountTitle.TabIndex = 140;
            this.lblDiscountGroupRestaurantDiscountTitle.Text = "تخفیف گروهی رستوران:";
            this.lblDiscountGroupRestaurantDiscountTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("B Yekan", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(103, 193);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(34, 21);
            this.label1.TabIndex = 142;
            this.label1.Text = "فی";
            // 
            // labelUnitPriceList
            // 
            this.labelUnitPriceList.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelUnitPriceList.Location = new System.Drawing.Point(91, 223);
            this.labelUnitPriceList.Name = "labelUnitPriceList";
            this.labelUnitPriceList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelUnitPriceList.Size = new System.Drawing.Size(67, 23);
            this.labelUnitPriceList.TabIndex = 143;
            this.labelUnitPriceList.Text = "9,999,999";
            // 
            // _lblPayOffType
            //             
            this._lblPayOffType.BackColor = System.Drawing.Color.White;
            this._lblPayOffType.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this._lblPayOffType.ForeColor = System.Drawing.Color.Black;
            this._lblPayOffType.Location = new System.Drawing.Point(14, 410);
            this._lblPayOffType.Name = "_lblPayOffType";
            this._lblPayOffType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblPayOffType.Size = new System.Drawing.Size(254, 20);
            this._lblPayOffType.TabIndex = 145;
            this._lblPayOffType.Text = "نحوه ی تسویه";
            this._lblPayOffType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblsaloonFacture
            // 
            this._lblsaloonFacture.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold);
            this._lblsaloonFacture.Location = new System.Drawing.Point(8, 509);
            this._lblsaloonFacture.Name = "_lblsaloonFacture";
            this._lblsaloonFacture.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblsaloonFacture.Size = new System.Drawing.Size(13, 20);
            this._lblsaloonFacture.TabIndex = 148;
            // 
            // _lblEditedFactureCount
            // 
            this._lblEditedFactureCount.Font = new System.Drawing.Font("B Yekan", 9F);
            this._lblEditedFactureCount.Location = new System.Drawing.Point(9, 1);
            this._lblEditedFactureCount.Name = "_lblEditedFactureCount";
            this._lblEditedFactureCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblEditedFactureCount.Size = new System.Drawing.Size(99, 20);
            this._lblEditedFactureCount.TabIndex = 110;
            this._lblEditedFactureCount.Text = "ویرایش9";
            this._lblEditedFactureCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Black;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 373);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(265, 2);
            this.label3.TabIndex = 149;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Black;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(8, 404);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(265, 2);
            this.label4.TabIndex = 150;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Black;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 373);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(2, 33);
            this.label5.TabIndex = 151;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Black;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(273, 373);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(2, 33);
            this.label6.TabIndex = 152;
            // 
            // lblOnlineOrder
            // 
            this.lblOnlineOrder.Font = new System.Drawing.Font("B Homa", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblOnlineOrder.Location = new System.Drawing.Point(3, 23);
            this.lblOnlineOrder.Name = "lblOnlineOrder";
            this.lblOnlineOrder.Size = new System.Drawing.Size(73, 39);
            this.lblOnlineOrder.TabIndex = 157;
            this.lblOnlineOrder.Text = "اسنپ فود 9999";
            this.lblOnlineOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(76, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(2, 60);
            this.label12.TabIndex = 166;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(2, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(2, 60);
            this.label13.TabIndex = 165;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(2, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(76, 2);
            this.label15.TabIndex = 164;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(3, 79);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(75, 2);
            this.label14.TabIndex = 167;
            // 
            // labelPayoffBorderRight
            // 
            this.labelPayoffBorderRight.BackColor = System.Drawing.Color.Black;
            this.labelPayoffBorderRight.Location = new System.Drawing.Point(267, 410);
            this.labelPayoffBorderRight.Name = "labelPayoffBorderRight";
            this.labelPayoffBorderRight.Size = new System.Drawing.Size(2, 23);
            this.labelPayoffBorderRight.TabIndex = 168;
            this.labelPayoffBorderRight.Visible = false;
            // 
            // labelPayoffBorderBottom
            // 
            this.labelPayoffBorderBottom.BackColor = System.Drawing.Color.Black;
            this.labelPayoffBorderBottom.Location = new System.Drawing.Point(15, 431);
            this.labelPayoffBorderBottom.Name = "labelPayoffBorderBottom";
            this.labelPayoffBorderBottom.Size = new System.Drawing.Size(252, 2);
            this.labelPayoffBorderBottom.TabIndex = 169;
            this.labelPayoffBorderBottom.Visible = false;
            // 
            // labelPayoffBorderTop
            // 
            this.labelPayoffBorderTop.BackColor = System.Drawing.Color.Black;
            this.labelPayoffBorderTop.Location = new System.Drawing.Point(15, 410);
            this.labelPayoffBorderTop.Name = "labelPayoffBorderTop";
            this.labelPayoffBorderTop.Size = new System.Drawing.Size(252, 2);
            this.labelPayoffBorderTop.TabIndex = 170;
            this.labelPayoffBorderTop.Visible = false;
            // 
            // labelPayoffBorderLeft
            // 
            this.labelPayoffBorderLeft.BackColor = System.Drawing.Color.Black;
            this.labelPayoffBorderLeft.Location = new System.Drawing.Point(13, 410);
            this.labelPayoffBorderLeft.Name = "labelPayoffBorderLeft";
            this.labelPayoffBorderLeft.Size = new System.Drawing.Size(2, 23);
            this.labelPayoffBorderLeft.TabIndex = 171;
            this.labelPayoffBorderLeft.Visible = false;
            // 
            // lblOnlineOrderPayoff
            // 
            this.lblOnlineOrderPayoff.Font = new System.Drawing.Font("B Homa", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblOnlineOrderPayoff.Location = new System.Drawing.Point(3, 55);
            this.lblOnlineOrderPayoff.Name = "lblOnlineOrderPayoff";
            this.lblOnlineOrderPayoff.Size = new System.Drawing.Size(73, 25);
            this.lblOnlineOrderPayoff.TabIndex = 172;
            this.lblOnlineOrderPayoff.Text = "تسویه شده";
            this.lblOnlineOrderPayoff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(219, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 2);
            this.label7.TabIndex = 173;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(279, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(2, 59);
            this.label8.TabIndex = 174;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(219, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(2, 59);
            this.label9.TabIndex = 175;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(219, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(62, 2);
            this.label10.TabIndex = 176;
            // 
            // lblHasOnlineCoupon
            // 
            this.lblHasOnlineCoupon.Font = new System.Drawing.Font("B Yekan", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblHasOnlineCoupon.ForeColor = System.Drawing.Color.Black;
            this.lblHasOnlineCoupon.Location = new System.Drawing.Point(9, 484);
            this.lblHasOnlineCoupon.Name = "lblHasOnlineCoupon";
            this.lblHasOnlineCoupon.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblHasOnlineCoupon.Size = new System.Drawing.Size(275, 41);
            this.lblHasOnlineCoupon.TabIndex = 179;
            this.lblHasOnlineCoupon.Text = "***این سفارش دارای کوپن غذای اضافه است. (ماشروم رایگان)***";
            this.lblHasOnlineCoupon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrintFactureUC
            // 
            this.AutoSize = true;
            this.Controls.Add(this.lblHasOnlineCoupon);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.labelFactureNo);
            this.Controls.Add(this.labelPayoffBorderLeft);
            this.Controls.Add(this.labelPayoffBorderTop);
            this.Controls.Add(this.labelPayoffBorderBottom);
            this.Controls.Add(this.labelPayoffBorderRight);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._lblsaloonFacture);
            this.Controls.Add(this.labelTotalPrice);
            this.Controls.Add(this._lblPayOffType);
            this.Controls.Add(this.labelUnitPriceList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDiscountGroupRestaurantDiscount);
            this.Controls.Add(this.lblDiscountGroupRestaurantDiscountTitle);
            this.Controls.Add(this.lblDiscountGroupGroupDiscount);
            this.Controls.Add(this.lblDiscountGroupGroupDiscountTitle);
            this.Controls.Add(this.lblReservationPaidPrice);
            this.Controls.Add(this.lblReservationPaidPriceTitle);
            this.Controls.Add(this.labelTaxPercent);
            this.Controls.Add(this.labelTaxPrice);
            this.Controls.Add(this.labelTaxTitle);
            this.Controls.Add(this.labelCurrency);
            this.Controls.Add(this.labelTotalPriceHeader);
            this.Controls.Add(this.labelMemberInfo);
            this.Controls.Add(this.labelLine5);
            this.Controls.Add(this.labelSummeryPrices);
            this.Controls.Add(this.labelSummeryItems);
            this.Controls.Add(this.labelPriceList);
            this.Controls.Add(this.labelQuantityList);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelWareNameList);
            this.Controls.Add(this._lblEditedFactureCount);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelPriceHeader);
            this.Controls.Add(this.labelQuantity);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelLine4);
            this.Controls.Add(this.pictureBoxLogoVertical);
            this.Controls.Add(this.labelLine1);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.labelDateTime);
            this.Controls.Add(this.labelLine3);
            this.Controls.Add(this.labelCashierName);
            this.Controls.Add(this.labelServiceKind);
            this.Controls.Add(this.labelFactureId);
            this.Controls.Add(this.labelLine2);
            this.Controls.Add(this.labelNumber);
            this.Controls.Add(this.labelFurtherPrint);
            this.Controls.Add(this.labelDeletedFacture);
            this.Controls.Add(this.labelRestaurant);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelRalnozoMessage);
            this.Controls.Add(this.labelLine8);
            this.Controls.Add(this.labelFactureOutput);
            this.Controls.Add(this.lblOnlineOrderPayoff);
            this.Controls.Add(this.lblOnlineOrder);
            this.Controls.Add(this.labelNumber2);
            this.Font = new System.Drawing.Font("Impact", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(287, 3000);
            this.Name = "PrintFactureUC";
            this.Size = new System.Drawing.Size(287, 662);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoVertical)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
