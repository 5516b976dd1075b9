/*
 * Keeps a tree list node's boolean state, such as expanded or checkbox-enabled, in step with its
 * data. The constructor picks a strategy: one reads and writes a data field through the tree list
 * controller, and the other binds a dependency property to a cloned binding. Strategies push
 * values into the node through UpdateNodeStateAction, which each subclass supplies. They take
 * values back through UpdateObjectState only for two-way bindings, and Dispose releases the
 * strategy.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Utils;

namespace DevExpress.Xpf.Grid.Native {
	public abstract class NodeStateBindingEvaluator : IDisposable {
		System.Action<TreeListNode, bool> updateNodeAction;
		protected NodeStateBindingEvaluator(TreeListNode node, string nodeStateFieldName, Binding nodeStateBinding) {
			Node = node;
			// Node must be set first because CreateEvaluatorStrategy reads Node.Controller.
			EvaluatorStrategy = CreateEvaluatorStrategy(nodeStateFieldName, nodeStateBinding);
		}
		protected TreeListNode Node { get; private set; }
		protected INodeStateBindingStrategy EvaluatorStrategy { get; private set; }

		#region CreateEvaluatorStrategy
		protected virtual INodeStateBindingStrategy CreateEvaluatorStrategy(string nodeStateFieldName, Binding nodeStateBinding) {
			// In unbound mode a binding is always used. A field name becomes a two-way binding to
			// that path; otherwise the given binding is taken. Either one is cloned against the
			// node's content.
			if(Node.Controller.IsUnboundMode) {
				Binding evaluator = string.IsNullOrEmpty(nodeStateFieldName) ?
					nodeStateBinding :
					new Binding(nodeStateFieldName) { Mode = BindingMode.TwoWay };

				return new BindingUpdateNodeStateBindingStrategy(this, BindingCloneHelper.Clone(evaluator, Node.Content) as Binding);
			} else {
				// Bound mode prefers direct field access: a field name with no binding, or a
				// simple binding with no field name, reads the column through the controller, and
				// anything else is cloned as a binding. For example, an empty field name and a
				// binding on path IsOpen with no converter, where an IsOpen column exists, gives a
				// field strategy on IsOpen that is two-way only if the binding mode is TwoWay.
				if(nodeStateBinding == null && !string.IsNullOrEmpty(nodeStateFieldName)) {
					return new DataFieldUpdateNodeStateBindingStrategy(this, nodeStateFieldName);
				} else {
					if(string.IsNullOrEmpty(nodeStateFieldName) && IsSimpleBinding(nodeStateBinding)) {
						return new DataFieldUpdateNodeStateBindingStrategy(this, nodeStateBinding.Path.Path, nodeStateBinding.Mode == BindingMode.TwoWay);
					} else
						return new BindingUpdateNodeStateBindingStrategy(this, BindingCloneHelper.Clone(nodeStateBinding, Node.Content) as Binding);
				}
			}
		}
		/// <summary>
		/// A binding counts as simple only if it has a valid field path and no converter, passes
		/// the property check, and the controller is ready and has a column of that name.
		/// </summary>
		protected virtual bool IsSimpleBinding(Binding nodeStateBinding) {
			if(nodeStateBinding.Path == null)
				return false;
			if(!SimpleBindingProcessor.IsFieldValid(nodeStateBinding.Path.Path) || nodeStateBinding.Converter != null)
				return false;
			if(SimpleBindingProcessor.ValidateBindingProperties(nodeStateBinding)
				&& Node.Controller != null
				&& Node.Controller.IsReady
				&& Node.Controller.Columns[nodeStateBinding.Path.Path] != null
				)
				return true;
			return false;
		}
		#endregion
		public bool IsTwoWayBinding { get { return EvaluatorStrategy.IsTwoWayBinding; } }
		public void UpdateObjectState(bool value) {
			if(EvaluatorStrategy.IsTwoWayBinding)
				EvaluatorStrategy.UpdateObjectState(value);
		}
		public void UpdateNodeState() {
			EvaluatorStrategy.UpdateNodeState();
		}
		public void Dispose() {
			EvaluatorStrategy.Release();
		}
		protected Action<TreeListNode, bool> UpdateNodeStateAction {
			get {
				// The action is created on first use and then reused.
				if(updateNodeAction == null) {
					updateNodeAction = CreateUpdateNodeStateAction();
				}
				return updateNodeAction;
			}
		}
		protected abstract Action<TreeListNode, bool> CreateUpdateNodeStateAction();

		#region Strategy objects
		public interface INodeStateBindingStrategy {
			bool IsTwoWayBinding { get; }
			void Release();
			void UpdateObjectState(bool state);
			void UpdateNodeState();
		}
		public class DataFieldUpdateNodeStateBindingStrategy : INodeStateBindingStrategy {
			public DataFieldUpdateNodeStateBindingStrategy(NodeStateBindingEvaluator evaluator, string expandStateFieldName, bool userTwoWayBinding = true) {
				Evaluator = evaluator;
				FieldName = expandStateFieldName;
				// Write-back is allowed only when the column exists, is not read-only and two-way
				// was requested; a missing column makes the strategy one-way.
				IsTwoWayBinding = Controller.Columns[FieldName] != null ? !Controller.Columns[FieldName].ReadOnly && userTwoWayBinding : false;
			}
			public bool IsTwoWayBinding { get; private set; }
			protected NodeStateBindingEvaluator Evaluator { get; private set; }
			protected string FieldName { get; private set; }
			protected TreeListNode Node { get { return Evaluator.Node; } }
			protected TreeListDataController Controller { get { return Node.Controller; } }
			bool updating;

			public void Release() { }
			public void UpdateNodeState() {
				// The updating flag stops re-entry. It also blocks UpdateObjectState while a value
				// is being pushed into the node, so a write caused by that push is not sent back.
				if(updating) return;
				updating = true;
				try {
					object value = Controller.GetValue(Node, FieldName);
					// Null and DBNull leave the node unchanged. A value that cannot be converted
					// to bool throws, and the empty catch below drops it.
					if(value == null || value == DBNull.Value) return;
					bool actualValue = (bool)Convert.ChangeType(value, typeof(bool));
					Evaluator.UpdateNodeStateAction(Node, actualValue);
				}
				catch {
				}
				finally {
					updating = false;
				}
			}

			public void UpdateObjectState(bool value) {
				if(updating) return;
				Controller.SetValueCore(Node, FieldName, value);
			}
		}
		public class BindingUpdateNodeStateBindingStrategy : DependencyObject, INodeStateBindingStrategy {
			/// <summary>
			/// Changing State, whether through the binding or UpdateObjectState, calls
			/// UpdateNodeState through the change callback. Setting an equal value does not raise
			/// it, since WPF skips unchanged values.
			/// </summary>
			static readonly DependencyProperty StateProperty =
				DependencyPropertyManager.Register("State", typeof(bool), typeof(BindingUpdateNodeStateBindingStrategy), new FrameworkPropertyMetadata(false, (d, e) => ((BindingUpdateNodeStateBindingStrategy)d).UpdateNodeState()));

			public BindingUpdateNodeStateBindingStrategy(NodeStateBindingEvaluator evaluator, Binding expandStateBinding) {
				Evaluator = evaluator;
				Binding = expandStateBinding;
				BindingOperations.SetBinding(this, StateProperty, Binding);
			}
			protected NodeStateBindingEvaluator Evaluator { get; private set; }
			protected TreeListNode Node { get { return Evaluator.Node; } }
			protected Binding Binding { get; private set; }
			public bool IsTwoWayBinding { get { return Binding.Mode == BindingMode.TwoWay; } }
			public bool State {
				get { return (bool)GetValue(StateProperty); }
				set { SetValue(StateProperty, value); }
			}
			public void Release() {
				BindingOperations.ClearBinding(this, StateProperty);
				Binding = null;
			}
			public void UpdateNodeState() {
				Evaluator.UpdateNodeStateAction(Node, State);
			}
			public void UpdateObjectState(bool value) {
				State = value;
			}
		}
		#endregion
	}
	public class ExpandStateBindingEvaluator : NodeStateBindingEvaluator {
		public ExpandStateBindingEvaluator(TreeListNode node, string expandStateFieldName, Binding expandStateBinding) : base(node, expandStateFieldName, expandStateBinding) {
		}
		protected override Action<TreeListNode, bool> CreateUpdateNodeStateAction() {
			return (node, IsExpanded) => node.SetNodeExpanded(IsExpanded);
		}
	}
	public class IsCheckBoxEnabledBindingEvaluator : NodeStateBindingEvaluator {
		public IsCheckBoxEnabledBindingEvaluator(TreeListNode node, string checkBoxEnabledStateFieldName, Binding checkEnabledBoxStateBinding) : base(node, checkBoxEnabledStateFieldName, checkEnabledBoxStateBinding) {
		}
		protected override Action<TreeListNode, bool> CreateUpdateNodeStateAction() {
			return (node, isEnabled) => node.IsCheckBoxEnabled = isEnabled;
		}
	}
}
