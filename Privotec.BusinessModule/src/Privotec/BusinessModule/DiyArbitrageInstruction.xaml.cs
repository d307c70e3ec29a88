/*
 * Code-behind for a user control whose constructor only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// DiyArbitrageInstruction.xaml 的交互逻辑
    /// </summary>
    public partial class DiyArbitrageInstruction : UserControl
    {
        public DiyArbitrageInstruction()
        {
            InitializeComponent();
        }
    }
}
