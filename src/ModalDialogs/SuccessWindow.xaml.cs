/*
 * Modal success dialog with the same layout and entry points as the error dialog: a title, a
 * message and a second text, shown directly or queued on the owner's dispatcher.
 */
using System;
using System.Windows;

namespace AppLib.ModalDialogs
{
    /// <summary>
    /// Interaction logic for SuccessWindow.xaml
    /// </summary>
    public partial class SuccessWindow : Window
    {
        public SuccessWindow()
        {
            InitializeComponent();
        }

        public static void ShowDialogStaticAsync(
            Window owner, string header, string errorMessage, string solution)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner cannot be set to null");
            }

            // Queues the dialog and returns immediately, so the dialog result is discarded.
            owner.Dispatcher.BeginInvoke(new Action(() =>
            {
                var _this = new SuccessWindow();
                _this.ShowDialog(owner, header, errorMessage, solution);
            }));
        }

        public static bool? ShowDialogStatic(
            Window owner, string header, string errorMessage, string solution)
        {
            var _this = new SuccessWindow();
            return _this.ShowDialog(owner, header, errorMessage, solution);
        }

        public new bool? ShowDialog(Window owner, string header, string errorMessage, string solution)
        {
            Title = header;
            label1.Content = errorMessage;
            label2.Text = solution;
            // Unlike the error dialog, there is no catch here, so exceptions raised while showing
            // reach the caller.
            Owner = owner;
            //set the maximum width to 500 in case there is a description
            MaxWidth = string.IsNullOrEmpty(label2.Text) ? int.MaxValue : 500;
            var retorno = base.ShowDialog();
            // Focus goes back to the owner window after the dialog closes.
            if (Owner != null)
            {
                Owner.Focus();
            }
            return retorno;
        }

    }
}
