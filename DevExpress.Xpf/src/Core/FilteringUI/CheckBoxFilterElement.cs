/*
 * Filter element backed by a CheckBoxFilterModel: the base receives that model type,
 * CreateFilterModel builds one for each client, and the registrator overrides the default style
 * key so this class's own style is used.
 */
using DevExpress.Mvvm.UI.Native;
using System.Linq.Expressions;
using System.Windows;

namespace DevExpress.Xpf.Core.FilteringUI {
	public class CheckBoxFilterElement : FilterElement {
		public CheckBoxFilterElement() : base(typeof(CheckBoxFilterModel)) { }
		internal override FilterModelBase CreateFilterModel(FilterModelClient client) {
			return new CheckBoxFilterModel(client);
		}
		static CheckBoxFilterElement() {
			DependencyPropertyRegistrator<CheckBoxFilterElement>.New()
				.OverrideDefaultStyleKey();
		}
	}
}
