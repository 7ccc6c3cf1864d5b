/*
 * Code-behind for a Xamarin.Forms page; the constructor builds its layout from the paired XAML
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio
{
	public partial class MapPage : ContentPage
	{
		public MapPage()
		{
			InitializeComponent();
		}
	}
}
