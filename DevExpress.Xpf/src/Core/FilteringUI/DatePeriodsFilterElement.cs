/*
 * Filter element backed by a DatePeriodsFilterModel: the constructor passes that model type to the
 * base, CreateFilterModel builds one for each client, and the static constructor sets this class
 * as the default style key.
 */
namespace DevExpress.Xpf.Core.FilteringUI {
	public class DatePeriodsFilterElement : FilterElement {
		public DatePeriodsFilterElement() : base(typeof(DatePeriodsFilterModel)) { }
		internal override FilterModelBase CreateFilterModel(FilterModelClient client) {
			return new DatePeriodsFilterModel(client);
		}
		static DatePeriodsFilterElement() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(DatePeriodsFilterElement), new System.Windows.FrameworkPropertyMetadata(typeof(DatePeriodsFilterElement)));
		}
	}
}
