/*
 * Chooses a cell template for filter tree nodes: the row behind an EditGridCellData gets
 * CustomNodeTemplate when it is a NodeBase<NodeValueInfo> whose UseCustomTemplate returns true,
 * and every other item gets RegularNodeTemplate.
 */
using DevExpress.Xpf.Core.FilteringUI.Native;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core.FilteringUI {
	public class HierarchyItemTemplateSelector : DataTemplateSelector {
		public DataTemplate CustomNodeTemplate { get; set; }
		public DataTemplate RegularNodeTemplate { get; set; }
		public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container) {
			var node = (item as DevExpress.Xpf.Grid.EditGridCellData)?.RowData.Row as NodeBase<NodeValueInfo>;
			if (node?.UseCustomTemplate() == true)
				return CustomNodeTemplate;
			return RegularNodeTemplate;
		}
	}
}
