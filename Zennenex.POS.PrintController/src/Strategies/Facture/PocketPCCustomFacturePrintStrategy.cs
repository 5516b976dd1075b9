/*
 * Renders a sales invoice as a Base64 JPEG string from the current print context. The flow loads a
 * Crystal Reports layout bound to the context's dataset, fills its parameters, text objects and
 * formula switches, then refreshes it. It then exports a PDF into the configured PDA print folder,
 * renders that PDF's first page to a bitmap with Spire.Pdf, doubles its size and encodes it as
 * JPEG. The setter methods all write into the shared Report, so they only make sense between
 * loading and Refresh. MergeSimilarWares also rewrites FACTURE_CONTAINER rows in the context's
 * dataset. Failures are logged and shown in a message box, and the method then returns an empty
 * string.
 */
namespace Zennenex.POS.PrintController.Strategies.Facture
{
    using Model;
    using Zennenex.POS.PrintController.BaseClasses;
    using Zennenex.POS.PrintController.DAL;
    using Zennenex.Utility.RalnozoMessageBox;
    using Spire.Pdf;
    using Spire.Pdf.Graphics;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using BusinessLogic.Console.Online;
    using Online.Core.Enums;
    using SettingController.Business;
    using Utility.Extenstion;
    using CrystalDecisions.Shared;
    using Zennenex.POS.Business;
    using Model.Sales.DTO;
    using Settings = Zennenex.POS.PrintController.Settings;
    using Services = Zennenex.POS.SettingController.Business.Services;

    /// <summary>
    /// Inherits Report, Context and SetText from CrystalReportPrintStrategy and overrides
    /// GetPrintString to return an encoded image instead of printing directly.
    /// </summary>
    public class PocketPCCustomFacturePrintStrategy : CrystalReportPrintStrategy
    {

        /// <summary>
        /// Chooses between the numbered custom layout, when false, and a layout picked by printer
        /// width, when true.
        /// </summary>
        private bool isUseDefault;
        public PocketPCCustomFacturePrintStrategy(IPrintControllerContext context) : base(context)
        {
             
        }
      
        /// <summary>
        /// Builds the report name from settings. With isUseDefault false and CustomInvoiceNumber 3
        /// the result is "CustomInvoice3". In the default branch an 8 cm printer gives
        /// "CustomInvoice1" and any other gives "CustomInvoice2".
        /// </summary>
        private string GetReportName()
        {
            string result = "";

            if (!isUseDefault)
            {
                // A zero number is written back into Settings as 1, so this call and later calls
                // load "CustomInvoice1".
                if (Settings.CustomInvoiceNumber == 0)
                    Settings.CustomInvoiceNumber = 1;

                var customReportName = string.Format("CustomInvoice{0}", Settings.CustomInvoiceNumber);
 
                result = customReportName;
            }
            else
            {
                result = Settings.DefaultPrinterIs8cm ? "CustomInvoice1" : "CustomInvoice2";
            }

            return result;
        }

        public override string GetPrintString()
        {
            try
            {
                // A null Report means no layout could be loaded, so the method returns an empty
                // string and no image is produced.
                Report = ReportDocumentQueue.CreateLoadedReport(GetReportName(), Context.MultiFolderDataset);
                if (Report == null)
                {
                    return "";
                }

                // SetDescriptionPriceText runs before MergeSimilarWares, so its sum is taken over
                // the rows as they are before merging removes duplicates.
                SetDescriptionPriceText();
                MergeSimilarWares();
                SetInvoiceNumbersTexts();
                SetGarconTexts();
                SetExtraTexts();
                SetRegionTexts();
                SetMobileText();
                SetDiscountInfoTexts();
                SetFactureNumberText();
                SetOnlineInfo();
                // Refresh comes after every setter so that the parameter values, texts and formula
                // changes appear in the exported output.
                Report.Refresh();

                // The folder is created on demand so the export to disk has a target directory.
                if (!Directory.Exists(Services.CurrentSettings.PDADefaultPrintPath))
                {
                    Directory.CreateDirectory(Services.CurrentSettings.PDADefaultPrintPath);
                }
                // A GUID file name gives each print its own temporary PDF, so two prints never
                // write to the same file.
                string path = Services.CurrentSettings.PDADefaultPrintPath + "\\" + Guid.NewGuid().ToString() + ".pdf";

                // The export goes to a disk file at the path above in PDF format, which Spire.Pdf
                // can then read back.
                DiskFileDestinationOptions diskOpts = new DiskFileDestinationOptions();
                PdfRtfWordFormatOptions pdfFormatOpts = new PdfRtfWordFormatOptions();   
                diskOpts.DiskFileName = path;
                ExportOptions exportOpts = Report.ExportOptions;
                exportOpts.ExportDestinationType = ExportDestinationType.DiskFile;
                exportOpts.ExportFormatType = ExportFormatType.PortableDocFormat;
                exportOpts.DestinationOptions = diskOpts;
                exportOpts.FormatOptions = pdfFormatOpts;
                Report.Export();

                // SaveAsImage(0, ...) renders only the page at index 0 of the exported PDF.
                PdfDocument doc = new PdfDocument();
                doc.LoadFromFile(path); 
                Image image = doc.SaveAsImage(0, PdfImageType.Bitmap);
                // The target is twice the source width and height, matching the 2x scale below,
                // so the whole scaled page fits on the canvas. Example: a 300x800 page gives a
                // 600x1600 bitmap showing all source rows enlarged.
                Image image2 = new Bitmap((int)(image.Size.Width * 2.0),(int)(image.Size.Height * 2.0));
                using (Graphics graphics=Graphics.FromImage(image2))
                {
                    // The 2x scale doubles every drawn coordinate. The source and destination
                    // rectangles both equal the original size, so the whole page fills the doubled
                    // bitmap.
                    graphics.ScaleTransform(2,2);
                    graphics.DrawImage(image, new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), image.Size), new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), image.Size), System.Drawing.GraphicsUnit.Pixel);
                }

                // The temporary PDF is deleted once its image is in memory.
                if (File.Exists(path))
                    File.Delete(path); 
                Image imageResult = image2;
                using (var ms = new MemoryStream())
                {
                    // JPEG quality 85 is passed through a single encoder parameter, and the codec
                    // is found by MIME type in GetEncoderInfo.
                    EncoderParameter encoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 85L);
                    EncoderParameters encoderParameters = new EncoderParameters(1);
                    encoderParameters.Param[0] = encoderParameter;
                    imageResult.Save(ms, GetEncoderInfo("image/jpeg"), encoderParameters);                    
                    // The caller receives the JPEG bytes as a Base64 string, not as an image
                    // object.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and shown to the user, and execution falls through to
                // return an empty string.
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
                Messageboxes.ErrorMessageBox("خطا", "خطایی در هنگام چاپ فاکتور سفارشی اتفاق افتاده است", "خطایی در هنگام چاپ فاکتور سفارشی اتفاق افتاده است\n" + ex, false, false);
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
            return "";
        }

        /// <summary>
        /// Copies the decoded image into a new Bitmap. GDI+ needs the source stream kept open for
        /// an image made by Image.FromStream, and the copy remains usable after the using blocks
        /// dispose the stream and the original.
        /// </summary>
        public static Image ByteToImage(byte[] blob)
        {
            using (MemoryStream mStream = new MemoryStream(blob))
            using (Image streamImage = Image.FromStream(mStream))
            {
                return new Bitmap(streamImage);
            }
        }

        /// <summary>
        /// Linear search over the installed image encoders. It returns the first one whose MimeType
        /// matches exactly, or null when none does.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Sums quantity times description price over the invoice lines and passes it to the
        /// FactureDescriptionPrice parameter. Lines where either value is null are skipped. Lines
        /// (2 × 500) and (1 × 300) give 1300. An error, such as a layout without that parameter, is
        /// logged and the print continues.
        /// </summary>
        void SetDescriptionPriceText()
        {
            try
            {
                // Get all decription price on facture
                var result = 0.0;
                foreach (MultiFolderDataSet.FACTURE_CONTAINERRow factureContainerRow in Context.MultiFolderDataset.FACTURE_CONTAINER)
                {
                    if (!factureContainerRow.IsFACTURE_CONTAINER_DESCRIPTION_PRICE_INNull() && !factureContainerRow.IsFACTURE_CONTAINER_WARE_QUANTITY_VCNull())
                    {
                        result += factureContainerRow.FACTURE_CONTAINER_WARE_QUANTITY_VC * factureContainerRow.FACTURE_CONTAINER_DESCRIPTION_PRICE_IN;
                    }
                }
                ParameterField param = Report.ParameterFields["FactureDescriptionPrice"];
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = result;
                param.CurrentValues.Add(value);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Only a combined print of several invoices sets this text. Ids 12 and 15 are joined as
        /// "12, 15" after the label. Errors are swallowed, leaving the text unchanged.
        /// </summary>
        void SetFactureNumberText()
        {
            if (Context.FactureIds.Count <= 1)
                return;
            try
            {
                string str = "فاکتور مختلط: " + string.Join<int>(", ", Context.FactureIds);
                SetText(1, "txtFacturesNumber", str);
            }
            catch
            {
                 
            }
        }

        /// <summary>
        /// Looks up discount-group usage for the current invoice and shows the restaurant discount
        /// and the group discount separately. Each one appears only when it is non-zero and not
        /// already applied on the invoice itself. Both titles use the same group name. Each
        /// parameter and text sits in its own try block, so a layout missing one of them still gets
        /// the others.
        /// </summary>
        void SetDiscountInfoTexts()
        {
            var discountGroupUsageInfo = DiscountGroupController.GetDiscountGroupUsageInfo(Context.FactureId);

            var discountGroupDiscountPrice = 0;
            var discountGroupDiscountTitle = "";
            var discountGroupRestaurantDiscountPrice = 0;
            var discountGroupRestaurantDiscountTitle = "";

            // With no usage info both discount parameters stay unset.
            if (discountGroupUsageInfo == null)
                return;

            if (discountGroupUsageInfo.RestaurantDiscountPrice != 0 &
                !discountGroupUsageInfo.IsRestaurantDiscountAppliedOnFacture)
            {
                discountGroupRestaurantDiscountPrice = discountGroupUsageInfo.RestaurantDiscountPrice;
                discountGroupRestaurantDiscountTitle = @"تخفیف " + discountGroupUsageInfo.DiscountGroups.Name + @":";
            }

            if (discountGroupUsageInfo.GroupDiscountPrice != 0 &
                !discountGroupUsageInfo.IsGroupDiscountAppliedOnFacture)
            {
                discountGroupDiscountPrice = discountGroupUsageInfo.GroupDiscountPrice;
                discountGroupDiscountTitle = @"تخفیف " + discountGroupUsageInfo.DiscountGroups.Name + @":";
            }

            if (discountGroupRestaurantDiscountPrice != 0)
            {
                try
                {
                    ParameterField param = Report.ParameterFields["DiscountGroupRestaurantDiscountPrice"];
                    ParameterDiscreteValue value = new ParameterDiscreteValue();
                    value.Value = discountGroupRestaurantDiscountPrice;
                    param.CurrentValues.Add(value);
                }
                catch
                {
                }


                try
                {
                    SetText(1, "TextDiscountGroupRestaurantDiscountTitle", discountGroupRestaurantDiscountTitle);
                }
                catch
                {
                }
            }

            // Without a group discount the method stops here, after the restaurant part has
            // already been handled.
            if (discountGroupDiscountPrice == 0)
                return;

            try
            {
                ParameterField param = Report.ParameterFields["DiscountGroupGroupDiscountPrice"];
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = discountGroupDiscountPrice;
                param.CurrentValues.Add(value);
            }
            catch
            {
            }


            try
            {
                SetText(1, "TextDiscountGroupGroupDiscountTitle", discountGroupDiscountTitle);
            }
            catch
            {
            }


            return;
        }


        /// <summary>
        /// Prefers the invoice's ready-SMS number and falls back to the first member's mobile. The
        /// text is set only when the chosen number is non-empty. Any exception, such as an empty
        /// MEMBER table, is swallowed and the text is left unchanged.
        /// </summary>
        void SetMobileText()
        {
            try
            {
                var mobile = "";
                if (!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_READY_SMS_NUMBERNull() &&
                    !string.IsNullOrEmpty(Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER))
                {
                    mobile = Context.MultiFolderDataset.FACTURE[0].FACTURE_READY_SMS_NUMBER;
                }
                else
                {
                    mobile = Context.MultiFolderDataset.MEMBER[0].MEMBER_MOBILE_VC;
                }

                if (!string.IsNullOrEmpty(mobile))
                {
                    SetText(1, "txtMemberMobile", "موبایل : " + mobile);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies texts from Context.ReportTexts. The edit counter comes from the previous-version
        /// dataset and is empty when that dataset is null. There is no try block here, so a missing
        /// text or formula field goes to the catch in GetPrintString and no image is returned.
        /// </summary>
        void SetExtraTexts()
        {
            SetText(1, "txtPayOffType", Context.ReportTexts.strPayOffType);
            SetText(1, "txtFactureOutput", Context.ReportTexts.strFacOutput);
            SetText(1, "txtFactureEditNumber",
                    Context.MultiFolderDatasetPreviousVersion == null
                        ? ""
                        :
                            "ویرایش (" + Context.MultiFolderDatasetPreviousVersion.FactureLastVersionTotalCount[0].FactureEditedTotalCount +
                            ")");
            SetText(1, "txtServiceName", Context.ReportTexts.strFacService);

            // Setting these formula fields to "1" acts as a switch that the layout's formulas
            // read.
            if (Settings.IsBarcodeScannerActive)
                Report.DataDefinition.FormulaFields["IsBarcodeEnable"].Text = "1";

            if (Settings.ShowSumOnFacture)
                Report.DataDefinition.FormulaFields["CanShowTotalPrice"].Text = "1";
        }

        /// <summary>
        /// Runs only when the print covers more than one invoice. Lines with the same ware, the
        /// same descriptions and the same price are folded into one line with the summed quantity.
        /// For example, A (ware 7, qty 2) and B (ware 7, qty 3) with equal descriptions and price
        /// leave A at qty 5, and B is queued for deletion.
        /// </summary>
        void MergeSimilarWares()
        {
            var factureIdsToDelete = new List<int>();
            if (Context.FactureCount > 1)
            {
                var increasedWareIds = new List<int>();
                foreach (MultiFolderDataSet.FACTURE_CONTAINERRow factureContainerRow in Context.MultiFolderDataset.FACTURE_CONTAINER)
                {
                    //check   it  is  not  increased  before
                    if (!increasedWareIds.Contains(factureContainerRow.WARE_ID))
                    {
                        var similarWaresToTheWare =
                            (MultiFolderDataSet.FACTURE_CONTAINERRow[]) (Context.MultiFolderDataset.FACTURE_CONTAINER.Select(
                                                      string.Format(
                                                          "WARE_ID = {0} and FACTURE_CONTAINER_ID <> {1}",
                                                          factureContainerRow.WARE_ID.ToString(),
                                                          factureContainerRow.FACTURE_CONTAINER_ID)));
                        for (var i = 0; i < similarWaresToTheWare.Length; i++)
                        {
                            //  All   Description   in   wares   is   equal
                            var similarWareToTheWare = similarWaresToTheWare[i];
                            if ((factureContainerRow.ALL_DESCRIPTIONS_VC ==
                                 similarWareToTheWare.ALL_DESCRIPTIONS_VC) &&
                                (similarWareToTheWare.FACTURE_CONTAINER_WARE_PRICE_IN ==
                                 factureContainerRow.FACTURE_CONTAINER_WARE_PRICE_IN))
                            {
                                //increase the quantity and delet   similar ware
                                factureContainerRow.FACTURE_CONTAINER_WARE_QUANTITY_VC =
                                    factureContainerRow.FACTURE_CONTAINER_WARE_QUANTITY_VC +
                                    similarWareToTheWare.FACTURE_CONTAINER_WARE_QUANTITY_VC;
                                factureIdsToDelete.Add(similarWareToTheWare.FACTURE_CONTAINER_ID);
                            }
                        }
                    }
                    // Marking the ware as processed after its first line stops a later line of the
                    // same ware, such as B above, from being merged a second time.
                    increasedWareIds.Add(factureContainerRow.WARE_ID);
                }
            }
            // Deletion is deferred until the foreach over FACTURE_CONTAINER has finished, so rows
            // are not removed while the table is being enumerated. Each queued id is expected to
            // match exactly one existing row.
            foreach (var id in factureIdsToDelete)
            {
                var deleteRowArray =
                    (MultiFolderDataSet.FACTURE_CONTAINERRow[])
                    (Context.MultiFolderDataset.FACTURE_CONTAINER.Select(string.Format("FACTURE_CONTAINER_ID = {0}", id)));
                Context.MultiFolderDataset.FACTURE_CONTAINER.RemoveFACTURE_CONTAINERRow(deleteRowArray.First());
            }
        }
          
        /// <summary>
        /// With more than one invoice row, Text14 in section 17 lists all invoice ids joined by
        /// ",". Otherwise that section is suppressed and the text height is set to 0 so it takes no
        /// space. Index 17 depends on the layout's section order.
        /// </summary>
        void SetInvoiceNumbersTexts()
        {
            try
            {
                if (Context.MultiFolderDataset.FACTURE.Select(p => p.FACTURE_ID.ToString()).Count() > 1)
                {
                    SetText(17, "Text14",
                            "فاکتورهای  :  " +
                            string.Join(",",
                                        Context.MultiFolderDataset.FACTURE.Select(
                                            p => p.FACTURE_ID.ToString())));
                }
                else
                {
                    // not to  show
                    Report.ReportDefinition.Sections[17].SectionFormat.EnableSuppress = true;
                    Report.ReportDefinition.Sections[17].ReportObjects["Text14"].Height = 0;
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the first invoice's delivered-by id, or 0 when that id is null or -1.
        /// SetGarconTexts treats 0 as "no waiter".
        /// </summary>
        int GetGarconId()
        {
            if (!Context.MultiFolderDataset.FACTURE[0].IsFACTURE_OUTPUT_DELIVEREDBY_IDNull())
            {
                if (Context.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_DELIVEREDBY_ID != -1)
                    return Context.MultiFolderDataset.FACTURE[0].FACTURE_OUTPUT_DELIVEREDBY_ID;

                return 0;
            }
            return 0;
        }

        /// <summary>
        /// An id of 0 shows the cashier label with the user's full name from the related USERS row.
        /// Any other id shows the waiter label with the name from Datalayer. The name lookup runs
        /// even when the id is 0.
        /// </summary>
        void SetGarconTexts()
        {
            try
            {
                int garconId = GetGarconId();
                string garconName = Datalayer.GetGarconName(garconId);
                SetText(1, "cashierText",
                        garconId == 0
                            ? "صندوقدار : " + Context.MultiFolderDataset.FACTURE[0].USERSRow.USERS_FULL_NAME_VC
                            : "گارسن : " + garconName);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Skips when the first member has no region. Otherwise it looks up the REGION row with
        /// that id and shows its name. A missing region row raises an index error, which is logged,
        /// and the text stays unset.
        /// </summary>
        void SetRegionTexts()
        {
            if (Context.MultiFolderDataset.MEMBER[0].IsREGION_IDNull())
                return;

            try
            {
                var regionRowArray =
                    (MultiFolderDataSet.REGIONRow[])
                    (Context.MultiFolderDataset.REGION.Select(string.Format("REGION_ID = {0}",
                                                                             Context.MultiFolderDataset.MEMBER[0].
                                                                                 REGION_ID)));
                SetText(1, "txtRegion", "منطقه : " + regionRowArray[0].REGION_NAME_VC);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log(ex, Context, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Online-order details are shown only for a single-invoice print whose source info has a
        /// positive online order id. IsOnlineEnable switches the layout's online section on.
        /// </summary>
        void SetOnlineInfo()
        {
            if (Context.FactureIds.Count != 1)
                return;

            var onlineInfo = BusinessLogic.Console.Online.Online.GetOnlineOrderSourceInfo(Context.FactureIds.First(), false);

            if (onlineInfo == null || onlineInfo.OnlineOrderId <= 0)
                return;

            Report.DataDefinition.FormulaFields["IsOnlineEnable"].Text = "1";

            var couponInfo = "";
            // A non-null coupon type adds a notice built from the type's display name. Type 3 also
            // appends the coupon title on a new line. The notice is wrapped in "***" and
            // IsOnlineCouponEnable is set to "1".
            if (onlineInfo.CouponType != null)
            {
                couponInfo = "***این سفارش دارای کوپن " + ((CouponType) (onlineInfo.CouponType)).GetDisplayName() +
                             " است.";
                if (onlineInfo.CouponType == 3)
                {
                    couponInfo = couponInfo + "\n(" + onlineInfo.CouponTitle + ")";
                }
                couponInfo += "***";

                Report.DataDefinition.FormulaFields["IsOnlineCouponEnable"].Text = "1";
            }

            // Only payment method 3 produces the settled-online label; any other value leaves the
            // text empty.
            var paymentMethod = onlineInfo.PaymentMethod == 3 ? "تسویه شده آنلاین" : "";

            // The customer name and the order id are placed on separate lines using CRLF.
            SetText(1, "txtOnlineInfo",
                    onlineInfo.CustomerFriendlyName + "\r\n" + onlineInfo.OnlineOrderId);

            SetText(1, "txtOnlinePayOff", paymentMethod);
            SetText(1, "txtOnlineCoupon", couponInfo);
        }


    }
}
