/*
 * RecyclerView adapter that builds a details sheet from a list of IDetailCell entries.
 * GetItemViewType maps each cell's CellType to one of the integer constants. OnCreateViewHolder
 * uses that number to choose a layout and holder class, and OnBindViewHolder uses it again to
 * choose the icon passed to Bind. The three methods must agree on every number: a holder built for
 * one type is cast and bound as that same type. Assigning Cells replaces the list and redraws the
 * whole sheet.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using SyriLio.Services.MapsService.Model;
using Object = Java.Lang.Object;

namespace SyriLio.Droid
{
    internal class DetailsSheetAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type ids, 14 in all. Each id needs a case in GetItemViewType, OnCreateViewHolder
        /// and OnBindViewHolder.
        /// </summary>
        protected const int INFO = 1;
        protected const int OPENING_HOURS = 2;
        protected const int PHONE_NUMBER = 3;
        protected const int SIMPLE_TEXT = 4;
        protected const int START_APP_BUTTON = 5;
        protected const int WEB_BUTTON = 6;
        protected const int HOTSPOT_INFO = 7;
        protected const int PARKING_COUNT = 8;
        protected const int PARKING_HEIGHT = 9;
        protected const int PARKING_LIT = 10;
        protected const int PARKING_PRICES = 11;
        protected const int MOBILITY_INFO = 12;
        protected const int PARKING_LIVE_AVAIL = 13;
        protected const int LOGO = 14;

        /// <summary>
        /// Null until Cells is first assigned. ItemCount reports 0 in that state, so no position is
        /// requested.
        /// </summary>
        private List<IDetailCell> cells;

        public List<IDetailCell> Cells
        {
            get => cells;
            set
            {
                cells = value;
                // A full refresh with no per-item change notifications, so every visible row is
                // rebound.
                NotifyDataSetChanged();
            }
        }

        public override int GetItemViewType(int position)
        {
            // cells is a List, so ElementAt indexes it directly.
            var cellType = cells.ElementAt(position).CellType;
            if (cellType == CellTypes.Info) return INFO;
            if (cellType == CellTypes.OpeningHours) return OPENING_HOURS;
            if (cellType == CellTypes.PhoneNumber) return PHONE_NUMBER;
            if (cellType == CellTypes.SimpleText) return SIMPLE_TEXT;
            if (cellType == CellTypes.StartAppButton) return START_APP_BUTTON;
            if (cellType == CellTypes.WebButton) return WEB_BUTTON;
            if (cellType == CellTypes.HotspotLoginInfoCell) return HOTSPOT_INFO;
            if (cellType == CellTypes.ParkingCount) return PARKING_COUNT;
            if (cellType == CellTypes.ParkingHeight) return PARKING_HEIGHT;
            if (cellType == CellTypes.ParkingLit) return PARKING_LIT;
            if (cellType == CellTypes.ParkingPrices) return PARKING_PRICES;
            if (cellType == CellTypes.MobilityInfoCell) return MOBILITY_INFO;
            if (cellType == CellTypes.ParkingLiveAvail) return PARKING_LIVE_AVAIL;
            // Parkopedia cells are the only ones mapped to LOGO, and LOGO is the only type that
            // gets a LogoSection holder.
            if (cellType == CellTypes.Parkopedia) return LOGO;
            // Any CellType not matched above is shown as INFO, using the multiline label layout
            // and the description icon.
            return INFO;
        }

        /// <summary>
        /// A null list counts as empty, not as an error.
        /// </summary>
        public override int ItemCount => cells?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Each branch calls GetItemViewType again, and that call returns a single value, so
            // exactly one branch runs for a position.
            if (GetItemViewType(position) == INFO)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_description_light_grey_36dp);
            }

            if (GetItemViewType(position) == OPENING_HOURS)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_access_time_light_grey_36dp);
            }

            if (GetItemViewType(position) == PHONE_NUMBER)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_contact_phone_light_grey_36dp);
            }

            if (GetItemViewType(position) == SIMPLE_TEXT)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, -1);
            }

            if (GetItemViewType(position) == START_APP_BUTTON)
            {
                // START_APP_BUTTON and WEB_BUTTON reuse the phone icon, but their layouts come
                // from the button variants in OnCreateViewHolder.
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_contact_phone_light_grey_36dp);
            }

            if (GetItemViewType(position) == WEB_BUTTON)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_contact_phone_light_grey_36dp);
            }

            if (GetItemViewType(position) == HOTSPOT_INFO)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_description_light_grey_36dp);
            }

            if (GetItemViewType(position) == PARKING_COUNT)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_car_light_grey_36dp);
            }

            if (GetItemViewType(position) == PARKING_HEIGHT)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_set_height_gray_light_36dp);
            }

            if (GetItemViewType(position) == PARKING_LIT)
            {
                // The lit cell is always bound with bulb_off. Nothing in this method chooses a
                // different bulb image.
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.bulb_off);
            }

            if (GetItemViewType(position) == PARKING_PRICES)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_euro_light_grey_36dp);
            }

            if (GetItemViewType(position) == MOBILITY_INFO)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, -1);
            }

            if (GetItemViewType(position) == PARKING_LIVE_AVAIL)
            {
                var cell = cells[position];
                ((DetailsSheetSection)holder).Bind(cell, Resource.Drawable.ic_car_light_grey_36dp);
            }

            if (GetItemViewType(position) == LOGO)
            {
                // This cast requires every cell whose CellType is Parkopedia to be a Parkopedia
                // instance, otherwise it throws InvalidCastException. The holder receives a fixed
                // logo drawable and the cell's Url.
                var cell = (Parkopedia)cells[position];
                ((LogoSection)holder).Bind(Resource.Drawable.parcopedia_icon,
                    cell.Url);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each Inflate call passes false for attaching to the parent, because RecyclerView
            // attaches the holder's view itself.
            var inflater = LayoutInflater.From(parent.Context);
            switch (viewType)
            {
                case INFO:
                    // The multiline label layout is shared by INFO, HOTSPOT_INFO, PARKING_COUNT,
                    // PARKING_HEIGHT, PARKING_PRICES and PARKING_LIT. Those types differ only in
                    // the icon bound later.
                    var info = inflater.Inflate(Resource.Layout.DetailsItemMultilineLabel, parent, false);
                    return new DetailsSheetSection(info);

                case OPENING_HOURS:
                    var openingHours = inflater.Inflate(Resource.Layout.DetailsItemTable, parent, false);
                    return new DetailsSheetSection(openingHours);

                case PHONE_NUMBER:
                    var phone = inflater.Inflate(Resource.Layout.DetailsItemSingleLine, parent, false);
                    return new DetailsSheetSection(phone);

                case SIMPLE_TEXT:
                    // The centered single line layout is shared by SIMPLE_TEXT and MOBILITY_INFO,
                    // and both bind -1 as their icon.
                    var simpleText = inflater.Inflate(Resource.Layout.DetailsItemSingleLineCentered, parent, false);
                    return new DetailsSheetSection(simpleText);

                case START_APP_BUTTON:
                    var startApp = inflater.Inflate(Resource.Layout.DetailsItemSingleLineButton, parent, false);
                    return new DetailsSheetSection(startApp);

                case WEB_BUTTON:
                    var web = inflater.Inflate(Resource.Layout.DetailsItemSingleLineButtonMulti, parent, false);
                    return new DetailsSheetSection(web);

                case HOTSPOT_INFO:
                    var hotspotinfo = inflater.Inflate(Resource.Layout.DetailsItemMultilineLabel, parent, false);
                    return new DetailsSheetSection(hotspotinfo);

                case PARKING_COUNT:
                    var parkingCount = inflater.Inflate(Resource.Layout.DetailsItemMultilineLabel, parent, false);
                    return new DetailsSheetSection(parkingCount);

                case PARKING_HEIGHT:
                    var parkingHeight = inflater.Inflate(Resource.Layout.DetailsItemMultilineLabel, parent, false);
                    return new DetailsSheetSection(parkingHeight);

                case PARKING_PRICES:
                    var parkingPrices = inflater.Inflate(Resource.Layout.DetailsItemMultilineLabel, parent, false);
                    return new DetailsSheetSection(parkingPrices);

                case PARKING_LIT:
                    var parkingLit = inflater.Inflate(Resource.Layout.DetailsItemMultilineLabel, parent, false);
                    return new DetailsSheetSection(parkingLit);

                case MOBILITY_INFO:
                    var mobilityInfo = inflater.Inflate(Resource.Layout.DetailsItemSingleLineCentered, parent, false);
                    return new DetailsSheetSection(mobilityInfo);

                case PARKING_LIVE_AVAIL:
                    var parkingLiveAvailability = inflater.Inflate(Resource.Layout.DetailsItemLiveAvailability, parent, false);
                    return new DetailsSheetSection(parkingLiveAvailability);

                case LOGO:
                    var parkopedia = inflater.Inflate(Resource.Layout.DetailsSheetLogo, parent, false);
                    return new LogoSection(parkopedia);
            }

            // Every value GetItemViewType can return has a case above, so this line is reached
            // only for some other view type number.
            return null;
        }
    }
}
