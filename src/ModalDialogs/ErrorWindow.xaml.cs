/*
 * Modal error dialog that shows a title, a message and a solution text. ShowDialogStaticAsync
 * queues the dialog on the owner's dispatcher and returns at once, discarding the result.
 * ShowDialogStatic shows the dialog and returns its result. Both go through the ShowDialog
 * overload, which hides Window.ShowDialog.
 */
using System;
using System.Windows;

namespace AppLib.ModalDialogs
{
    /// <summary>
    /// Interaction logic for ErrorWindow.xaml
    /// </summary>
    public partial class ErrorWindow : Window
    {
        public ErrorWindow()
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

            // BeginInvoke only queues the work, so the dialog opens later on the owner's UI
            // thread.
            owner.Dispatcher.BeginInvoke(new Action(() =>
            {
                var _this = new ErrorWindow();
                _this.ShowDialog(owner, header, errorMessage, solution);
            }));
        }

        public static bool? ShowDialogStatic(
            Window owner, string header, string errorMessage, string solution)
        {
            var _this = new ErrorWindow();
            return _this.ShowDialog(owner, header, errorMessage, solution);
        }

        public new bool? ShowDialog(Window owner, string header, string errorMessage, string solution)
        {
            Title = header;
            label1.Content = errorMessage;
            label2.Text = solution;

            bool? retorno;
            try
            {
                Owner = owner;
                //set the maximum width to 500 in case there is a description
                MaxWidth = string.IsNullOrEmpty(label2.Text) ? int.MaxValue : 500;
                retorno = base.ShowDialog();
                if (owner != null)
                {
                    // Focus goes back to the owner once the dialog closes.
                    owner.Focus();
                }
            }
            catch
            {
                // Any exception while showing the dialog, including one from setting Owner,
                // becomes a false result instead of reaching the caller.
                retorno = false;
            }
            return retorno;
        }

    }
}
