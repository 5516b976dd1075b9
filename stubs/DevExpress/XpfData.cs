// Stand-in for DevExpress.Xpf.Data (DevExpress WPF grid data sources, not served): the paged
// source a grid pages through, with the members the console's debtor-member page uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DevExpress.Xpf.Data
{
    public enum PageNavigationMode
    {
        ArrowButtons,
        InfiniteScrolling
    }

    public enum SummaryType
    {
        Count,
        Sum,
        Min,
        Max,
        Average,
        Custom
    }

    public class SummaryDefinition
    {
        public SummaryType SummaryType { get; set; }
    }

    public class GetSummariesAsyncEventArgs : EventArgs
    {
        public IList<SummaryDefinition> Summaries { get; set; }
        public Task<object[]> Result { get; set; }
    }

    public class FetchPageAsyncEventArgs : EventArgs
    {
        public int Skip { get; set; }
        public int Take { get; set; }
        public Task<FetchRowsResult> Result { get; set; }
    }

    public class FetchRowsResult
    {
        public FetchRowsResult(object[] rows, bool hasMoreRows, object nextSkipToken)
        {
            Rows = rows;
            HasMoreRows = hasMoreRows;
            NextSkipToken = nextSkipToken;
        }

        public object[] Rows { get; private set; }
        public bool HasMoreRows { get; private set; }
        public object NextSkipToken { get; private set; }
    }

    // Enumerates the rows fetched so far (the first page is fetched on first use, as a grid
    // would on show); RefreshRows fetches it again, UpdateSummaries asks for the custom total.
    public class PagedAsyncSource : IEnumerable
    {
        private object[] _rows;

        public Type ElementType { get; set; }
        public int PageSize { get; set; }
        public PageNavigationMode PageNavigationMode { get; set; }
        public object[] TotalSummaries { get; private set; }

        public event EventHandler<GetSummariesAsyncEventArgs> GetTotalSummaries;
        public event EventHandler<FetchPageAsyncEventArgs> FetchPage;

        public void RefreshRows()
        {
            var args = new FetchPageAsyncEventArgs { Skip = 0, Take = PageSize };
            FetchPage?.Invoke(this, args);
            _rows = args.Result == null ? new object[0] : args.Result.Result.Rows;
        }

        public void UpdateSummaries()
        {
            var args = new GetSummariesAsyncEventArgs { Summaries = new List<SummaryDefinition> { new SummaryDefinition { SummaryType = SummaryType.Custom } } };
            GetTotalSummaries?.Invoke(this, args);
            TotalSummaries = args.Result?.Result;
        }

        public IEnumerator GetEnumerator()
        {
            if (_rows == null) RefreshRows();
            return _rows.GetEnumerator();
        }
    }
}
