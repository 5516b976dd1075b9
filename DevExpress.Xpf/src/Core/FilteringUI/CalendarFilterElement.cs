/*
 * Filter element backed by a CalendarFilterModel: the constructor passes that model type to the
 * base, CreateFilterModel builds one for each client, and the static constructor sets this class
 * as the default style key.
 */
namespace DevExpress.Xpf.Core.FilteringUI {
	public class CalendarFilterElement : FilterElement {
		public CalendarFilterElement() : base(typeof(CalendarFilterModel)) { }
		internal override FilterModelBase CreateFilterModel(FilterModelClient client) {
			return new CalendarFilterModel(client);
		}
		static CalendarFilterElement() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(CalendarFilterElement), new System.Windows.FrameworkPropertyMetadata(typeof(CalendarFilterElement)));
		}
	}
}
