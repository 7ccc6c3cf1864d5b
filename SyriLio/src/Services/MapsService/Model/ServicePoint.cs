/*
 * Turns a place record into a stored service point or reseller pin and derives the detail cells
 * shown for it. FromPlace flattens the opening-time properties into localized lines, refines the
 * reseller type by category, adds a missing web scheme and joins the category names. DetailCells
 * then shows only the fields that are non-empty, and the type decides whether the promotion text
 * and the website button appear. ScreenName maps three types and falls back to None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SyriLio.Services.CDPServices.RestModel;
using SyriLio.Resources;
using SQLite;

namespace SyriLio.Services.MapsService.Model
{
    [Table("ServicePoint")]
    public class ServicePoint : GeoPointViewModel
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string AddressAppendix { get; set; }
        public string Phone { get; set; }
        public string Website { get; set; }
        public string OpeningTimes { get; set; }
        public string Consulting { get; set; }

        public static ServicePoint FromPlace(Place place, GeoPointType type)
        {
            // Looks up localized labels by name at runtime, because the keys come from the data
            // and cannot be static resource properties.
            var resourceManager = new System.Resources.ResourceManager("SyriLio.Resources.OnTheRoadResources", typeof(OnTheRoadResources).GetTypeInfo().Assembly);

            string openingTimes = "";
            foreach (Property property in place.properties)
            {
                // Each property whose key starts with openingTime adds one line: the resource
                // string for that key, a space, then the value. Lines are joined by newlines, so
                // two matching properties give "<label1> <value1>\n<label2> <value2>". A key with
                // no resource contributes a null label, which concatenates as empty.
                if (property.propertyKey.StartsWith("openingTime"))
                {
                    if (openingTimes.Length > 0)
                    {
                        openingTimes += "\n";
                    }
                    openingTimes += resourceManager.GetString(property.propertyKey);
                    openingTimes += " ";
                    openingTimes += property.propertyValue;
                }
            }
            // Same category rule as Reseller.FromPlace, but without an else branch; every other
            // type keeps its value.
            if (type == GeoPointType.RESELLER)
            {
                // no reseller type but sanitaer/waermepumpe business type
                if (place.categories.Any(c => c.categoryKey == "installateure_waerme_plus"))
                {
                    type = GeoPointType.RESELLER_WAERME_PLUS;
                }
            }
            string website = place.website;
            if (website != null && !website.StartsWith("http"))
            {
                website = "http://" + website;
            }
            // Consulting joins all category names with ", ", so a place with no categories gets an
            // empty string and later no info cell.
            return new ServicePoint
            {
                AddressAppendix = place.addressAppendix,
                City = place.city,
                Name = place.name,
                Phone = place.phone,
                Street = place.street,
                Zip = place.zip,
                Website = website,
                OpeningTimes = openingTimes,
                Latitude = place.latitude,
                Longitude = place.longitude,
                Type = type,
                Consulting = string.Join(", ", place.categories.Select(category => category.name).ToList())
            };
        }

        public override List<IDetailCell> DetailCells()
        {
            // Cells are added in a fixed order: opening hours, phone, consulting, promotion text,
            // then the website button.
            List<IDetailCell> list = new List<IDetailCell>();
            if (!string.IsNullOrEmpty(OpeningTimes))
            {
                OpeningHours openingHours = new OpeningHours(this.OpeningTimes, false);
                list.Add(openingHours);
            }
            if (!string.IsNullOrEmpty(Phone))
            {
                PhoneNumber phoneNumber = new PhoneNumber(this.Phone);
                list.Add(phoneNumber);
            }
            if (!string.IsNullOrEmpty(Consulting))
            {
                InfoText infoText = new InfoText(Consulting);
                list.Add(infoText);
            }
            // The promotion text appears for plain service points only, never for the reseller
            // types.
            if (Type == GeoPointType.SERVICE_POINT)
            {
                SimpleText simpleText = new SimpleText(OnTheRoadResources.SELLALIXServicePointPromotionText);
                list.Add(simpleText);
            }
            if (!string.IsNullOrEmpty(Website))
            {
                // The website button appears for the two reseller types only; a service point
                // keeps its Website value without showing it.
                if (Type == GeoPointType.RESELLER || Type == GeoPointType.RESELLER_WAERME_PLUS)
                {
                    WebButton button = new WebButton(OnTheRoadResources.WebOpeningAndContactButton, Website);
                    list.Add(button);
                }
            }
            return list;
        }

        /// <summary>
        /// Any type other than the three below that reaches FromPlace yields ScreenName.None.
        /// </summary>
        public override ScreenName ScreenName
        {
            get
            {
                if (Type == GeoPointType.SERVICE_POINT)
                {
                    return ScreenName.MapPinServicePunkt;
                }
                if (Type == GeoPointType.RESELLER)
                {
                    return ScreenName.MapPinReseller;
                }
                if (Type == GeoPointType.RESELLER_WAERME_PLUS)
                {
                    return ScreenName.MapPinWaermePlus;
                }
                return ScreenName.None;
            }
        }
    }
}
