/*
 * Shows a printable request report for a list of item containers and their header values in a
 * Crystal Reports viewer. The constructor only stores its arguments. The Load handler later copies
 * the containers into the items1 table, binds that table to an ItemRequest report and writes the
 * header values into the report's named text objects. InitializeComponent builds a right-to-left
 * layout: a viewer inside a single tab page, and a form that opens maximized.
 */
using Zennenex.POS.SettingController.Business.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.UserInterface.WinForms.Report;
using Zennenex.LegacyInventory.UserInterface.WinForms.ViewModels;
namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms {
  public class frmItemRequestReport : Form {
    private ItemRequest itemsRequest;
    private List<ItemRequestContainerVM> _itemContainers;
    private string _serial;
    private string _createdDate;
    private string _status;
    private string _sendDate;
    private string _confirmDate;
    private string _deliverDate;
    private string _description;
    private string _branchName;
    private System.ComponentModel.IContainer components;
    protected TabPage tabPageReportViewer;
    protected Button buttonMaximaizPreview;
    private CrystalReportViewer crystalReportViewer1;
    protected TabControl tabControl2;
    private items items1;
    /// <summary>
    /// Takes all report content up front. Nothing reaches the report until Load runs, so a list
    /// changed after construction but before the form is shown is printed as it is at that point.
    /// </summary>
    public frmItemRequestReport (List<ItemRequestContainerVM> itemContainers, string serial, string createdDate, string status, string sendDate, string confirmDate, string deliverDate, string description, string branchName) {
      this.InitializeComponent ();
      this.itemsRequest = new ItemRequest ();
      this._itemContainers = itemContainers;
      this._serial = serial;
      this._createdDate = createdDate;
      this._status = status;
      this._sendDate = sendDate;
      this._confirmDate = confirmDate;
      this._deliverDate = deliverDate;
      this._description = description;
      this._branchName = branchName;
    }

    /// <summary>
    /// Fills the table, binds it, then sets the header texts and refreshes the viewer. A null
    /// container list makes the foreach throw here.
    /// </summary>
    private void frmItemRequestReport_Load (object sender, EventArgs e) {
      // Clearing first keeps rows from an earlier load from being printed twice.
      this.items1.itemContainers.Clear ();
      foreach (ItemRequestContainerVM container in this._itemContainers) {
        // Values are matched to columns by position, so this order (id, name, unit, requested,
        // accepted, delivered, unit price) must match the column order of itemContainers.
        this.items1.itemContainers.Rows.Add (new object[] { container.ItemId, container.ItemName, container.ItemUnitName, container.RequestedQuantity, container.AcceptedQuantity, container.DeliveredQuantity, container.UnitPrice });
      }
      // The report reads the table when it is bound, so the rows are added before this call.
      this.itemsRequest.SetDataSource (this.items1);
      this.crystalReportViewer1.ReportSource = this.itemsRequest;
      // The customer name shown in the header comes from the global settings of the resolved
      // setting service, not from the constructor arguments.
      ISettingControllerService service = Controller.GetService<ISettingControllerService> ();
      (this.itemsRequest.Section1.ReportObjects["TextRestaurantInfo"] as TextObject).Text = service.GlobalSettings.CustomerName;
      (this.itemsRequest.Section1.ReportObjects["TextSerial"] as TextObject).Text = this._serial;
      (this.itemsRequest.Section1.ReportObjects["TextcreatedDate"] as TextObject).Text = this._createdDate;
      (this.itemsRequest.Section1.ReportObjects["Textstatus"] as TextObject).Text = this._status;
      (this.itemsRequest.Section1.ReportObjects["TextsendDate"] as TextObject).Text = this._sendDate;
      (this.itemsRequest.Section1.ReportObjects["TextconfirmDate"] as TextObject).Text = this._confirmDate;
      (this.itemsRequest.Section1.ReportObjects["TextdeliverDate"] as TextObject).Text = this._deliverDate + " - " + this._branchName;
      (this.itemsRequest.Section1.ReportObjects["Textdescription"] as TextObject).Text = this._description;
      // Redraws the viewer so the text values set after ReportSource was assigned are shown.
      this.crystalReportViewer1.RefreshReport ();
    }

    /// <summary>
    /// Releases the components container only when disposing and when it exists. The base call
    /// disposes the child controls.
    /// </summary>
    protected override void Dispose (bool disposing) {
      if (disposing && this.components != null) {
        this.components.Dispose ();
      }
      base.Dispose (disposing);
    }

    /// <summary>
    /// Designer-style setup. Each Suspend/BeginInit below is paired with a Resume/EndInit at the
    /// end, so layout and dataset initialization finish once, after all properties are set.
    /// </summary>
    private void InitializeComponent () {
      this.tabPageReportViewer = new TabPage ();
      this.buttonMaximaizPreview = new Button ();
      this.crystalReportViewer1 = new CrystalReportViewer ();
      this.tabControl2 = new TabControl ();
      this.items1 = new items ();
      this.tabPageReportViewer.SuspendLayout ();
      this.tabControl2.SuspendLayout ();
      ((System.ComponentModel.ISupportInitialize) this.items1).BeginInit ();
      this.SuspendLayout ();
      this.tabPageReportViewer.BackColor = Color.Gainsboro;
      this.tabPageReportViewer.Controls.Add (this.buttonMaximaizPreview);
      this.tabPageReportViewer.Controls.Add (this.crystalReportViewer1);
      this.tabPageReportViewer.Location = new Point (4, 22);
      this.tabPageReportViewer.Name = "tabPageReportViewer";
      this.tabPageReportViewer.Padding = new Padding (3);
      this.tabPageReportViewer.Size = new Size (846, 548);
      this.tabPageReportViewer.TabIndex = 1;
      this.tabPageReportViewer.Text = "نسخه چاپی";
      this.buttonMaximaizPreview.Location = new Point (3, 3);
      this.buttonMaximaizPreview.Name = "buttonMaximaizPreview";
      this.buttonMaximaizPreview.Size = new Size (110, 30);
      this.buttonMaximaizPreview.TabIndex = 5;
      this.buttonMaximaizPreview.Text = "نمایش تمام صفحه";
      this.buttonMaximaizPreview.UseVisualStyleBackColor = true;
      // -1 means no view is active until a report source is assigned in Load.
      this.crystalReportViewer1.ActiveViewIndex = -1;
      this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
      this.crystalReportViewer1.Cursor = Cursors.Default;
      this.crystalReportViewer1.DisplayStatusBar = false;
      // Docking fills the tab page, so the fixed Size below only applies before layout runs.
      this.crystalReportViewer1.Dock = DockStyle.Fill;
      this.crystalReportViewer1.EnableToolTips = false;
      this.crystalReportViewer1.Font = new Font ("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.crystalReportViewer1.Location = new Point (3, 3);
      // The control's Name is "reportViewer", so a lookup by name must use that string, not the
      // field name.
      this.crystalReportViewer1.Name = "reportViewer";
      // Right-to-left here and on the form and tab control keeps the whole window mirrored.
      this.crystalReportViewer1.RightToLeft = RightToLeft.Yes;
      this.crystalReportViewer1.ShowCloseButton = false;
      this.crystalReportViewer1.ShowZoomButton = false;
      this.crystalReportViewer1.Size = new Size (840, 542);
      this.crystalReportViewer1.TabIndex = 3;
      this.crystalReportViewer1.ToolPanelView = ToolPanelViewType.None;
      this.tabControl2.Controls.Add (this.tabPageReportViewer);
      this.tabControl2.Dock = DockStyle.Fill;
      this.tabControl2.Location = new Point (0, 0);
      this.tabControl2.Name = "tabControl2";
      this.tabControl2.RightToLeft = RightToLeft.Yes;
      this.tabControl2.RightToLeftLayout = true;
      this.tabControl2.SelectedIndex = 0;
      this.tabControl2.Size = new Size (854, 574);
      this.tabControl2.TabIndex = 5;
      this.items1.DataSetName = "items";
      // Keeps the schema when the dataset is serialized.
      this.items1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
      this.AutoScaleDimensions = new SizeF (6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size (854, 574);
      this.Controls.Add (this.tabControl2);
      this.Font = new Font ("Tahoma", 8.25f);
      this.Name = "frmItemRequestReport";
      this.RightToLeft = RightToLeft.Yes;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "چاپ درخواست مواد اولیه";
      // The window opens maximized, so CenterScreen only affects the restored window.
      this.WindowState = FormWindowState.Maximized;
      // Load is wired here, which is why the report is filled only once the form is first shown.
      this.Load += new EventHandler (this.frmItemRequestReport_Load);
      this.tabPageReportViewer.ResumeLayout (false);
      this.tabControl2.ResumeLayout (false);
      ((System.ComponentModel.ISupportInitialize) this.items1).EndInit ();
      this.ResumeLayout (false);
    }
  }
}
