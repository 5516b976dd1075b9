/*
 * Exposes an editor and an event raised when that editor changes.
 */
using System;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Core.FilteringUI {
	interface IBaseEditContainer {
		IBaseEdit Editor { get; }
		event EventHandler EditorChanged;
	}
}
