/*
 * Holds a debtor member's name, id and invoice totals as bindable dependency properties, and
 * builds a DevExpress PagedAsyncSource that loads the member's invoices a page at a time as the
 * grid scrolls. The source's handlers read MemberId each time the grid asks, so MemberId should be
 * set before InitializeDebtorMemberInvoicePagedSource. Each fetched invoice becomes a
 * DebtorMemberInvoiceVm wrapping an OrderVm, and the grid's custom total summary is filled with an
 * invoice count for the member.
 */
using DevExpress.Xpf.Data;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Member.BusinessClass;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member.DebtorMember
{
	public class DebtorMemberVm : DependencyObject
	{
		#region DependencyProperties

		public static readonly DependencyProperty MemberNameProperty =
			DependencyProperty.Register("MemberName", typeof(string), typeof(DebtorMemberVm),
				new PropertyMetadata("")
			);

		public static readonly DependencyProperty MemberIdProperty =
			DependencyProperty.Register("MemberId", typeof(int), typeof(DebtorMemberVm),
				new PropertyMetadata(0)
			);

		/// <summary>
		/// The change callback only casts the sender, so changing the selection has no further
		/// effect here.
		/// </summary>
		public static readonly DependencyProperty SelectedDebtorMemberInvoiceProperty =
			DependencyProperty.Register("SelectedDebtorMemberInvoice", typeof(DebtorMemberInvoiceVm),
				typeof(DebtorMemberVm),
				new PropertyMetadata(null,
					(d, e) =>
					{
						DebtorMemberVm parentVm = (DebtorMemberVm)d;
					})
			);

		public static readonly DependencyProperty SumPriceOrdersProperty = DependencyProperty.Register("SumPriceOrders",
			typeof(long), typeof(DebtorMemberVm),
			new PropertyMetadata(0L)
		);

		public static readonly DependencyProperty SelectedSumPriceOrdersProperty =
			DependencyProperty.Register("SelectedSumPriceOrders",
				typeof(long), typeof(DebtorMemberVm),
				new PropertyMetadata(0L)
			);

		public static readonly DependencyProperty InvoicePagedAsyncSourceProperty = DependencyProperty.Register(
			"InvoicePagedAsyncSource",
			typeof(PagedAsyncSource), typeof(DebtorMemberVm),
			new PropertyMetadata(null));

		
		#endregion

		Zennenex.POS.BusinessLogic.Console.Member.BusinessClass.DebtorMember _model;

		/// <summary>
		/// Set as the source's PageSize, which governs the Take passed to FetchDebtorInvoice.
		/// </summary>
		private const int InvoicePageSize = 20;


		public string MemberName
		{
			get { return (string)GetValue(MemberNameProperty); }
			set { SetValue(MemberNameProperty, value); }
		}
		
		public int MemberId
		{
			get { return (int)GetValue(MemberIdProperty); }
			set { SetValue(MemberIdProperty, value); }
		}

		
		public DebtorMemberInvoiceVm SelectedDebtorMemberInvoice
		{
			get { return (DebtorMemberInvoiceVm)GetValue(SelectedDebtorMemberInvoiceProperty); }
			set { SetValue(SelectedDebtorMemberInvoiceProperty, value); }
		}

		public long SumPriceOrders
		{
			get { return (long)GetValue(SumPriceOrdersProperty); }
			set { SetValue(SumPriceOrdersProperty, value); }
		}

		public long SelectedSumPriceOrders
		{
			get { return (long)GetValue(SelectedSumPriceOrdersProperty); }
			set { SetValue(SelectedSumPriceOrdersProperty, value); }
		}

		#region public methods
		public void InitializeDebtorMemberInvoicePagedSource()
		{
			InvoicePagedAsyncSource = GetPagedAsyncSource();
		}

		public PagedAsyncSource InvoicePagedAsyncSource
		{
			get { return (PagedAsyncSource)GetValue(InvoicePagedAsyncSourceProperty); }
			set { SetValue(InvoicePagedAsyncSourceProperty, value); }
		}
		/// <summary>
		/// Each call creates a new source. Its handlers capture this instance, so they read
		/// MemberId when a page or summary is requested, not when the source is built.
		/// </summary>
		public PagedAsyncSource GetPagedAsyncSource()
		{
			PagedAsyncSource result = new PagedAsyncSource();
			result.ElementType = typeof(DebtorMemberInvoiceVm);
			result.PageSize = InvoicePageSize;
			result.PageNavigationMode = DevExpress.Xpf.Data.PageNavigationMode.InfiniteScrolling;
			result.GetTotalSummaries += (o, e) =>
			{
				e.Result = GetInvoiceTotalSummariesAsync(e);
			};
			result.FetchPage += (o, e) =>
			{
				e.Result =  FetchDebtorInvoice(e);
			};

			return result;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Count of member invoices that is not paid must be return
		/// </summary>
		Task<object[]> GetInvoiceTotalSummariesAsync(GetSummariesAsyncEventArgs e)
		{
			// The count is computed synchronously on the calling thread and then wrapped with
			// Task.FromResult.
			int invoiceCount = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.GetMemberInvoiceCount(MemberId, false, true, "");

			// Returns one value per requested summary, in request order: Custom summaries get the
			// count and all others get null. Example: summaries [Count, Custom] with 7 invoices
			// yield [null, 7].
			return Task.FromResult(e.Summaries.Select(x =>
			{
				if (x.SummaryType == DevExpress.Xpf.Data.SummaryType.Custom)
					return invoiceCount as object;
				return null;
			}).ToArray()
				);
		}
		/// <summary>
		/// The page index is Skip / Take using integer division. Skip 40 with Take 20 requests page
		/// 2, counting from zero. A Skip that is not a multiple of Take loses its remainder.
		/// </summary>
		async Task<FetchRowsResult> FetchDebtorInvoice(FetchPageAsyncEventArgs e)
		{
			var data = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.GetFactures(
				null, null, null, null, false, true, null, null, false, null,
				e.Skip / e.Take, e.Take, null, MemberId, null, null, null, false, null, null);

			List<DebtorMemberInvoiceVm> debtormemberinvoiceVmList = new List<DebtorMemberInvoiceVm>();

			foreach (var invoice in data)
			{
				// Converts each invoice using the console mode of the shared ConsoleWindowVm
				// instance.
				OrderVm orderVm = OrderVm.CreateOrderVmWithUpdateCurrentTable(invoice, ConsoleWindowVm.Instance.ConsoleMode, true);
				debtormemberinvoiceVmList.Add(new DebtorMemberInvoiceVm { Order = orderVm });
			}

			object[] debtormemberinvoiceLocalCache = debtormemberinvoiceVmList.ToArray();
			// The second argument tells the grid whether more rows may follow, so scrolling keeps
			// asking for pages only while full pages come back.
			return new FetchRowsResult(debtormemberinvoiceLocalCache, debtormemberinvoiceLocalCache.Length >= e.Take, null);
		}
		#endregion
	}
}
