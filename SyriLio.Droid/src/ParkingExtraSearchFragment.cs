/*
 * Shows two checkboxes for parking garages and parking lots, seeded from the ParkingMapAdapter
 * passed in. Tapping a label or its surrounding row toggles the matching checkbox, but nothing
 * changes on the adapter until Apply runs. Apply reports each state to analytics and then writes
 * both states back through SetFilter, so the next marker load uses them.
 */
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
        /// <summary>
        /// The same adapter instance that created this fragment. SetFilter on it changes what its
        /// GetMapMarkers requests.
        /// </summary>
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

            var tvParkingGarage = view.FindViewById<StyleTextView>(Resource.Id.parkinggarageText);
            tvParkingGarage.Configure(text: OnTheRoadResources.ParkingGarage, style: Core.Theme.Common.PrimaryText);
            // The label and the row below share one handler, so a tap anywhere on the garage row
            // toggles the checkbox once.
            tvParkingGarage.Click += this.ParkingGarageOnClick;

            var parkingGarageView = view.FindViewById(Resource.Id.parkinggarageView);
            parkingGarageView.Click += ParkingGarageOnClick;

            var tvParkingLot = view.FindViewById<StyleTextView>(Resource.Id.parkinglotText);
            tvParkingLot.Configure(text: OnTheRoadResources.ParkingLot, style: Core.Theme.Common.PrimaryText);
            tvParkingLot.Click += this.ParkingLotOnClick;

            var parkingLotView = view.FindViewById(Resource.Id.parkinglotView);
            parkingLotView.Click += ParkingLotOnClick;

            // The checkboxes are reseeded from the adapter each time the view is created, so
            // toggles that were never applied are lost.
            this.parkingGarage.Checked = this.adapter.ParkingGarage;
            this.parkingLot.Checked = this.adapter.ParkingLot;

            return view;
        }

        private void ParkingLotOnClick(object sender, EventArgs eventArgs)
        {
            this.parkingLot.Checked = !this.parkingLot.Checked;
        }

        private void ParkingGarageOnClick(object sender, EventArgs eventArgs)
        {
            this.parkingGarage.Checked = !this.parkingGarage.Checked;
        }

        public override void Apply()
        {
            var analyticsService = DependencyService.Get<IAnalyticsService>();
            // One event is sent per checkbox, for its on or off state. For example, garage checked
            // and lot unchecked sends ParkhausAn and then ParkplatzAus.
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

            // The arguments go garage first, then lot, matching SetFilter's parameter order.
            this.adapter.SetFilter(
                parkingGarage.Checked,
                parkingLot.Checked);
        }
    }
}
