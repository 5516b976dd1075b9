/*
 * Renders a user control's visible child controls with GDI+, either onto a printer page or into a
 * JPEG image returned as a Base64 string. Subclasses supply their kitchen-description, footer and
 * edit-status labels through protected virtual properties, which return null in this class.
 * SetIsEdited and InitializeLocations set those labels' text, visibility and positions before any
 * output is produced. PrintToPrinter picks a printer and calls PrintDocument.Print, which raises
 * PrintPage into PrintDoc and DrawForm; GetImageDoc instead draws through DrawImagePointF and
 * DrawForm1 onto a bitmap 1.4 times wider. Both paths share leftMargin, NegativeColor and the
 * MeasureTag snapshots that InitializeLocations stores in each child's Tag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ralnozo;
using Zennenex.Utility.RalnozoMessageBox;
using Zennenex.POS.PrintController.PrintableControls;
using Zennenex.Utility;
using Zennenex.Infrastructure.Enums;
using Zennenex.Utility.Extenstion;
using System.Diagnostics;

namespace Zennenex.POS.PrintController
{
    public class PrintableUserControl : UserControl
    {
        /// <summary>
        /// Holds designer-created components; Dispose releases it, and printDocument1 with it, only
        /// when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Print job for this control; InitializeComponent creates it and wires its PrintPage event
        /// to PrintDoc, so each Print call redraws the control.
        /// </summary>
        public PrintDocument printDocument1;
        /// <summary>
        /// Printer name captured at construction; PrintToPrinter uses it when the caller passes a
        /// blank name.
        /// </summary>
        private string defaultPrinter;
        /// <summary>
        /// Horizontal offset added to the X of most drawn controls, read from Settings.LeftMargin,
        /// or 0 if reading it throws.
        /// </summary>
        private int leftMargin;
        /// <summary>
        /// Last Base64 JPEG produced by GetImageDoc.
        /// </summary>
        private string imageString;
        public bool IsFromImage;

        /// <summary>
        /// Returns the installed GDI+ encoder whose MIME type matches exactly, for example
        /// "image/jpeg", or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int i;
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            for (i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == mimeType)
                    return encoders[i];
            }
            return null;
        }

        /// <summary>
        /// Encodes the given image as JPEG at quality 85 into a memory stream and returns those
        /// bytes as a Base64 string for GetImageDoc.
        /// </summary>
        private string Base64Encode(Image plainText)
        {
            using (var ms = new MemoryStream())
            {
                // The JPEG encoder takes quality as a long from 0 to 100, so the value is written
                // as 85L.
                var encoderParameter = new EncoderParameter(Encoder.Quality, 85L);
                var encoderParameters = new EncoderParameters(1);
                encoderParameters.Param[0] = encoderParameter;
                plainText.Save(ms, GetEncoderInfo("image/jpeg"), encoderParameters);
                return (Convert.ToBase64String(ms.ToArray()));
            }
        }


        /// <summary>
        /// Builds printDocument1 before reading its PrinterSettings; a new PrintDocument targets
        /// the system default printer, so its name is kept as the fallback for PrintToPrinter.
        /// </summary>
        public PrintableUserControl()
        {
            InitializeComponent();
            try
            {
                defaultPrinter = printDocument1.PrinterSettings.PrinterName;
            }
            catch (Exception ex)
            {
                // If the lookup throws, an error box is shown and defaultPrinter stays null.
                Messageboxes.ErrorMessageBox("خطای پرینتر", "پرینتر پیش فرض پیدا نشد ", ex.ToString(), false, false);
            }
            try
            {
                // Any failure reading Settings.LeftMargin leaves the margin at 0, so drawing still
                // proceeds.
                leftMargin = Settings.LeftMargin;
            }
            catch
            {
                leftMargin = 0;
            }
        }
        #region Protected Methods
        /// <summary>
        /// برچسب دسترسی به نوار افقی  بالایی توضیحاتم  آشپزخانه
        /// </summary>
        protected virtual System.Windows.Forms.Label KitchenDescriptionsTopLine { get { return null; } }

        /// <summary>
        /// برچسب دسترسی به نوار عمودی اول توضیحات آشپزخانه
        /// </summary>
        protected virtual System.Windows.Forms.Label KitchenDescriptionsSideLine1 { get { return null; } }

        /// <summary>
        /// برچسب دسترسی به نوار عمودی دوم  توضیحات آشپزخانه
        /// </summary>
        protected virtual System.Windows.Forms.Label KitchenDescriptionsSideLine2 { get { return null; } }

        /// <summary>
        /// برچس دسترسی به نوار افقی پایینی  توضیحات آشپزخانه
        /// </summary>
        protected virtual System.Windows.Forms.Label KitchenDescriptionsBottomLine { get { return null; } }

        /// <summary>
        /// برچسب دسترسی به توضیحات  پایانی آشپزخانه
        /// </summary>
        protected virtual System.Windows.Forms.Label KitchenDescriptionsLabel { get { return null; } }

        /// <summary>
        /// برچسب دسترسی به  پایانی مشتری سالن
        /// </summary>
        protected virtual System.Windows.Forms.Label PrintKindFooterLabel { get { return null; } }

        /// <summary>
        /// برچسب دسترسی به خط پایانی فاکتور
        /// </summary>
        protected virtual System.Windows.Forms.Label FooterLine { get { return null; } }

        /// <summary>
        /// برچسب دسترسی به توضیحات  تغییر فاکتور
        /// </summary>
        protected virtual System.Windows.Forms.Label LabelChangeFacture { get { return null; } }

        /// <summary>
        /// برچسب دسترسی به توضیحات  تعداد اضافه شده به فاکتور
        /// </summary>
        protected virtual System.Windows.Forms.Label LabelExtraQuantity { get { return null; } }

        /// <summary>
        /// برچسب دسترسی به توضیحات  تعداد اضافه شده به فاکتور ( لیست محصول)
        /// </summary>
        protected virtual System.Windows.Forms.Label LabelExtraQuantityList { get { return null; } }
        #endregion


        /// <summary>
        /// Shows LabelChangeFacture only when status carries the IsEdited flag, always empties
        /// LabelExtraQuantityList when a subclass supplies it, and empties LabelExtraQuantity when
        /// IsEdited is absent or status is exactly ExtraQuantity. LabelChangeFacture and
        /// LabelExtraQuantity must be overridden, since only the list label is null-checked.
        /// </summary>
        public void SetIsEdited(OrderEditStatus status)
        {
            LabelChangeFacture.Visible = status.HasFlag(OrderEditStatus.IsEdited);
            if (LabelExtraQuantityList != null)
            {
                LabelExtraQuantityList.Text = "";
            }
            // Equality is used here rather than HasFlag, so a status that combines ExtraQuantity
            // with other flags keeps the extra-quantity text whenever IsEdited is set.
            if (!status.HasFlag(OrderEditStatus.IsEdited) || status == OrderEditStatus.ExtraQuantity)
            {
                LabelExtraQuantity.Text = "";
            }
        }

        /// <summary>
        /// For a non-blank description, sizes the kitchen-description box around the text and moves
        /// the footer label and FooterLine below it, then snapshots every child's position and
        /// size. Example: top line at Y 400, label grown to 60 and footer label 20 high gives the
        /// bottom line and footer label Y 460 and FooterLine Y 480, so DrawForm fills down to 483.
        /// </summary>
        public void InitializeLocations(string kitchenDescription)
        {
            if (!string.IsNullOrWhiteSpace(kitchenDescription))
            {
                KitchenDescriptionsLabel.Text = kitchenDescription;
                // UpdateHeight is a project extension called with 12; the height it leaves on the
                // label drives every position set below.
                KitchenDescriptionsLabel.UpdateHeight(12);
                // The top and bottom bars are set to 2 pixels so they draw as thin rules.
                KitchenDescriptionsTopLine.Height = 2;
                KitchenDescriptionsBottomLine.Height = 2;
                KitchenDescriptionsBottomLine.Location = new Point(KitchenDescriptionsBottomLine.Location.X,
                                                                   KitchenDescriptionsTopLine.Location.Y
                                                                   + KitchenDescriptionsLabel.Height);
                KitchenDescriptionsSideLine1.Height = KitchenDescriptionsLabel.Height;
                KitchenDescriptionsSideLine2.Height = KitchenDescriptionsLabel.Height;
                // The footer label starts at the same Y as the bottom bar, directly under the
                // description text.
                PrintKindFooterLabel.Location = new Point(PrintKindFooterLabel.Location.X,
                                                          KitchenDescriptionsTopLine.Location.Y +
                                                          KitchenDescriptionsLabel.Height);
                // FooterLine's Top later sets how far DrawForm and DrawForm1 paint the background,
                // so it is placed only after the footer label's height is known.
                FooterLine.Location = new Point(FooterLine.Location.X,
                                                KitchenDescriptionsTopLine.Location.Y
                                                + KitchenDescriptionsLabel.Height + PrintKindFooterLabel.Height);
            }
            // Runs for blank descriptions too, so each child gets a MeasureTag that the Label
            // drawing code can read its Wrap setting from.
            saveLocationSize();
        }

        /// <summary>
        /// Replaces the Tag of every direct child with a MeasureTag snapshot, discarding whatever
        /// Tag held before; controls nested inside containers are not visited.
        /// </summary>
        protected void saveLocationSize()
        {
            foreach (Control c in Controls)
            {
                c.Tag = new MeasureTag(c);
            }
        }

        /// <summary>
        /// Restores Location and Size from the snapshot for children whose Tag is a MeasureTag;
        /// children without one are left as they are.
        /// </summary>
        protected void resetLocationSize()
        {
            foreach (Control c in Controls)
            {
                var measure = c.Tag as MeasureTag;
                if (measure != null)
                {
                    c.Location = measure.Location;
                    c.Size = measure.Size;
                }
            }
        }

        /// <summary>
        /// When disposing and components is not null, releases components and printDocument1; the
        /// base Dispose always runs afterward.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                printDocument1?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Negative Color
        /// <summary>
        /// When true, every brush colour built through GetColor is inverted, and single label
        /// borders switch from white to black.
        /// </summary>
        public bool NegativeColor { get; set; }
        /// <summary>
        /// Flips the RGB bits and keeps alpha: opaque White 0xFFFFFFFF XOR 0xFFFFFF gives
        /// 0xFF000000, opaque black.
        /// </summary>
        private Color GetColor(Color color)
        {
            if (NegativeColor)
                return Color.FromArgb(color.ToArgb() ^ 0xffffff);
            else
                return color;
        }

        #endregion

        #region Print Functions
        /// <summary>
        /// Paints the control onto a printer page. It scales by Settings.PrintScale, fills the
        /// background down to 3 units below FooterLine (or the full Height without one), then draws
        /// each visible direct child by its exact type name. Types not named in the switch,
        /// including classes derived from Label or the others, are skipped because the compared
        /// name is the runtime type's own.
        /// </summary>
        private void DrawForm(Graphics g)
        {
            int totalHeight = Height;
            if (FooterLine != null) // It was a bug because when you creating a new footer disign you have crash so by making it safe we just have to design footer for above mentioned works
            {
                totalHeight = FooterLine.Top + 3;
            }
            // MatrixOrder.Append applies the scale after any transform already on the graphics, so
            // all coordinates below are in control units.
            g.ScaleTransform(Settings.PrintScale, Settings.PrintScale, MatrixOrder.Append);
            // Uses the control's Width but only totalHeight, so nothing below FooterLine plus 3
            // gets a background fill.
            g.FillRectangle(new SolidBrush(GetColor(BackColor)), 0, 0, Width, totalHeight);
            foreach (Control c in Controls)
            {
                // Invisible children are not drawn, so hiding a label, as SetIsEdited does,
                // removes it from the output.
                if (c.Visible)
                    switch (c.GetType().ToString().Substring(c.GetType().ToString().LastIndexOf(".") + 1))
                    {
                        case "Button":
                            Button btn = (Button)c;
                            // Draws the button frame at the offset position, then centres its text
                            // using half the measured text width and half the height of a single
                            // "a".
                            ControlPaint.DrawButton(g, leftMargin + ((Button)c).Left, ((Button)c).Top, ((Button)c).Width, ((Button)c).Height, ButtonState.Normal);
                            g.DrawString(btn.Text, btn.Font, new SolidBrush(GetColor(btn.ForeColor)), btn.Left + btn.Width / 2 - g.MeasureString(btn.Text, btn.Font).Width / 2, btn.Top + btn.Height / 2 - g.MeasureString("a", btn.Font).Height / 2, new StringFormat());
                            break;
                        case "TextBox":
                            TextBox txt = (TextBox)c;
                            // A pushed button frame imitates the sunken text-box border; the inner
                            // background and then the text follow, with the text inset 2 units
                            // from the left.
                            ControlPaint.DrawButton(g, leftMargin + txt.Left, txt.Top, txt.Width, txt.Height, ButtonState.Pushed);
                            g.FillRectangle(new SolidBrush(GetColor(txt.BackColor)), leftMargin + txt.Left + 1, txt.Top + 1, txt.Width + 2, txt.Height - 2);
                            g.DrawString(txt.Text, txt.Font, new SolidBrush(GetColor(txt.ForeColor)), leftMargin + txt.Left + 2, txt.Top + txt.Height / 2 - g.MeasureString("a", txt.Font).Height / 2, new StringFormat());
                            break;
                        case "CheckBox":
                            CheckBox chk = (CheckBox)c;
                            // The check square is half the control height on each side, and the
                            // caption is placed so it ends one control height left of the right
                            // edge.
                            if (chk.Checked)
                                ControlPaint.DrawCheckBox(g, chk.Left, chk.Top, chk.Height / 2, chk.Height / 2, ButtonState.Checked);
                            else
                                ControlPaint.DrawCheckBox(g, chk.Left, chk.Top, chk.Height / 2, chk.Height / 2, ButtonState.Normal);
                            g.DrawString(chk.Text, chk.Font, new SolidBrush(GetColor(chk.ForeColor)), chk.Right - chk.Height - g.MeasureString(chk.Text, chk.Font).Width, chk.Top, new StringFormat());
                            break;
                        case "Label":
                            Label lbl = (Label)c;
                            var stringFormat = new StringFormat();
                            // DirectionRightToLeft makes Near alignment mean the right edge, so
                            // right-to-left labels default to right alignment.
                            if (lbl.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                            {
                                stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                            }
                            // NoWrap is added only when a stored MeasureTag has Wrap set to false;
                            // labels without that tag wrap within their bounds.
                            if (lbl.Tag is MeasureTag && !((MeasureTag)lbl.Tag).Wrap)
                            {
                                stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
                            }
                            RectangleF bounds = new RectangleF(leftMargin + lbl.Left, lbl.Top, lbl.Width, lbl.Height);
                            // White label backgrounds are not filled, so such labels show whatever
                            // the form background fill left there.
                            if (lbl.BackColor != Color.White)
                                g.FillRectangle(new SolidBrush(GetColor(lbl.BackColor)), leftMargin + lbl.Left, lbl.Top, lbl.Width, lbl.Height);
                            // Single borders are white normally and black under NegativeColor; 3D
                            // borders are drawn red.
                            if (lbl.BorderStyle == BorderStyle.FixedSingle)
                                g.DrawRectangle(new Pen(NegativeColor ? Brushes.Black : Brushes.White), leftMargin + lbl.Left, lbl.Top, lbl.Width, lbl.Height);
                            if (lbl.BorderStyle == BorderStyle.Fixed3D)
                                g.DrawRectangle(new Pen(Brushes.Red), leftMargin + lbl.Left, lbl.Top, lbl.Width, lbl.Height);
                            // Center and Right alignments at any vertical position map to Center
                            // and Far, left alignments keep the default Near, and text always
                            // starts at the top because LineAlignment is never set.
                            if (lbl.TextAlign == ContentAlignment.BottomCenter || lbl.TextAlign == ContentAlignment.MiddleCenter || lbl.TextAlign == ContentAlignment.TopCenter)
                            {
                                stringFormat.Alignment = StringAlignment.Center;
                            }
                            else if (lbl.TextAlign == ContentAlignment.BottomRight || lbl.TextAlign == ContentAlignment.MiddleRight || lbl.TextAlign == ContentAlignment.TopRight)
                            {
                                stringFormat.Alignment = StringAlignment.Far;
                            }
                            g.DrawString(lbl.Text, lbl.Font, new SolidBrush(GetColor(lbl.ForeColor)), bounds, stringFormat);
                            break;
                        case "PictureBox":
                            PictureBox img = (PictureBox)c;
                            // Images are stretched to the PictureBox bounds regardless of its
                            // SizeMode.
                            if (img.Image != null)
                            {
                                var destRect = new RectangleF(leftMargin + img.Left, img.Top, img.Width, img.Height);
                                var wrapMode = new ImageAttributes();
                                g.DrawImage(img.Image, destRect);
                            }
                            break;
                    }
            }
        }
        /// <summary>
        /// Variant of DrawForm for the image path. It stretches horizontally by 1.4 instead of
        /// Settings.PrintScale and, without a FooterLine, fills a height grown by 1% per child
        /// control; the per-type drawing matches DrawForm.
        /// </summary>
        private void DrawForm1(Graphics g)
        {
            // Example: Height 500 with 20 children gives 500 × 1.2 = 600; FooterLine, when
            // present, replaces this with its Top plus 3.
            var totalHeight = Height * (1 + Controls.Count / 100f);
            if (FooterLine != null) // It was a bug because when you creating a new footer disign you have crash so by making it safe we just have to design footer for above mentioned works
            {
                totalHeight = FooterLine.Top + 3;
            }
            // Width is stretched 1.4 times while height is kept, matching the 1.4-times-wide
            // bitmap that DrawImagePointF allocates.
            g.ScaleTransform(1.4f, 1, MatrixOrder.Append);
            g.FillRectangle(new SolidBrush(GetColor(BackColor)), 0, 0, Width * 1.4f, totalHeight);
            foreach (Control c in Controls)
            {
                if (c.Visible)
                    switch (c.GetType().ToString().Substring(c.GetType().ToString().LastIndexOf(".") + 1))
                    {
                        case "Button":
                            Button btn = (Button)c;
                            ControlPaint.DrawButton(g, leftMargin + ((Button)c).Left, ((Button)c).Top, ((Button)c).Width, ((Button)c).Height, ButtonState.Normal);
                            g.DrawString(btn.Text, btn.Font, new SolidBrush(GetColor(btn.ForeColor)), btn.Left + btn.Width / 2 - g.MeasureString(btn.Text, btn.Font).Width / 2, btn.Top + btn.Height / 2 - g.MeasureString("a", btn.Font).Height / 2, new StringFormat());
                            break;
                        case "TextBox":
                            TextBox txt = (TextBox)c;
                            ControlPaint.DrawButton(g, leftMargin + txt.Left, txt.Top, txt.Width, txt.Height, ButtonState.Pushed);
                            g.FillRectangle(new SolidBrush(GetColor(txt.BackColor)), leftMargin + txt.Left + 1, txt.Top + 1, txt.Width + 2, txt.Height - 2);
                            g.DrawString(txt.Text, txt.Font, new SolidBrush(GetColor(txt.ForeColor)), leftMargin + txt.Left + 2, txt.Top + txt.Height / 2 - g.MeasureString("a", txt.Font).Height / 2, new StringFormat());
                            break;
                        case "CheckBox":
                            CheckBox chk = (CheckBox)c;
                            if (chk.Checked)
                                ControlPaint.DrawCheckBox(g, chk.Left, chk.Top, chk.Height / 2, chk.Height / 2, ButtonState.Checked);
                            else
                                ControlPaint.DrawCheckBox(g, chk.Left, chk.Top, chk.Height / 2, chk.Height / 2, ButtonState.Normal);
                            g.DrawString(chk.Text, chk.Font, new SolidBrush(GetColor(chk.ForeColor)), chk.Right - chk.Height - g.MeasureString(chk.Text, chk.Font).Width, chk.Top, new StringFormat());
                            break;
                        case "Label":
                            Label lbl = (Label)c;
                            var stringFormat = new StringFormat();
                            if (lbl.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                            {
                                stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                            }
                            if (lbl.Tag is MeasureTag && !((MeasureTag)lbl.Tag).Wrap)
                            {
                                stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
                            }
                            RectangleF bounds = new RectangleF(leftMargin + lbl.Left, lbl.Top, lbl.Width, lbl.Height);
                            if (lbl.BackColor != Color.White)
                                g.FillRectangle(new SolidBrush(GetColor(lbl.BackColor)), leftMargin + lbl.Left, lbl.Top, lbl.Width, lbl.Height);
                            if (lbl.BorderStyle == BorderStyle.FixedSingle)
                                g.DrawRectangle(new Pen(NegativeColor ? Brushes.Black : Brushes.White), leftMargin + lbl.Left, lbl.Top, lbl.Width, lbl.Height);
                            if (lbl.BorderStyle == BorderStyle.Fixed3D)
                                g.DrawRectangle(new Pen(Brushes.Red), leftMargin + lbl.Left, lbl.Top, lbl.Width, lbl.Height);
                            if (lbl.TextAlign == ContentAlignment.BottomCenter || lbl.TextAlign == ContentAlignment.MiddleCenter || lbl.TextAlign == ContentAlignment.TopCenter)
                            {
                                stringFormat.Alignment = StringAlignment.Center;
                            }
                            else if (lbl.TextAlign == ContentAlignment.BottomRight || lbl.TextAlign == ContentAlignment.MiddleRight || lbl.TextAlign == ContentAlignment.TopRight)
                            {
                                stringFormat.Alignment = StringAlignment.Far;
                            }
                            g.DrawString(lbl.Text, lbl.Font, new SolidBrush(GetColor(lbl.ForeColor)), bounds, stringFormat);
                            break;
                        case "PictureBox":
                            PictureBox img = (PictureBox)c;
                            if (img.Image != null)
                            {
                                var destRect = new RectangleF(leftMargin + img.Left, img.Top, img.Width, img.Height);
                                var wrapMode = new ImageAttributes();
                                g.DrawImage(img.Image, destRect);
                            }
                            break;
                    }
            }
        }
        /// <summary>
        /// Renders the control into a white-cleared 32-bit ARGB bitmap Width × 1.4 wide and
        /// FooterLine.Top + 100 high, then returns a copy of that full area. FooterLine must be
        /// overridden, since both sizes read it. Example: Width 280 with FooterLine at 600 gives a
        /// 392 × 700 bitmap.
        /// </summary>
        private Bitmap DrawImagePointF()
        {
            Bitmap i = new Bitmap(Convert.ToInt32(this.Width * 1.4), Convert.ToInt32(FooterLine.Top + 100), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gg = Graphics.FromImage(i);
            gg.Clear(Color.White);
            DrawForm1(gg);
            // 0.714285 is about 1/1.4, which cancels DrawForm1's horizontal stretch for anything
            // drawn on gg afterward.
            ScaleForm1(gg);
            gg.DrawImage(i, 0, 0);
            gg.Dispose();
            System.Drawing.Rectangle rect = new Rectangle(0, 0, Convert.ToInt32(this.Width * 1.4), Convert.ToInt32(FooterLine.Top + 100));
            GraphicsUnit unit = GraphicsUnit.Pixel;
            // GetBounds reports the bitmap in pixels, and the copy is made only when those bounds
            // contain the requested rectangle.
            if (i.GetBounds(ref unit).Contains(rect))
            {
                // Clone gives a separate bitmap, so the source can be disposed before the copy
                // reaches GetImageDoc's using block.
                Bitmap target = i.Clone(rect, i.PixelFormat);
                Graphics tG = Graphics.FromImage(target);
                tG.DrawImage(target, 0, 0);
                tG.Dispose();
                i.Dispose();
                return target;
            }
            i.Dispose();
            return new Bitmap(0, 0, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
        /// <summary>
        /// PrintPage handler wired in InitializeComponent; it draws the whole control on one page
        /// and never sets HasMorePages, so each job has a single page.
        /// </summary>
        private void PrintDoc(object sender, PrintPageEventArgs e)
        {
            DrawForm(e.Graphics);
            ScaleForm(e.Graphics);
        }
        #endregion

        #region Image to String Functions
        /// <summary>
        /// Builds the Base64 JPEG of the rendered control, disposes the intermediate bitmap, stores
        /// the result in imageString and also returns it.
        /// </summary>
        public string GetImageDoc()
        {
            using (Bitmap image = DrawImagePointF())
            {
                imageString = Base64Encode(image);
            }
            return imageString;
        }
        #endregion

        #region Helper Functions for print functions and printing style

        /// <summary>
        /// Logs and returns when given null graphics; otherwise shrinks any later drawing to 30%
        /// horizontally. PrintDoc calls it after DrawForm.
        /// </summary>
        private void ScaleForm(Graphics g)
        {
            if (g == null)
            {
                LoggerHelper.Log("graphics g is null in ScaleForm", MethodBase.GetCurrentMethod());
                return;
            }
            g.ScaleTransform(0.3f, 1);
        }
        /// <summary>
        /// Uses the same null guard and log message as ScaleForm, with the factor that reverses
        /// DrawForm1's 1.4 widening.
        /// </summary>
        private void ScaleForm1(Graphics g)
        {
            if (g == null)
            {
                LoggerHelper.Log("graphics g is null in ScaleForm", MethodBase.GetCurrentMethod());
                return;
            }
            g.ScaleTransform(0.714285f, 1);
        }

        #endregion
        /// <summary>
        /// Sets ToPage to 10 and selects PrinterName, or the default captured at construction when
        /// PrinterName is empty or whitespace, then prints. PrinterName must not be null, because
        /// Trim is called on it. Returns false when the printer is invalid or printing throws.
        /// </summary>
        public bool PrintToPrinter(string PrinterName)
        {
            printDocument1.PrinterSettings.ToPage = 10;
            if (PrinterName.Trim() == "")
                printDocument1.PrinterSettings.PrinterName = defaultPrinter;
            else
                printDocument1.PrinterSettings.PrinterName = PrinterName;
            return PrintToPrinterInternal();
        }


        /// <summary>
        /// چاپ فاکتور .ز
        /// بعد از دریافت اطلاعات از دیتابیس برای چاپ فاکتور در برنامه کاملا آماده سازی می کند
        /// </summary>
        /// <returns></returns>
        private bool PrintToPrinterInternal()
        {
            // IsValid is false when the selected name matches no installed printer; the failure is
            // logged to the event log and nothing is printed.
            if (!printDocument1.PrinterSettings.IsValid)
            {
                Logging.WriteLog("Print error: Printer [ " + printDocument1.PrinterSettings.PrinterName + " ] not found. ", EventLogEntryType.Error);
                return false;
            }
            try
            {
                // Print runs synchronously through PrintDoc, so exceptions from drawing or the
                // spooler land in the catch blocks below.
                printDocument1.Print();
            }
            catch (System.ComponentModel.Win32Exception e1)
            {
                // Win32Exception is logged with its own prefix; every other exception is logged
                // plainly, and both cases return false.
                Logging.WriteLog("error on printing: \n" + e1.ToString(), EventLogEntryType.Error);

                return false;
            }
            catch (Exception e)
            {
                Logging.WriteLog(e.ToString(), EventLogEntryType.Error);
                return false;
            }
            return true;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc);
            // 
            // PrintableUserControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "PrintableUserControl";
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Title of the print job as shown in the printer queue, stored directly on printDocument1.
        /// </summary>
        public string DocumentName
        {
            get { return printDocument1.DocumentName; }
            set { printDocument1.DocumentName = value; }
        }
    }
}
