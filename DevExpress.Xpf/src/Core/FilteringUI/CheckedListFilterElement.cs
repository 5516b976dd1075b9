/*
 * Filter element backed by a CheckedListFilterModel that adds the SelectAllWhenFilterIsNull
 * dependency property, which defaults to false. Each change of the property calls SyncModel, and
 * SyncModelCore copies the value onto the model after the base synchronization.
 */
using DevExpress.Mvvm.UI.Native;
using System.Linq.Expressions;
using System.Windows;

namespace DevExpress.Xpf.Core.FilteringUI {
	public class CheckedListFilterElement : FilterElement {
		public static readonly DependencyProperty SelectAllWhenFilterIsNullProperty;
		public bool SelectAllWhenFilterIsNull {
			get { return (bool)GetValue(SelectAllWhenFilterIsNullProperty); }
			set { SetValue(SelectAllWhenFilterIsNullProperty, value); }
		}
		static CheckedListFilterElement() {
			DependencyPropertyRegistrator<CheckedListFilterElement>.New()
				.Register(x => x.SelectAllWhenFilterIsNull, out SelectAllWhenFilterIsNullProperty, false, x => x.SyncModel())
				.OverrideDefaultStyleKey();
		}
		public CheckedListFilterElement() : base(typeof(CheckedListFilterModel)) { }
		internal override FilterModelBase CreateFilterModel(FilterModelClient client) {
			return new CheckedListFilterModel(client);
		}
		/// <summary>
		/// The cast relies on FilterModel having come from CreateFilterModel; an override that
		/// returns another model type would throw InvalidCastException here.
		/// </summary>
		protected override void SyncModelCore() {
			base.SyncModelCore();
			((CheckedListFilterModel)FilterModel).SelectAllWhenFilterIsNull = SelectAllWhenFilterIsNull;
		}
	}
}
