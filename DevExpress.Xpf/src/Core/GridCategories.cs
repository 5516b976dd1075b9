/*
 * Holds the Options Card category name as a shared constant.
 */
using DevExpress.Xpf.Core;
using DevExpress.Data;
using DevExpress.Data.ServerMode;

namespace DevExpress.Xpf.Core {
	public static class GridCategories {
		public const string OptionsCards = "Options Card";
	}
}
