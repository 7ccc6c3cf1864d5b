/*
 * Code-behind view that only loads its compiled XAML markup in the constructor.
 */
using SyriLio.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio.Pages.AppTour
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AppTourView : ContentView
	{
		public AppTourView()
		{
			InitializeComponent();
		}
	}
}
