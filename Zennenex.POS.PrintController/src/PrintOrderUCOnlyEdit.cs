/*
 * Lays out a printed order slip that shows only what changed in an existing order, filled through
 * write-only properties that copy values into the designer's labels. WareNameList is the main
 * layout step: it fills the item column, resizes it, pushes every control below it down and adds
 * red separator lines between item groups. QuantityListPrevious fills a parallel column of
 * quantity changes using the same font height, so the two line up row for row. IsDescriptions must
 * be set before WareNameList, because WareNameList reads it. Setting FactureId also queries the
 * database to show or hide the online order box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Zennenex.POS.PrintController.UtilityClasses;

namespace Zennenex.POS.PrintController
{
	public partial class PrintOrderUCOnlyEdit: PrintableUserControl, IPrintableOrderUserControl
	{

        #region Fields
        private bool _isFactureDeleted;
        private int _fontHeight;
        private ChangeRegionalFormat myclass;
		#endregion
		#region Properties Getter/Setter
		public bool IsFactureDeleted
		{
			get
			{
				return this._isFactureDeleted;
			}
			set
			{
				this._isFactureDeleted = value;
                // On the control's white background, white text hides the whole quantity-change
                // column for a deleted order; separator lines are also skipped in that case.
                labelQuantityDifference.ForeColor = value ? System.Drawing.Color.White : System.Drawing.Color.Black;
            }
		}
		public int FactureId
		{
			set
			{
				labelFactureId.Text = value.ToString().Trim();
                // Each assignment to FactureId opens a database connection and runs one or two
                // queries.
                SetOnlineOrder(value);
			}
		}
		public int DailyFactureId
		{
			set
			{
                // Keeps only the last two digits (for a setting of 2 or -1) or the last three
                // digits otherwise; for example 237 shows "37", and 300 shows "100" instead of
                // "0". With three digits, a multiple of 1000 shows a fixed word instead of "0".
                if (Settings.FactureIDDigitCount == 2 || Settings.FactureIDDigitCount == -1)
                {   
                    lableFactureNo.Text = (value % 100).ToString().Trim();
                    if (lableFactureNo.Text.Trim() == "0")
                    {
                        lableFactureNo.Text = "100";
                    }
                }
                else
                {
                    lableFactureNo.Text = (value % 1000).ToString().Trim();
                    if (lableFactureNo.Text.Trim() == "0")
                    {
                        lableFactureNo.Text = "هزار";
                    }

                }
            }
		}
        public int FactureNumber
        {
            set
            {
                // Writes the same label as DailyFactureId, so whichever of the two is set last is
                // what prints.
                lableFactureNo.Text = value.ToString();
            }
        }

        
        /// <summary>
        /// Looks up the online order linked to the invoice and shows its source name and id in the
        /// boxed label, or hides that box and its four border lines when there is none.
        /// </summary>
        private void SetOnlineOrder(int factureId)
        {
            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Settings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                {
                    con.Open();
                }

                string nameWithId = "";
                string selectOnlineOrderToCompile = @"SELECT 
                ISNULL(
	         	        (
		                 SELECT top 1 o.Id  FROM dbo.OnlineOrder o
	        	         WHERE FactureId = @FactureId
                         )
	                 ,0)";

                System.Data.SqlClient.SqlCommand onlineOrderCommand = new System.Data.SqlClient.SqlCommand(selectOnlineOrderToCompile, con);
                onlineOrderCommand.Parameters.AddWithValue("@FactureId", factureId);
                // The query wraps the lookup in ISNULL(...,0), so an invoice with no online order
                // yields 0 rather than a null.
                int onlineOrderId = Convert.ToInt32(onlineOrderCommand.ExecuteScalar().ToString());

                if (onlineOrderId > 0)
                {
                    string selectOnlineOrderInterfaceName = @"SELECT 
                ISNULL(
	         	        (
		                 SELECT top 1 i.InterfaceType  FROM dbo.OnlineOrder o
                         INNER JOIN dbo.OnlineInterface i ON o.OnlineInterfaceId = i.OnlineInterfaceId
	        	         WHERE FactureId = @FactureId
                         )
	                 ,0)";
                    System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(selectOnlineOrderInterfaceName, con);
                    com.Parameters.AddWithValue("@FactureId", factureId);
                    string[] arr = { "", "کیوسک", "اسنپ", "اِلِ فود" };
                    // InterfaceType is used as an index into arr, so it must be 0 to 3; for
                    // example type 2 and order id 15 give the third name followed by " 15". Any
                    // other value throws, and the catch only logs it, leaving the label with its
                    // designer text.
                    nameWithId = arr[Convert.ToInt32(com.ExecuteScalar())] + " " + onlineOrderId.ToString();
                    lblOnlineOrder.Text =  nameWithId;
                }
                else
                {
                    label15.Visible = false;
                    label13.Visible = false;
                    label14.Visible = false;
                    label12.Visible = false;
                    lblOnlineOrder.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Zennenex.Utility.LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod());

            }
            finally
            {
                // Runs whether or not a query failed, so the connection is closed on every path.
                con.Close();
            }
        }
        public string FactureOutput
		{
			set
			{
				labelFactureOutput.Text = value.ToString().Trim();
			}
		}
		public string ServiceKind
		{
			set
			{
				labelServiceKind.Text = value.ToString().Trim();
			}
		}
		public string CashierName
		{
			set
			{
				labelCashierName.Text = "صندوقدار : " + value.Trim();
			}
		}
		public string Date
		{
			set
			{
				labelDate.Text = value;
			}
		}
		public string Time
		{
			set
			{
				labelTime.Text = value;
			}
		}
		public string MemberName
		{
			set
			{
				// Whitespace-only input counts as empty, so the prefix is printed only when there
				// is a member name.
				if (value.Trim() == "")
				{
					labelMemberName.Text = "";
				}
				else
				{
					labelMemberName.Text = "مشترک : " + value.Trim();
				}
			}
		}
        
		public string Description
		{
			set
			{
				// An empty description also hides the four lines that frame the description area,
				// so no empty box is printed.
				if (value.Trim() == "")
				{
					labelDescription.Text = "";
					labelLine6.Visible = false;
					label1.Visible = false;
					label2.Visible = false;
					label3.Visible = false;
				}
				else
				{
					labelDescription.Text = value.Trim();
				}
			}
		}
		public System.Collections.ArrayList WareNameList
		{
			set
			{
				// The item column is sized from the font height, so each item takes one line; each
				// entry is joined with "\n".
				this._fontHeight = this.labelWareNameList.Font.Height;
				int i = 0;
                resetLocationSize();
                this.labelWareNameList.Text = "";
				for (i = 0; i < value.Count; i++)
				{
					if (i != 0)
					{
						this.labelWareNameList.Text += "\n";
					}
					this.labelWareNameList.Text += value[i].ToString();
				}
				// i ends equal to value.Count, so one extra line of height is reserved; for
				// example 3 items at a font height of 20 give a height of 80.
				this.labelWareNameList.Height = (i + 1) * this._fontHeight;
                foreach (System.Windows.Forms.Control control in this.Controls)
                {
                    // The +10 margin leaves the item column itself, and the quantity-change column
                    // that shares its top, in place, while everything below moves down by
                    // Count*fontHeight-18; for example 3 items at 20 shift the footer down by 42.
                    if (control.Top >= this.labelWareNameList.Top + 10)
                    {
                        control.Top += value.Count * this._fontHeight - 18;
                    }
                }
                // isDescriptions must hold at least value.Count entries. A separator goes under
                // row j whenever the next row j+1 is not a description, so a description stays
                // attached to the row above it.
                if (this.isDescriptions.Count > 0)
                {
                    for (int j = 0; j < value.Count - 1; j++)
                    {
                        if (this.isDescriptions[j + 1] == false)
                        {
                            this.insertWareNameListSeparatorLabel(j, this.labelWareNameList.Top + 3, this._fontHeight);
                        }
                    }
                }
                // Sending the item column to the back keeps the separator labels just added drawn
                // over its text.
                this.labelWareNameList.SendToBack();
            }
		}
        
        public System.Collections.ArrayList QuantityListPrevious
        {
            set
            {
                this._fontHeight = this.labelWareNameList.Font.Height;
                int i = 0;
                this.labelQuantityDifference.Text = "";
                for (i = 0; i < value.Count; i++)
                {
                    if (i != 0)
                    {
                        this.labelQuantityDifference.Text += "\n";
                    }
                    // A quantity of exactly zero prints blank.
                    if ((typeof(System.Double) == value[i].GetType()
                        || typeof(System.Int32) == value[i].GetType())
                        && System.Convert.ToDouble(value[i]) != 0)
                    {
                        // Only a positive fractional part uses three decimals; for example 1.5
                        // prints "1.500" and 2.0 prints "2". A negative value such as -1.5 gives a
                        // negative difference and prints through ToString as "-1.5".
                        if ((System.Convert.ToDouble(value[i]) - Math.Truncate(System.Convert.ToDouble(value[i]))) > 0)
                        {
                            this.labelQuantityDifference.Text += Convert.ToDouble(value[i]).ToString("0.000");
                        }
                        else
                        {
                            this.labelQuantityDifference.Text += value[i].ToString();
                        }
                    }
                    else
                        if (typeof(System.String) == value[i].GetType())
                    {
                        this.labelQuantityDifference.Text += value[i]?.ToString();
                    }
                    else
                    {
                        // Any other type, and a numeric zero, prints two spaces so the row still
                        // takes a line and the column stays aligned with the item rows.
                        this.labelQuantityDifference.Text += "  ";
                    }
                }
                this.labelQuantityDifference.Height = (i + 1) * this._fontHeight;
            }
        }
		private System.Collections.Generic.List<bool> isDescriptions;
		public List<bool> IsDescriptions
		{
			set
			{
				this.isDescriptions = value;
			}
		}
		public string MixedFactorFlag
		{
			set
			{
				labelMixedFactor.Text = value;
			}
		}
        public string HeaderText
        {
            set
            {
                labelHeader.Text = value;
            }
        }
        public string GuestCount { get; set; }
        public bool IsShowGuestCount { get; set; }
        #endregion
        #region Constructors
        public PrintOrderUCOnlyEdit()
		{
			// InitializeComponent must run first, because every later step uses the labels it
			// creates.
			this.InitializeComponent();
			this._isFactureDeleted = false;
			myclass = new ChangeRegionalFormat(this);
            // Without the background setting, the three black header boxes become black text on
            // white.
            if (!Settings.FactureBackground)
            {
                this.labelNumber2.BackColor = System.Drawing.Color.White;
                this.labelNumber2.ForeColor = System.Drawing.Color.Black;
                this.lableFactureNo.BackColor = System.Drawing.Color.White;
                this.lableFactureNo.ForeColor = System.Drawing.Color.Black;
                this.labelServiceKind.BackColor = System.Drawing.Color.White;
                this.labelServiceKind.ForeColor = System.Drawing.Color.Black;
            }
        }
		#endregion
		#region Methods
		/// <summary>
		/// Moves the header, item and footer labels to a fixed, more compact set of positions and
		/// shrinks the item column to 174x20.
		/// </summary>
		private void ResetLocations()
		{
            labelWareNameList.Size = new System.Drawing.Size(174, 20);
            lableFactureNo.Location = new System.Drawing.Point(10, 24);
			labelFactureOutput.Location = new System.Drawing.Point(48, 26);

			labelNumber.Location = new System.Drawing.Point(194, 52);

            labelFactureId.Location = new System.Drawing.Point(104, 50);
			labelServiceKind.Location = new System.Drawing.Point(8, 50);

			labelCashierName.Location = new System.Drawing.Point(130, 74);
			labelLine3.Location = new System.Drawing.Point(6, 90);
			labelDate.Location = new System.Drawing.Point(8, 74);
			labelLine4.Location = new System.Drawing.Point(6, 108);
            labelName.Location = new System.Drawing.Point(146, 92);
            labelQuantity.Location = new System.Drawing.Point(10, 92);

            this.labelWareNameList.Location = new System.Drawing.Point(52, 114); 
            labelLine5.Location = new System.Drawing.Point(6, 138);
            labelLine6.Location = new System.Drawing.Point(6, 158);
            labelMemberName.Location = new System.Drawing.Point(12, 142);
			labelDescription.Location = new System.Drawing.Point(12, 164);
			labelLine7.Location = new System.Drawing.Point(6, 238);
			labelMixedFactor.Location = new System.Drawing.Point(46, 212);
		}
		private void insertWareNameListSeparatorLabel(int index, int firstTop, int fontHeight)
		{
            if (this.IsFactureDeleted)
            {
                return;
            }
            // Extra vertical offset grows with the row index: 8 more pixels for rows 9 to 16 and
            // 18 more for rows after 16.
            int n = 0;
            if (index > 16)
            {
                n += 18;
            }
            else if (index  > 8)
            {
                n += 8;
            }
            // For example a firstTop of 216, index 10 and fontHeight 20 give 216 + 11*20 + 8 =
            // 444.
            int top = firstTop + (index + 1) * fontHeight + n;
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Size = new System.Drawing.Size(220, 1);
			label.ForeColor = System.Drawing.Color.Black;
			label.BackColor = System.Drawing.Color.Red;
			label.Location = new System.Drawing.Point(10, top);
			label.BringToFront();
			// Each call adds a new 220x1 red label to Controls; a separator is never removed here.
			this.Controls.Add(label);
		}
		#region IPrintableControl
		void IPrintableOrderUserControl.PrintToPrinter(string printerName)
		{
			PrintToPrinter(printerName);
		}

		#endregion
		#endregion

        /// <summary>
        /// These overrides tell the base class which of this layout's labels form the description
        /// frame, footer, change notice and extra-quantity column.
        /// </summary>
        protected override Label KitchenDescriptionsTopLine
        {
            get { return this.labelLine6; }
        }

        protected override Label KitchenDescriptionsSideLine1
        {
            get { return this.label2; }
        }

        protected override Label KitchenDescriptionsSideLine2
        {
            get { return this.label3; }
        }

        protected override Label KitchenDescriptionsBottomLine
        {
            get { return this.label1; }
        }

        protected override Label KitchenDescriptionsLabel
        {
            get { return this.labelDescription; }
        }

        protected override Label PrintKindFooterLabel
        {
            get { return this.labelMixedFactor; }
        }

        protected override Label FooterLine
        {
            get { return this.labelLine7; }
        }

        protected override Label LabelChangeFacture
        {
            get { return this.labelChangeFacture; }
        }

        protected override Label LabelExtraQuantity
        {
            get { return this.labelQuantityDifference; }
        }

        /// <summary>
        /// Both extra-quantity hooks return the same label, so the base class works on the one
        /// quantity-change column either way.
        /// </summary>
        protected override Label LabelExtraQuantityList
        {
            get { return this.labelQuantityDifference; }
        }

        /// <summary>
        /// Unlike the other list properties, this one only stores the list; nothing in this class
        /// fills a label from it.
        /// </summary>
        public System.Collections.ArrayList QuantityList { get; set; }
    }
}
