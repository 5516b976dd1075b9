/*
 * Dialog for confirming the delivery details of an online order. On load it fills the price,
 * preparation time and delivery time from the first entry in the order's OnlineOrdersVelrabexs.
 * The accept button closes the dialog with OK only when the entered price parses as an integer no
 * higher than that entry's DeliveryPrice plus DeliveryDeltaLimit. Callers then read the chosen
 * values through the public properties.
 */
using Zennenex.POS.Delivery.UserInterface.WinForms.ComboBoxSelectors;
using Zennenex.POS.Online.Lorviro.Models;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Zennenex.POS.Online.UI.Forms
{
    public partial class TelrotecInvoiceInfo : Form
    {
        public int RegionId { get { return regionComboBoxSelector1.SelectedItem.Id; } }
        /// <summary>
        /// Reparses the text box on each read; btnAccept_Click returns OK only after this same text
        /// has parsed as an int.
        /// </summary>
        public int DeliverPrice { get { return Convert.ToInt32(txtDeliverPrice.Text); } }
        public int PreparationTime { get { return Convert.ToInt32(nudPreparationTime.Value); } }
        public int DeliverTime { get { return Convert.ToInt32(nudDeliverTime.Value); } }


        /// <summary>
        /// Allowed increase over the stored DeliveryPrice, copied from DeliveryDeltaLimit on load
        /// and shown beside the price as "(+n)".
        /// </summary>
        int deltaDeliverPrice;
        OnlineOrder _onlineOrder;
        OnlineOrdersVelrabex _snapFood;

        IContainer components;
        TableLayoutPanel tableLayoutPanel1;
        Panel panel1;
        RadButton btnAccept;
        Panel panel2;
        Label label2;
        Label label1;
        Label lblPreparationTime;
        Label label4;
        TextBox txtDeliverPrice;
        RegionComboBoxSelector regionComboBoxSelector1;
        NumericUpDown nudDeliverTime;
        NumericUpDown nudPreparationTime;
        Label lblDeltaDeliver;


        public TelrotecInvoiceInfo(OnlineOrder onlineOrder)
        {
            InitializeComponent();
            this._onlineOrder = onlineOrder;
        }

        private void TelrotecInvoiceInfo_Load(object sender, EventArgs e)
        {
            this._snapFood = this._onlineOrder.OnlineOrdersVelrabexs.FirstOrDefault();

            deltaDeliverPrice = this._snapFood.DeliveryDeltaLimit;
            txtDeliverPrice.Text = this._snapFood.DeliveryPrice.ToString();
            // The comparison ignores case, so "delivery" or "Delivery" both force the preparation
            // time to 0 and hide its controls.
            if (this._snapFood.ExpeditionType.ToLower() == "DELIVERY".ToLower())
            {
                nudPreparationTime.Value = 0;
                nudPreparationTime.Visible = false;
                lblPreparationTime.Visible = false;
            }
            else
            {
                nudPreparationTime.Value = this._snapFood.PreparationTime;
            }
            nudDeliverTime.Value = this._snapFood.DeliveryTime;
            lblDeltaDeliver.Text = "(+" + deltaDeliverPrice.ToString() + ")";
        }





        private void btnAccept_Click(object sender, EventArgs e)
        {

            int enteredPrice;
            // Example: DeliveryPrice 20000 and limit 5000 allow up to 25000; entering 26000 or
            // non-numeric text shows the warning and keeps the dialog open.
            if (!int.TryParse(txtDeliverPrice.Text, out enteredPrice) || enteredPrice > (deltaDeliverPrice + this._snapFood.DeliveryPrice))
            {
                MessageBox.Show("هزینه حمل را بیشتر از حد مجاز وارد نموده اید", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is checked first because it may still be null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
