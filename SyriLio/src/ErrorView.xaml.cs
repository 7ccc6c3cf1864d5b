/*
 * Lets a host page bind a reload action, which the click handler runs with a null parameter.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorView : ContentView
    {
        /// <summary>
        /// Being bindable lets a page supply the command by data binding; no default value is
        /// given, so it is null until set.
        /// </summary>
        public static readonly BindableProperty ReloadCommandProperty =
          BindableProperty.Create("ReloadCommand", typeof(Command), typeof(ErrorView));

        public Command ReloadCommand
        {
            get { return (Command)GetValue(ReloadCommandProperty); }
            set { SetValue(ReloadCommandProperty, value); }
        }

        public ErrorView()
        {
            InitializeComponent();
        }

        private void Handle_Clicked(object sender, EventArgs e)
        {
            // With no command bound, the click does nothing.
            ReloadCommand?.Execute(null);
        }
    }
}
