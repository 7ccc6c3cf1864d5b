/*
 * Shows three checkboxes for service points, partners and the heat-plus option, seeded from the
 * StoresMapAdapter passed in. Tapping a label or its surrounding row toggles the matching
 * checkbox, but the adapter stays unchanged until Apply runs. Apply reports each checkbox state to
 * analytics and then passes all three states to the adapter's SetFilter.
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
    public class StoreExtraSearchFragment : ExtraSearchFragment
    {
        /// <summary>
        /// The adapter that created this fragment; Apply writes the checkbox states back to it.
        /// </summary>
        private StoresMapAdapter adapter;
        private StyleCheckbox servicePoints;
        private StyleCheckbox partner;
        private StyleCheckbox heatPlus;

        public StoreExtraSearchFragment(StoresMapAdapter adapter)
        {
            this.adapter = adapter;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.StoreExtraSearchFilter, container, false);

            this.servicePoints = view.FindViewById<StyleCheckbox>(Resource.Id.servicePointCheckbox);
            this.partner = view.FindViewById<StyleCheckbox>(Resource.Id.partnerCheckbox);
            this.heatPlus = view.FindViewById<StyleCheckbox>(Resource.Id.heatPlusCheckbox);

            var tvServicePoint = view.FindViewById<StyleTextView>(Resource.Id.servicePointText);
            tvServicePoint.Configure(text: OnTheRoadResources.SELLALIXServicePoint, style: Core.Theme.Common.PrimaryText);
            // The label and the row below share one handler, so a tap anywhere on the
            // service-point row toggles the checkbox once; the partner and heat-plus rows are
            // wired the same way.
            tvServicePoint.Click += this.ServicePointOnClick;

            var servicePointView = view.FindViewById(Resource.Id.servicePointView);
            servicePointView.Click += ServicePointOnClick;

            var tvPartner = view.FindViewById<StyleTextView>(Resource.Id.partnerText);
            tvPartner.Configure(text: OnTheRoadResources.SELLALIXPartner, style: Core.Theme.Common.PrimaryText);
            tvPartner.Click += this.PartnerOnClick;

            var partnerView = view.FindViewById(Resource.Id.partnerView);
            partnerView.Click += PartnerOnClick;

            var tvHeatPlus = view.FindViewById<StyleTextView>(Resource.Id.heatText);
            tvHeatPlus.Configure(text: OnTheRoadResources.SELLALIXHeatPlus, style: Core.Theme.Common.PrimaryText);
            tvHeatPlus.Click += this.HeatOnClick;

            var heatView = view.FindViewById(Resource.Id.heatView);
            heatView.Click += HeatOnClick;

            // Seeded from the adapter's ServicePoints, Partner and HeatPlus values each time the
            // view is created, so toggles that were never applied are lost.
            this.servicePoints.Checked = this.adapter.ServicePoints;
            this.partner.Checked = this.adapter.Partner;
            this.heatPlus.Checked = this.adapter.HeatPlus;

            return view;
        }

        /// <summary>
        /// Each click handler only flips its own checkbox, leaving the adapter untouched until
        /// Apply.
        /// </summary>
        private void HeatOnClick(object sender, EventArgs eventArgs)
        {
            this.heatPlus.Checked = !this.heatPlus.Checked;
        }

        private void PartnerOnClick(object sender, EventArgs eventArgs)
        {
            this.partner.Checked = !this.partner.Checked;
        }

        private void ServicePointOnClick(object sender, EventArgs eventArgs)
        {
            this.servicePoints.Checked = !this.servicePoints.Checked;
        }

        public override void Apply()
        {
            var analyticsService = DependencyService.Get<IAnalyticsService>();
            // Three events are sent, one per checkbox, each with the on or off screen name. For
            // example, only heat plus checked sends ServicePunktAus, ResellerAus and WaermePlusAn.
            analyticsService.SendButtonEvent(
                ButtonName.MapFilter,
                servicePoints.Checked
                    ? ScreenName.MapFilterServicePunktAn
                    : ScreenName.MapFilterServicePunktAus);
            analyticsService.SendButtonEvent(
                ButtonName.MapFilter,
                partner.Checked
                    ? ScreenName.MapFilterResellerAn
                    : ScreenName.MapFilterResellerAus);
            analyticsService.SendButtonEvent(
                ButtonName.MapFilter,
                heatPlus.Checked
                    ? ScreenName.MapFilterWaermePlusAn
                    : ScreenName.MapFilterWaermePlusAus);

            // The states are passed as service points, partner, heat plus, the same order as the
            // checkboxes are read above.
            this.adapter.SetFilter(
                servicePoints.Checked,
                partner.Checked,
                heatPlus.Checked);
        }
    }
}
