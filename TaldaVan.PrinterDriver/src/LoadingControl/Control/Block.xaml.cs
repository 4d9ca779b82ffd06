/*
 * Code-behind for a user control that only loads its XAML-defined content in the constructor and
 * adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace LoadingControl.Control
{
    public partial class Block : UserControl
    {
        public Block()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }

}
