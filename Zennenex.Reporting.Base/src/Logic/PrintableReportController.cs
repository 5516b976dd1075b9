using System.Collections.Generic;

namespace Zennenex.Reporting.Base.Logic
{
    /// <summary>
    /// Provides generic implementation for printable reports
    /// </summary>
    public abstract class PrintableReportController<T> : ReportControllerBase<T>, IDetailsDataSupport
        where T : FilterCollectionBase
    {
        #region Private/Protected Fields

        /// <summary>
        /// Stays null until one of the load methods runs.
        /// </summary>
        LocalReport _localReport;
        
        /// <summary>
        /// Paper type
        /// </summary>
        protected PaperType _paperType;

        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// When overridden, sets the report ReportData
        /// </summary>
        protected abstract void setReportData();

        /// <summary>
        /// When overridden, sets the report parameters
        /// </summary>
        protected abstract void setReportParameters();

        /// <summary>
        /// When overridden, sets the report title
        /// </summary>
        protected abstract void setReportTitle();

        /// <summary>
        /// When overridden, sets the report filter info
        /// </summary>
        protected abstract void setReportFilterInfo();

        /// <summary>
        /// When overridden, sets the report localization info
        /// </summary>
        protected abstract void setReportLocalizationInfo();

        #endregion

        #region Abstract Properties

        /// <summary>
        /// Redeclared as abstract so each printable report has to supply its own filter collection
        /// type.
        /// </summary>
        public abstract override T Filters { get; }

        /// <summary>
        /// When overridden, gets report name
        /// </summary>
        public abstract override string ReportName { get; }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// When overridden, gets details report data
        /// </summary>
        /// <returns></returns>
        public abstract System.Collections.Generic.List<Zennenex.Reporting.Base.Model.EntitySetBase> GetDetailsData();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets paper type
        /// </summary>
        public PaperType PaperType
        {
            get
            {
                return _paperType;
            }
            set
            {
                // Set this before loading, since the hooks that run during loading read it then.
                _paperType = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads report properties to <see cref="Microsoft.Reporting.WebForms.LocalReport"/> object
        /// </summary>
        /// <param name="webLocalReport"></param>
        public void LoadReport(Microsoft.Reporting.WebForms.LocalReport webLocalReport)
        {
            // Each load call replaces the wrapper, so the latest viewer passed in becomes the
            // target of every later step.
            _localReport = new LocalReport(webLocalReport);            

            loadReport();
        }

        /// <summary>
        /// Loads report properties to <see cref="Microsoft.Reporting.WinForms.LocalReport"/> object
        /// </summary>
        /// <param name="windowsLocalReport"></param>
        public void LoadReport(Microsoft.Reporting.WinForms.LocalReport windowsLocalReport)
        {
            _localReport = new LocalReport(windowsLocalReport);

            loadReport();
        }

        /// <summary>
        /// Runs the hooks in a fixed order: data, parameters, title, filter info, then
        /// localization. Overrides may depend on the data being set first.
        /// </summary>
        private void loadReport()
        {
            setReportData();

            setReportParameters();

            setReportTitle();

            setReportFilterInfo();

            setReportLocalizationInfo();
        }

        #endregion
    }
}
