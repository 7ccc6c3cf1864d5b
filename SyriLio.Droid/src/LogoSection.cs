using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Net;

namespace SyriLio.Droid
{
	/// <summary>
	/// Logo section.
	/// </summary>
	public class LogoSection : RecyclerView.ViewHolder
	{
		private ImageView imageView;
		private string url;

		/// <summary>
		/// Initializes a new instance of the <see cref="SyriLio.Droid.LogoSection"/> class.
		/// </summary>
		/// <param name="itemView">Item view.</param>
		public LogoSection (View itemView) : base (itemView)
		{
			imageView = itemView.FindViewById<ImageView> (Resource.Id.ImageView);
			imageView.Click += ImageViewOnClick;
		}

		private void ImageViewOnClick (object sender, EventArgs eventArgs)
		{
			if (!string.IsNullOrEmpty (url)) {
				var browserIntent = new Intent (Intent.ActionView, Android.Net.Uri.Parse (url));
				try {
					ItemView.Context.StartActivity (browserIntent);
				} catch (ActivityNotFoundException) {
					// ignore
				}
			}
		}

		/// <summary>
		/// Bind the specified logoRes and url.
		/// </summary>
		/// <param name="logoRes">Logo res.</param>
		/// <param name="url">URL.</param>
		public void Bind (int logoRes, string url)
		{
			imageView.SetImageResource (logoRes);
			this.url = url;
		}
	}
}
