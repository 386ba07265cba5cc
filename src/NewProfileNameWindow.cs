/*
 * Small dialog that asks for a profile name and hands it to the owning MainWindow's SaveAs;
 * pressing the left button anywhere on the window drags it.
 */
using System.Windows;
using System.Windows.Controls;

namespace EzWatcherClient
{
    public partial class NewProfileNameWindow : Window
    {
        public NewProfileNameWindow()
        {
            InitializeComponent();
        }
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove requires the left mouse button to be down, which holds inside this handler.
            DragMove();
        }

        // Save Btn
        private void buttonSetNewProfileName_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxProfileName.Text))
                MessageBox.Show("프로파일 이름을 입력하세요");
            else
            {
                // Owner must be a MainWindow before the dialog is shown, or the cast yields null
                // and the next call throws; the dialog stays open after saving.
                MainWindow parent = Owner as MainWindow;
                parent.SaveAs(textBoxProfileName.Text);
            }       
        }

        // close
        private void buttonNewProfileCancel_Click(object sender, RoutedEventArgs e) => Close();
    }
}
