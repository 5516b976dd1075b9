/*
 * Shows the item requests whose IsRequestedFromCentralOffice matches this form's flag, oldest
 * first, and opens a frmItemRequest dialog to add or view one. loadData is the single refresh
 * path: form Load, the Refresh button and the close of each dialog all go through it. Because Load
 * runs the first query, the flag must be set before the form is shown.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zennenex.LegacyInventory.UserInterface.WinForms.Forms
{
    public class frmItemRequests : Form
    {
        private IItemRequestService _itemRequestService;
        private ISettingControllerService _settingControllerService;

        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Button btnEdit;
        private Button btnAdd;
        private ListViews.ucItemRequestList ucItemRequestList1;
        private Button btnRefresh;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read by loadData as the query filter and by add to tag new requests.
        /// </summary>
        public bool IsRequestedFromCentralOffice { get; set; }

        public frmItemRequests(IItemRequestService itemRequestService, ISettingControllerService settingControllerService)
        {
            InitializeComponent();
            _itemRequestService = itemRequestService;
            _settingControllerService = settingControllerService;

            // Checked once at construction: on a Server node the list's BranchName column is
            // hidden.
            if (_settingControllerService.GlobalSettings.ControlCenterNodeType == POS.Model.SettingController.EntityModels.ClientServerNodeType.Server)
                ucItemRequestList1.Columns["BranchName"].Visible = false;
        }

        void loadData()
        {
            // Includes the Branch relation, orders by Date ascending, and materializes the results
            // with ToList before they are bound.
            var itemRequests = _itemRequestService.GetMany(ir => ir.IsRequestedFromCentralOffice == IsRequestedFromCentralOffice, "Branch").OrderBy(ir=>ir.Date).ToList();

            // Binds a new collection each time rather than changing the old one.
            ucItemRequestList1.Items = new ObservableCollection<ItemRequest>(itemRequests);

            setControlsState();
        }

        void setControlsState()
        {
            // Rechecked on every reload; Add is enabled only on a Server node.
            btnAdd.Enabled = _settingControllerService.GlobalSettings.ControlCenterNodeType == POS.Model.SettingController.EntityModels.ClientServerNodeType.Server;
        }

        private void add()
        {
            // Each call resolves a new dialog instance from the container.
            frmItemRequest frm = (frmItemRequest)((IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(frmItemRequest));

            if (IsRequestedFromCentralOffice)
                frm.Text = "درخواست تامین مواد اولیه از دفتر مرکزی";
            else
                frm.Text = "درخواست خرید مواد اولیه";

            // The new request carries this form's flag, so after saving it passes the loadData
            // filter.
            frm.Entity = new ItemRequest() { IsRequestedFromCentralOffice = IsRequestedFromCentralOffice };
            frm.ShowDialog();

            // ShowDialog blocks, so this reload runs after the dialog closes, whatever its result.
            loadData();
        }

        private void edit()
        {
            // Stops with a warning when nothing is selected.
            if (ucItemRequestList1.SelectedItem == null)
            {
                MessageBox.Show("هیچ درخواستی انتخاب نشده است", "Zennenex POS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmItemRequest frm = (frmItemRequest)((IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(frmItemRequest));

            // Hands the selected instance itself to the dialog, not a copy.
            frm.Entity = ucItemRequestList1.SelectedItem;
            frm.ShowDialog();

            loadData();
        }

        private void frmItemRequests_Load(object sender, EventArgs e)
        {
            loadData();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            add();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            edit();
        }

        /// <summary>
        /// Double-clicking a row behaves the same as the Edit button.
        /// </summary>
        private void ucItemRequestList1_ItemDoubleClicked(object sender, EventArgs e)
        {
            edit();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            loadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox2 = new GroupBox();
            this.btnRefresh = new Button();
            this.btnEdit = new Button();
            this.btnAdd = new Button();
            this.groupBox1 = new GroupBox();
            this.ucItemRequestList1 = new ListViews.ucItemRequestList();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnRefresh);
            this.groupBox2.Controls.Add(this.btnEdit);
            this.groupBox2.Controls.Add(this.btnAdd);
            this.groupBox2.Dock = DockStyle.Bottom;
            this.groupBox2.Location = new Point(0, 489);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(855, 70);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRefresh.Location = new Point(561, 20);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(90, 35);
            this.btnRefresh.TabIndex = 9;
            this.btnRefresh.Text = "بارگزاری مجدد";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEdit.Location = new Point(657, 20);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(90, 35);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "نمایش";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.Location = new Point(753, 20);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(90, 35);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "اضافه";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucItemRequestList1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(855, 489);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "درخواست های مواد اولیه";
            // 
            // ucItemRequestList1
            // 
            this.ucItemRequestList1.AllowMultiSelect = false;
            this.ucItemRequestList1.Dock = DockStyle.Fill;
            this.ucItemRequestList1.Location = new Point(3, 17);
            this.ucItemRequestList1.Name = "ucItemRequestList1";
            this.ucItemRequestList1.ReadOnly = true;
            this.ucItemRequestList1.Size = new Size(849, 469);
            this.ucItemRequestList1.TabIndex = 3;
            this.ucItemRequestList1.ItemDoubleClicked += new EventHandler<EventArgs>(this.ucItemRequestList1_ItemDoubleClicked);
            // 
            // frmItemRequests
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(855, 559);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.Name = "frmItemRequests";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "درخواستهای مواد اولیه";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmItemRequests_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
