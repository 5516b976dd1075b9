using System.Windows;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionPanel
{
    /// <summary>
    /// One step of a predefined action sequence, pointing at the action to run and its position in
    /// the sequence.
    /// </summary>
    public class DefaultActionStepVm : DependencyObject
    {
        public DefaultActionStepVm()
        {
        }

        public int DefaultActionId { get; set; }
        public BaseActionVm Action
        {
            get { return (BaseActionVm)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }


        // Using a DependencyProperty as the backing store for Action.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(BaseActionVm), typeof(DefaultActionStepVm), new PropertyMetadata(null));



        /// <summary>
        /// Position of the step within its sequence; DefaultActionVm sorts steps by this value
        /// before building them.
        /// </summary>
        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Index.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IndexProperty =
            DependencyProperty.Register("Index", typeof(int), typeof(DefaultActionStepVm), new PropertyMetadata(0));



        public int StepId
        {
            get { return (int)GetValue(StepIdProperty); }
            set { SetValue(StepIdProperty, value); }
        }

        // Using a DependencyProperty as the backing store for StepId.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty StepIdProperty =
            DependencyProperty.Register("StepId", typeof(int), typeof(DefaultActionStepVm), new PropertyMetadata(0));



        /// <summary>
        /// Per-step ask flag copied from the stored step.
        /// </summary>
        public bool IsAsk
        {
            get { return (bool)GetValue(IsAskProperty); }
            set { SetValue(IsAskProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsAsk.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsAskProperty =
            DependencyProperty.Register("IsAsk", typeof(bool), typeof(DefaultActionStepVm), new PropertyMetadata(false));



        /// <summary>
        /// Console mode of the owning default action, stored as the raw integer from the model.
        /// </summary>
        public int DefaultActionConsoleMode
        {
            get { return (int)GetValue(DefaultActionConsoleModeProperty); }
            set { SetValue(DefaultActionConsoleModeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for DefaultActionConsoleMode.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DefaultActionConsoleModeProperty =
            DependencyProperty.Register("DefaultActionConsoleMode", typeof(int), typeof(DefaultActionStepVm), new PropertyMetadata(0));



    }
}
