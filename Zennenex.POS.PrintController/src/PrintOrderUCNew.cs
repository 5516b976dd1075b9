/*
 * Fills a fixed label layout of an order ticket from write-only properties and then lays it out
 * for printing. Most setters just write text into one label. WareNameList is the exception: it
 * joins items into one multiline label, grows that label, shifts every control below it downward
 * and draws red separators using the flags from IsDescriptions, so IsDescriptions must be set
 * first. FactureId also queries the database for a linked online order, then either shows a
 * prefixed online number or hides its boxed label group. The overridden label properties give the
 * base class the labels it manages for descriptions, footer, change notice and extra quantities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Zennenex.POS.PrintController.UtilityClasses;
using Zennenex.Utility;
using LogManager = Zennenex.Utility.LogManager;
using System.Data.SqlClient;

namespace Zennenex.POS.PrintController {
    public partial class PrintOrderUCNew : PrintableUserControl , IPrintableOrderUserControl{
        private bool _isFactureDeleted;
        /// <summary>
        /// Line height of the ware-name label's font, cached by each list setter so the ware,
        /// quantity and difference columns use one row height and line up.
        /// </summary>
        private int _fontHeight;
        private ChangeRegionalFormat myclass;
        /// <summary>
        /// Per-row flags read by WareNameList as isDescriptions[j + 1]; a true row gets no
        /// separator above it.
        /// </summary>
        private List<bool> isDescriptions;

        /// <summary>
        /// When Settings.FactureBackground is false, the three black-filled labels are switched to
        /// black text on white, so the number boxes and service kind print without a filled
        /// background.
        /// </summary>
        public PrintOrderUCNew() {
            InitializeComponent();
            this._isFactureDeleted = false;
            myclass=new ChangeRegionalFormat(this);
            if (!Settings.FactureBackground){
                labelNumber2.BackColor = System.Drawing.Color.White;
                labelNumber2.ForeColor = System.Drawing.Color.Black;
                lableFactureNo.BackColor = System.Drawing.Color.White;
                lableFactureNo.ForeColor = System.Drawing.Color.Black;
                labelServiceKind.BackColor = System.Drawing.Color.White;
                labelServiceKind.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// labelLine6 (top), label2 and label3 (sides at x 6 and 279) and label1 (bottom) are the
        /// frame drawn around labelDescription.
        /// </summary>
        protected override Label KitchenDescriptionsTopLine {
            get { return labelLine6; }
        }

        protected override Label KitchenDescriptionsSideLine1 {
            get { return label2; }
        }

        protected override Label KitchenDescriptionsSideLine2 {
            get { return label3; }
        }

        protected override Label KitchenDescriptionsBottomLine {
            get { return label1; }
        }

        protected override Label KitchenDescriptionsLabel {
            get { return labelDescription; }
        }

        protected override Label PrintKindFooterLabel {
            get { return labelMixedFactor; }
        }

        protected override Label FooterLine {
            get { return labelLine7; }
        }

        protected override Label LabelChangeFacture {
            get { return labelChangeFacture; }
        }

        protected override Label LabelExtraQuantity {
            get { return lblDifference; }
        }

        protected override Label LabelExtraQuantityList {
            get { return labelQuantityDifference; }
        }

        /// <summary>
        /// Setting true turns both quantity columns white, which hides them on the white
        /// background; setting false does not restore the colour. While true, no separators are
        /// drawn, so it must be set before WareNameList to take effect there.
        /// </summary>
        public bool IsFactureDeleted {
            get { return _isFactureDeleted; }
            set {
                this._isFactureDeleted = value;
                if (value) {
                    labelQuantityList.ForeColor = Color.White;
                    labelQuantityDifference.ForeColor = Color.White;
                }
            }
        }

        public int FactureId {
            set  {
                this.labelFactureId.Text = value.ToString().Trim();
                SetOnlineOrder(value);
            }
        }

        /// <summary>
        /// Keeps the last two digits when FactureIDDigitCount is 2 or -1, otherwise the last three.
        /// For 1234 that gives 34 or 234. A remainder of 0 is replaced, for example 200 shows "100"
        /// in two-digit mode and 2000 shows a fixed word in three-digit mode.
        /// </summary>
        public int DailyFactureId {
            set {
              if (Settings.FactureIDDigitCount == 2 || Settings.FactureIDDigitCount == -1)
               {
                   this.lableFactureNo.Text = (value%100).ToString().Trim();
                   if(lableFactureNo.Text.Trim() == "0")
                   {
                       lableFactureNo.Text ="100";
                   }
               }else
               {
                   this.lableFactureNo.Text = (value % 1000).ToString().Trim();
                   if (lableFactureNo.Text.Trim() == "0")
                   {
                       lableFactureNo.Text = "هزار";
                   }
               }
            }
        }

        /// <summary>
        /// Writes the full number into the same label as DailyFactureId, so whichever setter runs
        /// last decides the text.
        /// </summary>
        public int FactureNumber {
            set {
                this.lableFactureNo.Text = value.ToString();
            }
        }
        /// <summary>
        /// Opens its own connection from Settings.ConnectionString. The first query returns the Id
        /// of a matching OnlineOrder row for the facture, with ISNULL turning "no row" into 0.
        /// </summary>
        private void SetOnlineOrder(int factureId)
        {
            SqlConnection con=new SqlConnection(Settings.ConnectionString);
            int onlineOrderId = 0;
            string onlineFactureNumber = "";
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();
                string strSql = @"SELECT 
                ISNULL(
	         	        (
		                 SELECT top 1 o.Id  FROM dbo.OnlineOrder o
	        	         WHERE FactureId = @factureId
                         )
	                 ,0)";
                SqlCommand idCmd = new SqlCommand(strSql, con);
                idCmd.Parameters.AddWithValue("@factureId", factureId);
                onlineOrderId = Convert.ToInt32(idCmd.ExecuteScalar().ToString());
                // Only a positive Id leads to the second query, which returns the InterfaceType of
                // that order's interface, or 0 when there is none.
                if (onlineOrderId > 0)
                {
                    SqlCommand cmd=new SqlCommand(@"SELECT 
                ISNULL(
	         	        (
		                 SELECT top 1 i.InterfaceType  FROM dbo.OnlineOrder o
                         INNER JOIN dbo.OnlineInterface i ON o.OnlineInterfaceId = i.OnlineInterfaceId
	        	         WHERE FactureId = @factureId
                         )
	                 ,0)",con);
                    cmd.Parameters.AddWithValue("@factureId", factureId);
                    // InterfaceType is used as an index into this array, and index 0 gives an
                    // empty prefix. For example, type 2 and order 57 give entry 2, a space, then
                    // "57".
                    string[] onlineInterfaces = new[] { "", "کیوسک", "اسنپ", "اِلِ فود" };
                    object res = cmd.ExecuteScalar();
                    onlineFactureNumber = onlineInterfaces[Convert.ToInt32(res)] + " " + onlineOrderId.ToString();
                    lblOnlineOrder.Text = onlineFactureNumber;
                }
                else
                {
                    // With no online order, lblOnlineOrder and the four lines boxing it (label12
                    // to label15) are hidden.
                    label15.Visible = false;
                    label13.Visible=false;
                    label14.Visible=false;
                    label12.Visible=false;
                    lblOnlineOrder.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());
            }
            finally
            {
                // The connection is closed on every path, including when Open failed.
                con.Close();
            }
        }
        public string FactureOutput {
            set {
                this.labelFactureOutput.Text = value.ToString().Trim();
            }
        }

        public string ServiceKind {
            set {
                this.labelServiceKind.Text = value.ToString().Trim();
            }
        }

        public string CashierName {
            set {
                this.labelCashierName.Text = "صندوقدار : " + value.Trim();
            }
        }

        public string Date {
            set {
                this.labelDate.Text = value;
            }
        }

        public string Time {
            set {
                this.labelTime.Text = value;
            }
        }

        /// <summary>
        /// Empty or whitespace-only input leaves the label blank, with no prefix.
        /// </summary>
        public string MemberName {
            set {
                if (value.Trim() == "") {
                    labelMemberName.Text = "";
                    return;
                }
                this.labelMemberName.Text = "مشترک : " + value.Trim();
            }
        }

        /// <summary>
        /// Blank input empties the description and hides its four frame lines. Non-blank input
        /// leaves the frame as designed.
        /// </summary>
        public string Description {
            set {
                if (value.Trim() == "") {
                    labelDescription.Text = "";
                    labelLine6.Visible = false;
                    label1.Visible = false;
                    label2.Visible = false;
                    label3.Visible = false;
                    return;
                }

                this.labelDescription.Text = value.Trim();
            }
        }

        /// <summary>
        /// After the loop, i equals value.Count, so the height is (Count + 1) * fontHeight. With 3
        /// items and a height of 20 that is 80. Every control whose Top is at least 10 below the
        /// list's top then moves down by Count * fontHeight - 18, here 42. An empty list moves
        /// those controls up by 18.
        /// </summary>
        public ArrayList WareNameList {
            set {
                int i=0;
                _fontHeight = labelWareNameList.Font.Height;
                resetLocationSize();

                this.labelWareNameList.Text = "";
                int firstTop = labelWareNameList.Top;
                for (i = 0; i < value.Count; i++) {
                    if (i != 0)
                        this.labelWareNameList.Text += "\n";
                    this.labelWareNameList.Text += value[i].ToString();
                }
                this.labelWareNameList.Height = ((i + 1) * _fontHeight);
                foreach (Control item in Controls) {
                    if (item.Top >= labelWareNameList.Top + 10) {
                        item.Top += (value.Count * _fontHeight) - 18;
                    }
                }

                // For each gap between row j and row j+1 a separator is added unless row j+1 is a
                // description row, so a description stays attached to its item. A non-empty flag
                // list needs at least Count entries.
                if (isDescriptions.Count > 0) {
                    for (int j = 0; j < value.Count - 1; j++) {
                        if (!isDescriptions[j + 1])
                            insertWareNameListSeparatorLabel(j, labelWareNameList.Top + 3, _fontHeight);
                    }
                }
                // Sending the list label to the back keeps the separator lines drawn over it.
                this.labelWareNameList.SendToBack();
            }
        }

        /// <summary>
        /// A nonzero int or double with a fraction prints with three decimals, so 2.5 becomes
        /// "2.500", while whole values print plainly, so 3.0 becomes "3". Strings are copied as
        /// they are. Zero and other types become two spaces, which keeps rows aligned with the ware
        /// names. A negative fraction such as -2.5 fails the &gt; 0 test and prints as "-2.5".
        /// </summary>
        public ArrayList QuantityList {
            set {
                int i=0;
                _fontHeight = labelWareNameList.Font.Height;
                this.labelQuantityList.Text = "";
                for (i = 0; i < value.Count; i++) {
                    if (i != 0)
                        this.labelQuantityList.Text += "\n";
                    if ((typeof(double) == value[i].GetType() || typeof(int) == value[i].GetType()) &&
                        Convert.ToDouble(value[i]) != 0) {
                        if (Convert.ToDouble(value[i]) - Math.Truncate(Convert.ToDouble(value[i])) > 0) {
                            labelQuantityList.Text += Convert.ToDouble(value[i]).ToString("0.000");
                        } else {
                            this.labelQuantityList.Text += value[i].ToString();
                        }
                    } else {
                        if (value[i].GetType() == typeof(string)) {
                            this.labelQuantityList.Text += value[i]?.ToString();
                        }else{
                            labelQuantityList.Text += "  ";
                        }
                    }
                }
                this.labelQuantityList.Height = ((i + 1) * _fontHeight);
            }
        }

        /// <summary>
        /// Fills the difference column with the same formatting rules as QuantityList. The column
        /// header is hidden when the list is empty or every row came out blank, for example when
        /// all values are zero.
        /// </summary>
        public ArrayList QuantityListPrevious {
            set  {
                int i = 0;
                _fontHeight = labelWareNameList.Font.Height;
                this.labelQuantityDifference.Text = "";
                for (i = 0; i < value.Count; i++) {
                    if (i != 0)
                        this.labelQuantityDifference.Text += "\n";
                    if ((typeof(double) == value[i].GetType() || typeof(int) == value[i].GetType()) && Convert.ToDouble(value[i]) != 0) {
                        if (Convert.ToDouble(value[i]) - Math.Truncate(Convert.ToDouble(value[i])) > 0) {
                            labelQuantityDifference.Text += Convert.ToDouble(value[i]).ToString("0.000");
                        } else {
                            this.labelQuantityDifference.Text += value[i].ToString();
                        }
                    } else {
                        if (value[i].GetType() == typeof(string))
                        {
                            this.labelQuantityDifference.Text += value[i]?.ToString();
                        }
                        else
                        {
                            labelQuantityDifference.Text += "  ";
                        }
                    }
                }
                this.labelQuantityDifference.Height = ((i + 1) * _fontHeight);
                if (value.Count == 0 || string.IsNullOrWhiteSpace(labelQuantityDifference.Text.Trim()))
                {
                    lblDifference.Visible = false;
                }
            }
        }

        /// <summary>
        /// Must be set before WareNameList, which reads isDescriptions.Count.
        /// </summary>
        public List<bool> IsDescriptions {
            set  { this.isDescriptions = value; }
        }

        /// <summary>
        /// The change notice is shown if either flag is true. The difference text is cleared in
        /// every case.
        /// </summary>
        public void SetIsEdited(bool isEdited,bool isOnlyServiceEdited) {
            //اگر فاکتور ویرایش شده باشد در زمان پرینت این برچسب نمایش داده می‌شود.
            this.labelChangeFacture.Visible = isEdited |isOnlyServiceEdited;
            labelQuantityDifference.Text = "";
            if (!isEdited | isOnlyServiceEdited) {
                labelQuantityDifference.Text = "";
            }
        }

        public string MixedFactorFlag {
            set  { this.labelMixedFactor.Text = value; }
        }

        public string HeaderText {
            set { this.labelHeader.Text = value; }
        }

        public string GuestCount { get; set; }

        public bool IsShowGuestCount { get; set; }

        /// <summary>
        /// Moves the main labels to a fixed, more compact set of positions and sizes.
        /// </summary>
        private void ResetLocations() {
            this.labelWareNameList.Size = new Size(174, 20);
            this.labelQuantityList.Size = new Size(30, 20);
            this.lableFactureNo.Location = new Point(10, 24);
            this.labelFactureOutput.Location = new Point(48, 26);
            this.labelNumber.Location = new Point(194, 52);
            this.labelFactureId.Location = new Point(104, 50);
            this.labelServiceKind.Location = new Point(8, 50);
            this.labelCashierName.Location = new Point(130, 74);
            this.labelLine3.Location = new Point(6, 90);
            this.labelDate.Location = new Point(8, 74);
            this.labelLine4.Location = new Point(6, 108);
            this.labelName.Location = new Point(146, 92);
            this.labelQuantity.Location = new Point(10, 92);
            this.labelWareNameList.Location = new Point(52, 114);
            this.labelQuantityList.Location = new Point(14, 114);
            this.labelLine5.Location = new Point(6, 138);
            this.labelLine6.Location = new Point(6, 158);
            this.labelMemberName.Location = new Point(12, 142);
            this.labelDescription.Location = new Point(12, 164);
            this.labelLine7.Location = new Point(6, 238);
            this.labelMixedFactor.Location = new Point(46, 212);
        }

        /// <summary>
        /// The explicit interface member forwards to the inherited PrintToPrinter.
        /// </summary>
        void IPrintableOrderUserControl.PrintToPrinter(string printerName) {
            PrintToPrinter(printerName);
        }

        /// <summary>
        /// The offset grows with the row index: above 16 it adds 18, from 9 to 16 it adds 8. With
        /// firstTop 216 and a height of 20, index 0 lands at 236 and index 10 at 216 + 220 + 8 =
        /// 444. Each separator is a 220x1 red line at x 10.
        /// </summary>
        private void insertWareNameListSeparatorLabel(int index, int firstTop, int fontHeight) {
            if (IsFactureDeleted)
                return;
            int plusSmall = 0;
            if (index > 16)
                plusSmall += 18;
            else if (index > 8)
                plusSmall += 8;
            int tp = firstTop + ((index + 1) * fontHeight) + plusSmall;
            var label = new Label();
            label.Size = new Size(220, 1);
            label.ForeColor = Color.Black;
            label.BackColor = Color.Red;
            label.Location = new Point(10, tp);
            label.BringToFront();
            this.Controls.Add(label);
        }
    }
}
