/*
 * Checks shared helpers and model conversions that run without a device: base64url coding, IBAN
 * checksums, string validators, edit distance, epoch milliseconds, and how REST parking and place
 * records become map points. Each conversion test builds a REST record by hand, converts it with
 * the model's factory method, then checks the mapped fields and the exact ordered list DetailCells
 * returns, reading cell contents by index. The Group helper builds detail groups in the REST
 * shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyriLio.Core;
using SyriLio.Core.Util;
using SyriLio.Resources;
using SyriLio.Services.CDPServices.RestModel;
using SyriLio.Services.MapsService.Model;
using Xunit;
using ChargePoint = SyriLio.Services.MapsService.Model.ChargePoint;
using Hotspot = SyriLio.Services.MapsService.Model.Hotspot;
using ParkingSpace = SyriLio.Services.MapsService.Model.ParkingSpace;
using RestParkingSpace = SyriLio.Services.CDPServices.RestModel.ParkingSpace;

namespace SyriLio.Tests
{
    /// <summary>The shared library's rules that need no platform.</summary>
    public class RulesTests
    {
        /// <summary>
        /// The three byte counts leave none, one and two bytes over a 3-byte block, giving unpadded
        /// texts of 4, 2 and 3 characters, so Decode has to restore the missing padding before
        /// decoding.
        /// </summary>
        [Theory]
        [InlineData("AAEC", new byte[] { 0x00, 0x01, 0x02 })]
        [InlineData("_w", new byte[] { 0xFF })]
        [InlineData("-_8", new byte[] { 0xFB, 0xFF })]
        public void Base64UrlRestoresEachPadding(string text, byte[] bytes)
        {
            Assert.Equal(text, Base64Url.Encode(bytes));
            Assert.Equal(bytes, Base64Url.Decode(text));
        }

        [Fact]
        public void Base64UrlRejectsALengthOfOneMod4()
        {
            // Five characters leave one over a 4-character block, which no byte count produces, so
            // Decode throws a plain Exception with exactly this message.
            Assert.Equal("Illegal base64url string!", Assert.Throws<Exception>(() => Base64Url.Decode("AAECA")).Message);
        }

        /// <summary>
        /// The cases accept spaces, hyphens and a lowercase country code but not dots, accept
        /// letters inside the account part, and fail on a changed check digit or a number cut to
        /// country code and check digits.
        /// </summary>
        [Theory]
        [InlineData("DE89 3704 0044 0532 0130 00", true)]
        [InlineData("de89-3704-0044-0532-0130-00", true)]
        [InlineData("DE88 3704 0044 0532 0130 00", false)]
        [InlineData("DE89", false)]
        [InlineData("MT84 MALT 0110 0001 2345 MTLC AST0 01S", true)]
        [InlineData("DE89.3704.0044.0532.0130.00", false)]
        public void IbanChecksum(string iban, bool valid)
        {
            Assert.Equal(valid, iban.IbanChecksumCheck());
        }

        [Theory]
        [InlineData("numeric", "0815", true)]
        [InlineData("numeric", "08 15", false)]
        [InlineData("phone", "+49 2331 123456", true)]
        [InlineData("phone", "(02331) 123456", true)]
        [InlineData("phone", "2331 123456", false)]
        [InlineData("phone", "02331/123456", false)]
        [InlineData("name", "Müller-Lüdenscheidt", true)]
        [InlineData("name", "Meyer 2", false)]
        [InlineData("name", "max@home", false)]
        [InlineData("email", "max.mustermann+strom@sellalix.de", true)]
        [InlineData("email", "max mustermann@sellalix.de", false)]
        [InlineData("email", "max.mustermann.sellalix.de", false)]
        public void StringChecks(string check, string text, bool valid)
        {
            // Each case names a validator so one theory covers all four; per the cases, a phone
            // number needs a leading + or a parenthesised area code and may not contain a slash, a
            // name allows umlauts and hyphens but no digits or @, and an email needs an @ and no
            // spaces.
            var checks = new Dictionary<string, Func<string, bool>>
            {
                ["numeric"] = StringExtensions.IsNumeric,
                ["phone"] = StringExtensions.IsPhoneNumber,
                ["name"] = StringExtensions.IsValidName,
                ["email"] = StringExtensions.IsEmail,
            };

            Assert.Equal(valid, checks[check](text));
        }

        /// <summary>
        /// kitten to sitting takes three edits, two substitutions and one insertion; an empty side
        /// costs the other side's length, and an empty source against a null target counts as 0.
        /// </summary>
        [Theory]
        [InlineData("kitten", "sitting", 3)]
        [InlineData("Hagen", "Hagen", 0)]
        [InlineData("", "Hagen", 5)]
        [InlineData("", null, 0)]
        [InlineData("Hagen", "", 5)]
        public void LevenshteinDistance(string from, string to, int distance)
        {
            Assert.Equal(distance, from.LevenshteinDistance(to));
        }

        [Fact]
        public void MillisCountFromTheEpochInUtcAndComeBackAsLocalTime()
        {
            // The 250 ms part checks that the round trip keeps milliseconds, and the Local kind
            // checks that FromMillis returns local time rather than UTC.
            var local = new DateTime(2021, 7, 1, 12, 30, 15, 250, DateTimeKind.Local);

            // The epoch itself maps to 0, and any later UTC midnight maps to whole seconds times
            // 1000.
            Assert.Equal(0, new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Millis());
            Assert.Equal(1577836800000, new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc).Millis());
            Assert.Equal(local, local.Millis().FromMillis());
            Assert.Equal(DateTimeKind.Local, local.Millis().FromMillis().Kind);
        }

        /// <summary>
        /// features 1048576 is 2 to the 20th and this garage gets a lit cell, while the lot below
        /// uses 1048575, every lower bit set, and comes out with IsLit false.
        /// </summary>
        [Fact]
        public void AGarageWithLiveValuesShowsTheFreeSpacesInsteadOfTheCount()
        {
            // Coordinates arrive as strings and are parsed to float, and the name joins company
            // and title with a space.
            var space = ParkingSpace.FromRestModel(new RestParkingSpace
            {
                id = "p-1", lat = "51.3593", lng = "7.4702", company = "APCOA", title = "Volme Galerie", dial = "02331 38770",
                features = "1048576",
                rt = new Dictionary<string, string> { ["avail"] = "137", ["probetimeutc"] = "2024-05-14T09:30:00Z" },
                dgroups = new[]
                {
                    Group("type", "Parkhaus"), Group("num", "600"), Group("height", "2,00 m"),
                    Group("openinghours", "*Mo - Sa", "07:00 - 22:00"), Group("hp", "*1 Std.", "1,50 €"), Group("pay", "Bar", "EC-Karte"),
                },
            });
            var cells = space.DetailCells();

            Assert.Equal("APCOA Volme Galerie", space.Name);
            Assert.Equal(51.3593f, space.Latitude);
            Assert.True(space.ParkingGarage);
            Assert.Equal("600", space.Count);
            // AvailDate is compared after ToUniversalTime, so the check holds in whatever time
            // zone the machine runs.
            Assert.Equal(new DateTime(2024, 5, 14, 9, 30, 0, DateTimeKind.Utc), space.AvailDate.ToUniversalTime());
            // A live avail value puts the live cell first in place of a count cell, followed by
            // hours, prices, height, lighting, phone and the closing link cell.
            Assert.Equal(new[] { CellTypes.ParkingLiveAvail, CellTypes.OpeningHours, CellTypes.ParkingPrices, CellTypes.ParkingHeight, CellTypes.ParkingLit, CellTypes.PhoneNumber, CellTypes.Parkopedia }, cells.Select(cell => cell.CellType));
            Assert.Equal("137 freie Plätze", ((ParkingLiveAvail)cells[0]).Available);
            // A bold item becomes a <b> heading, and the plain item follows on the next line.
            Assert.Equal("<b>Mo - Sa</b>\n07:00 - 22:00", ((OpeningHours)cells[1]).Text);
            // Price heading and price are joined with <br/>, then the payment group's items follow
            // on a new line, separated by a comma and space.
            Assert.Equal("<b>1 Std.</b><br/>1,50 €\nBar, EC-Karte", ((ParkingPrices)cells[2]).Text);
            Assert.Equal("Max. Einfahrtshöhe: 2,00 m", ((ParkingHeight)cells[3]).Text);
            Assert.Equal("02331 38770", ((PhoneNumber)cells[5]).Number);
            Assert.Equal(Constants.ParkopediaUrl, ((Parkopedia)cells[6]).Url);
        }

        [Fact]
        public void AnUnlitLotWithoutLiveValuesShowsItsCount()
        {
            // Without rt there are no live values, so Avail stays empty and a count cell takes the
            // first place.
            var space = ParkingSpace.FromRestModel(new RestParkingSpace
            {
                id = "p-2", lat = "51.3618", lng = "7.462", title = "Parkplatz Hauptbahnhof", features = "1048575",
                dgroups = new[] { Group("type", "Parkplatz"), Group("num", "120"), Group("pay", "Parkscheinautomat") },
            });
            var cells = space.DetailCells();

            Assert.Equal("Parkplatz Hauptbahnhof", space.Name);
            Assert.False(space.ParkingGarage);
            Assert.False(space.IsLit);
            Assert.Equal("", space.Avail);
            // With no opening hours, height, lighting or phone, those cells are left out instead
            // of shown empty.
            Assert.Equal(new[] { CellTypes.ParkingCount, CellTypes.ParkingPrices, CellTypes.Parkopedia }, cells.Select(cell => cell.CellType));
            // The count gets the plural word for spaces appended.
            Assert.Equal("120 Stellplätze", ((ParkingCount)cells[0]).Text);
            Assert.Equal("Parkscheinautomat", ((ParkingPrices)cells[1]).Text);
        }

        [Fact]
        public void ARecordWithAnEmptyCountGroupHasNoCountCell()
        {
            // A num group with no items gives no count cell, and features 0 gives no lighting
            // cell, leaving only the link cell.
            var space = ParkingSpace.FromRestModel(new RestParkingSpace { id = "p-3", lat = "51.36", lng = "7.46", title = "Parkplatz Bahnhof", features = "0", dgroups = new[] { Group("num") } });

            Assert.Equal(new[] { CellTypes.Parkopedia }, space.DetailCells().Select(cell => cell.CellType));
        }

        [Theory]
        [InlineData(GeoPointType.SERVICE_POINT, "installateure_waerme_plus", "www.sellalix.de", GeoPointType.SERVICE_POINT, "http://www.sellalix.de")]
        [InlineData(GeoPointType.RESELLER, "handy", "www.handy-hagen.de", GeoPointType.RESELLER, "http://www.handy-hagen.de")]
        [InlineData(GeoPointType.RESELLER, "installateure_waerme_plus", "https://becker.de", GeoPointType.RESELLER_WAERME_PLUS, "https://becker.de")]
        public void ServicePointsPromoteAndResellersLinkTheirWebsite(GeoPointType asked, string categoryKey, string website, GeoPointType type, string link)
        {
            // Properties arrive out of order: the opening times are joined into one text with
            // weekdays first, and the parking property ends up in no cell.
            var point = ServicePoint.FromPlace(new Place
            {
                name = "Haustechnik Becker", phone = "02331 123456", website = website,
                categories = new[] { new Category { categoryKey = categoryKey, name = "Wärmepumpen" }, new Category { categoryKey = "energie", name = "Energie" } },
                properties = new[]
                {
                    new Property { propertyKey = "openingTimeMondayFriday", propertyValue = "9-18 Uhr" },
                    new Property { propertyKey = "parking", propertyValue = "ja" },
                    new Property { propertyKey = "openingTimeSaturday", propertyValue = "10-14 Uhr" },
                },
            }, asked);
            var cells = point.DetailCells();

            Assert.Equal(type, point.Type);
            Assert.Equal(link, point.Website);
            Assert.Equal("Mo-Fr: 9-18 Uhr\nSa: 10-14 Uhr", ((OpeningHours)cells[0]).Text);
            Assert.Equal("02331 123456", ((PhoneNumber)cells[1]).Number);
            // Category names, not keys, are joined with a comma and space.
            Assert.Equal("Wärmepumpen, Energie", ((InfoText)cells[2]).Text);
            // Exactly one more cell follows, and its kind depends on the resulting type.
            var last = Assert.Single(cells.Skip(3));
            if (type == GeoPointType.SERVICE_POINT)
            {
                Assert.Equal(OnTheRoadResources.SELLALIXServicePointPromotionText, Assert.IsType<SimpleText>(last).Text);
            }
            else
            {
                Assert.Equal(link, Assert.IsType<WebButton>(last).Link);
            }
        }

        [Fact]
        public void AResellerWithoutDetailsHasNoCells()
        {
            // With no categories, properties, phone or website the point has a null Website and no
            // cells at all.
            var point = ServicePoint.FromPlace(new Place { name = "Elektro Schulte", categories = new Category[0], properties = new Property[0] }, GeoPointType.RESELLER);

            Assert.Null(point.Website);
            Assert.Empty(point.DetailCells());
        }

        [Fact]
        public void ChargePointsOfferTheMobilityAppHotspotsTheLoginAndGasStationsNothing()
        {
            var chargePointCells = new ChargePoint().DetailCells();

            // A charge point lists text, an app start button, an info cell and a mobility info
            // cell in this order, and the button carries the mobility app's package name.
            Assert.Equal(new[] { CellTypes.SimpleText, CellTypes.StartAppButton, CellTypes.Info, CellTypes.MobilityInfoCell }, chargePointCells.Select(cell => cell.CellType));
            Assert.Equal(Constants.SELLALIX_MOBILITY_APP_PACKAGE, ((StartAppButton)chargePointCells[1]).GoogleAppIdentifier);
            Assert.Equal(CellTypes.HotspotLoginInfoCell, Assert.Single(new Hotspot().DetailCells()).CellType);
            Assert.Empty(new Gasstation().DetailCells());
        }

        // A detail group; a value starting with * is bold.
        private static DGroup Group(string type, params string[] values)
        {
            // Each value becomes one item dictionary under "val"; a leading * is stripped and adds
            // bold = "1".
            return new DGroup
            {
                type = type,
                items = values.Select(value => value.StartsWith("*")
                    ? new Dictionary<string, string> { ["val"] = value.Substring(1), ["bold"] = "1" }
                    : new Dictionary<string, string> { ["val"] = value }).ToList(),
            };
        }
    }
}
