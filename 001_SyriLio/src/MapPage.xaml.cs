using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio
{
	[XamlFilePath("Pages/MapPage.xaml")]
	public partial class MapPage : ContentPage
	{
		public MapPage()
		{
			InitializeComponent();
		}
	}
}
