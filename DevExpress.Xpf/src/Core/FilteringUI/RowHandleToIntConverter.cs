/*
 * One-way converter usable directly as a XAML markup extension, since ProvideValue returns this
 * instance: a RowHandle whose Value is 0 maps to Visible, and any other handle or non-RowHandle
 * value maps to Collapsed.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using DevExpress.Xpf.Data;
using System.Windows;
using System.Windows.Markup;

namespace DevExpress.Xpf.Core.FilteringUI {
	public class RowHandleToIntConverter : MarkupExtension, IValueConverter {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			return (value is RowHandle) ? (((RowHandle)value).Value == 0 ? Visibility.Visible : Visibility.Collapsed) : Visibility.Collapsed;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return this;
		}
	}
}
