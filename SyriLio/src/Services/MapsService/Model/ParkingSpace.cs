/*
 * Builds the map model of a Parkopedia parking space from its REST shape and lists the detail
 * cells shown for it. FromRestModel walks the dgroups and folds each known group type into display
 * text, with HTML bold tags and line breaks. It also reads the lighting bit from features and the
 * optional live values. DetailCells then turns the filled fields into cells. MapsService builds
 * these objects fresh on each request and does not keep them in the database.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SyriLio.Services.CDPServices.RestModel;
using SyriLio.Resources;
using SQLite;

namespace SyriLio.Services.MapsService.Model
{
    public class ParkingSpace : GeoPointViewModel
    {
        public string Id;
        /// <summary>
        /// Text fields default to empty, but FromRestModel may still leave Count or Height null,
        /// and DetailCells treats null the same as empty.
        /// </summary>
        public string Count = "";
        public string OpeningTimes = "";
        public string Prices = "";
        public string Height = "";
        public string Phone = "";
        public bool ParkingGarage;
        public bool IsLit;
        public string Avail = "";
        /// <summary>
        /// MinValue means no probe time came with the live values.
        /// </summary>
        public DateTime AvailDate = DateTime.MinValue;

        public override List<IDetailCell> DetailCells()
        {
            List<IDetailCell> list = new List<IDetailCell>();
            bool availPresent = false;
            // A live availability count takes the place of the total count, so at most one of the
            // two cells appears.
            if (!string.IsNullOrEmpty(Avail))
            {
                list.Add(new ParkingLiveAvail(string.Format(OnTheRoadResources.FreeParkingSpaces, Avail), AvailDate));
                availPresent = true;
            }
            if (!string.IsNullOrEmpty(Count) && !availPresent)
            {
                list.Add(new ParkingCount(string.Format(OnTheRoadResources.ParkingSpaces, Count)));

            }
            if (!string.IsNullOrEmpty(OpeningTimes))
            {
                list.Add(new OpeningHours(OpeningTimes, false));
            }
            if (!string.IsNullOrEmpty(Prices))
            {
                list.Add(new ParkingPrices(Prices));
            }
            if (!string.IsNullOrEmpty(Height))
            {
                list.Add(new ParkingHeight(string.Format(OnTheRoadResources.ParkingHeightLimit, Height)));
            }
            if (IsLit)
            {
                list.Add(new ParkingLit());
            }
            if (!string.IsNullOrEmpty(Phone))
            {
                list.Add(new PhoneNumber(Phone));
            }
            // The attribution cell is always added last, so the list is never empty.
            list.Add(new Parkopedia(Constants.ParkopediaUrl));

            return list;
        }

        public static ParkingSpace FromRestModel(CDPServices.RestModel.ParkingSpace restModel)
        {
            string openingTimes = "";
            string prices = "";
            bool garage = false;
            string count = "";
            string paymentMethods = "";
            string height = "";
            // A later group of the same type overwrites the earlier value, and unknown types are
            // skipped.
            foreach (DGroup group in restModel.dgroups)
            {

                switch (group.type)
                {
                    case "openinghours":
                        openingTimes = ParseDgroupItems(group.items, "\n");
                        break;
                    case "hp":
                        prices = ParseDgroupItems(group.items, "<br/>");
                        break;
                    case "type":
                        foreach (Dictionary<string, string> item in group.items)
                        {
                            // ContainsValue checks every value of the item, not only "val".
                            if (item.ContainsValue("Parkhaus"))
                            {
                                garage = true;
                            }
                        }
                        break;
                    case "num":
                        // Takes the first item's "val"; an empty items list leaves count null.
                        count = group.items.FirstOrDefault()?["val"];
                        break;
                    case "pay":
                        paymentMethods = ParseDgroupItems(group.items, ", ");
                        break;
                    case "height":
                        height = group.items.FirstOrDefault()?["val"];
                        break;
                }
            }
            // Payment methods join the prices on a new line: prices "2 €/h" and methods "Cash,
            // Card" give "2 €/h\nCash, Card".
            if (paymentMethods.Length > 0)
            {
                if (prices.Length > 0)
                {
                    prices += "\n";
                }
                prices += paymentMethods;
            }

            bool lit = false;
            long features;
            if (Int64.TryParse(restModel.features, out features))
            {
                // Tests bit 20 (value 1048576): features "1048577" sets lit, while unparsable or
                // null text leaves it false.
                if ((features & (1 << 20)) != 0)
                {
                    lit = true;
                }
            }

            string avail = "";
            DateTime probeTime = DateTime.MinValue;
            if (restModel.rt != null)
            {
                if (restModel.rt.ContainsKey("avail"))
                {
                    avail = restModel.rt["avail"];
                }
                if (restModel.rt.ContainsKey("probetimeutc"))
                {
                    // Parsed with the current thread culture.
                    probeTime = DateTime.Parse(restModel.rt["probetimeutc"]);
                }
            }

            string name = restModel.company;
            // Company "City" and title "Garage" give "City Garage". If either is empty, only the
            // other remains, and if both are null the name becomes empty.
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(restModel.title))
            {
                name += " ";
            }
            name += restModel.title;
            // Coordinates arrive as text and are parsed with the invariant culture, so "51.36"
            // reads the same on a device whose culture uses a decimal comma.
            return new ParkingSpace
            {
                Id = restModel.id,
                Name = name,
                City = restModel.city,
                Zip = restModel.postcode,
                Street = restModel.street,
                Latitude = float.Parse(restModel.lat, CultureInfo.InvariantCulture),
                Longitude = float.Parse(restModel.lng, CultureInfo.InvariantCulture),
                Type = GeoPointType.PARKING_SPACE,
                Phone = restModel.dial,
                OpeningTimes = openingTimes,
                Prices = prices,
                ParkingGarage = garage,
                Count = count,
                Height = height,
                IsLit = lit,
                Avail = avail,
                AvailDate = probeTime
            };
        }

        /// <summary>
        /// Joins each item's "val" with the delimiter and wraps it in &lt;b&gt; tags when the item
        /// has a "bold" key, whatever that key's value. Items "Mo-Fr 8-20" and a bold "Sa 9-14"
        /// with "\n" give "Mo-Fr 8-20\n&lt;b&gt;Sa 9-14&lt;/b&gt;", and no items give an empty
        /// string.
        /// </summary>
        static string ParseDgroupItems(List<Dictionary<string, string>> items, string delimiter)
        {
            string text = "";
            foreach (Dictionary<string, string> item in items)
            {
                if (text.Length > 0)
                {
                    text += delimiter;
                }
                if (item.ContainsKey("bold"))
                {
                    text += "<b>";
                }
                text += item["val"];
                if (item.ContainsKey("bold"))
                {
                    text += "</b>";
                }
            }
            return text;
        }

        public override ScreenName ScreenName
        {
            get
            {
                // Lots and garages report different screen names; ParkingGarage is set only by a
                // "type" group with a value of "Parkhaus".
                if (ParkingGarage == false)
                {
                    return ScreenName.MapPinParkplatz;
                }
                return ScreenName.MapPinParkhaus;
            }
        }
    }
}
