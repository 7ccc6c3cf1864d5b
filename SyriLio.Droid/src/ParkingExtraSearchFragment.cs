using System;
using Android.OS;
using Android.Views;
using SyriLio.Core;
using SyriLio.Resources;
using SyriLio.Services;
using DependencyService = Xamarin.Forms.DependencyService;

namespace SyriLio.Droid
{
    public class ParkingExtraSearchFragment : ExtraSearchFragment
    {
        private ParkingMapAdapter adapter;
        private StyleCheckbox parkingGarage;
        private StyleCheckbox parkingLot;

        public ParkingExtraSearchFragment(ParkingMapAdapter adapter)
        {
            this.adapter = adapter;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.ParkingExtraSearchFilter, container, false);

            this.parkingGarage = view.FindViewById<StyleCheckbox>(Resource.Id.parkinggarageCheckbox);
            this.parkingLot = view.FindViewById<StyleCheckbox>(Resource.Id.parkinglotCheckbox);

            var tvp = view.FindViewById<StyleTextView>(Resource.Id.parkinggarageText);
            tvp.Configure(text: OnTheRoadResources.ParkingGarage, style: Core.Theme.Common.PrimaryText);
            tvp.Click += this.SpOnClick;

            var previewFilter1 = view.FindViewById(Resource.Id.parkinggarageView);
            previewFilter1.Click += SpOnClick;

            var tvc = view.FindViewById<StyleTextView>(Resource.Id.parkinglotText);
            tvc.Configure(text: OnTheRoadResources.ParkingLot, style: Core.Theme.Common.PrimaryText);
            tvc.Click += this.PartnertOnClick;

            var previewFilter = view.FindViewById(Resource.Id.parkinglotView);
            previewFilter.Click += PartnertOnClick;

            this.parkingGarage.Checked = this.adapter.ParkingGarage;
            this.parkingLot.Checked = this.adapter.ParkingLot;

            return view;
        }

        private void PartnertOnClick(object sender, EventArgs eventArgs)
        {
            this.parkingLot.Checked = !this.parkingLot.Checked;
        }

        private void SpOnClick(object sender, EventArgs eventArgs)
        {
            this.parkingGarage.Checked = !this.parkingGarage.Checked;
        }

        public override void Apply()
        {
            var analyticsService = DependencyService.Get<IAnalyticsService>();
            analyticsService.SendButtonEvent(
                ButtonName.MapFilter,
                parkingGarage.Checked
                    ? ScreenName.MapFilterParkhausAn
                    : ScreenName.MapFilterParkhausAus);
            analyticsService.SendButtonEvent(
                ButtonName.MapFilter,
                parkingLot.Checked
                    ? ScreenName.MapFilterParkplatzAn
                    : ScreenName.MapFilterParkplatzAus);

            this.adapter.SetFilter(
                parkingGarage.Checked,
                parkingLot.Checked);
        }
    }
}
