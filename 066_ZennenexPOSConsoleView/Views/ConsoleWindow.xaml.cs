using System.Windows;

namespace Zennenex.POS.Console.View
{
    public partial class ConsoleWindow : Window
    {
        public ConsoleWindow()
        {
            InitializeComponent();
        }
    }
}
