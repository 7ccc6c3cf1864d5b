using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using SyriLio.Droid;
using SyriLio.Resources;
using SyriLio.Services;
using Xamarin.Forms;
using Xunit;
using Device = StandIn.Device;
using static SyriLio.Tests.DeviceFixture;

namespace SyriLio.Tests
{
    /// <summary>The map (OnTheRoadActivity) through the device as stubs/AndroidHost runs it, on the servers' data around Hagen.</summary>
    public class MapTests
    {
        private static readonly (double, double) Hagen = (51.359, 7.472);

        /// <summary>Opens the map as the links menu's "SELLALIX vor Ort" does (IMobileService.ShowMaps), the location
        /// allowed (unless refused) and the device at the position, and taps the bottom bar's item (if any), which loads the visible box.</summary>
        private static void StartMap(string item, (double, double)? position, bool allowLocation = true)
        {
            Device.Init(Directory.CreateTempSubdirectory("syrilio-map-").FullName);
            // Every permission request gets the same answer: allowed unless allowLocation is
            // false.
            Device.AskPermission = permission => allowLocation;
            Device.Position = position;
            DependencyService.Get<IMobileService>().ShowMaps();
            Device.RunUntilIdle();
            if (item != null)
            {
                Device.Tap(item);
            }
        }

        /// <summary>The map at an empty spot with count parking spaces close together, loaded.</summary>
        private static void WithParkingSpaces(int count, Action test)
        {
            // The live backend JSON, so the added spaces are served when the map loads.
            var spaces = DeviceFixture.Data.Json["parkingSpaces"].AsArray();
            // Space i lies at latitude 51.511i and longitude 7.461i, so count 4 gives t0 to t3 at
            // 51.5110 to 51.5113 and 7.4610 to 7.4613, near the start point (51.51, 7.46).
            var added = Enumerable.Range(0, count).Select(i => JsonNode.Parse(
                $"{{\"id\": \"t{i}\", \"lat\": \"51.511{i}\", \"lng\": \"7.461{i}\", \"title\": \"Stellplatz {i}\", \"dgroups\": []}}")).ToList();
            added.ForEach(spaces.Add);
            try
            {
                StartMap("Parken", (51.51, 7.46));
                test();
            }
            finally
            {
                // Removing the same node objects restores the shared list even when the test
                // fails.
                added.ForEach(space => spaces.Remove(space));
            }
        }

        [Fact]
        public void ShowMapsOpensTheMapOnVorOrtAndEachItemLoadsItsPins()
        {
            StartMap(null, Hagen);
            // Asterisks mark the selected item: without a tap the map opens on vor Ort.
            Assert.Contains("Bottom bar: *vor Ort* | Hotspots | Stromtankstellen | Erdgastankstellen | Parken", Device.Describe());

            Device.Tap("Parken");
            Assert.Contains("pin APCOA Volme Galerie (pin_parkgarage)", Screen);

            Device.Tap("Hotspots");
            Assert.Contains("pin Hagen Friedrich-Ebert-Platz (pin_hotspot)", Screen);
            // Each item replaces the pins: after Hotspots, Parken's garage is gone.
            Assert.DoesNotContain("Volme Galerie", Screen);
        }

        [Fact]
        public void TheIntentsDeeplinkTabIsSelectedFirst()
        {
            // Starts from an intent carrying the parking tab id, without StartMap; Parken must
            // come up selected.
            Device.Start(OnTheRoadActivity.NewIntent(null, Resource.Id.parking));

            Assert.Contains("Bottom bar: vor Ort | Hotspots | Stromtankstellen | Erdgastankstellen | *Parken*", Device.Describe());
        }

        [Fact]
        public void WithoutAPositionGermanyShowsTheZoomInHintAndNoPins()
        {
            // Without a position the map stays zoomed out, so there are neither pins nor a reload
            // button.
            StartMap(null, null);

            Assert.Contains(OnTheRoadResources.ZoomTooFarAway, Device.Describe());
            Assert.DoesNotContain("pin ", Screen);
            Assert.DoesNotContain(OnTheRoadResources.MapPoiReload, Screen);
        }

        [Fact]
        public void OnceLocationIsAllowedTheCameraMovesThereAndReloadLoadsItsBox()
        {
            StartMap(null, Hagen);
            // The box is the position ±0.0055: 51.359 gives 51.3535 to 51.3645 and 7.472 gives
            // 7.4665 to 7.4775.
            Assert.Contains("Map 51.3535,7.4665 .. 51.3645,7.4775 (my location)", Device.Describe());
            Assert.DoesNotContain(OnTheRoadResources.ZoomTooFarAway, Screen);

            // The reload button loads the visible box and disappears once its pins show.
            Device.Tap(OnTheRoadResources.MapPoiReload);

            Assert.Contains("pin SELLALIX Servicepunkt Hagen (pin_sellalix)", Screen);
            Assert.DoesNotContain(OnTheRoadResources.MapPoiReload, Screen);
        }

        [Fact]
        public void LocationRefusedOnceIsAskedForAgainNextTime()
        {
            StartMap(null, Hagen, allowLocation: false);
            Assert.DoesNotContain("(my location)", Screen);
            Device.Back();

            // After a refusal and Back, opening the map again asks again and, now allowed, shows
            // the location.
            Device.AskPermission = permission => true;
            DependencyService.Get<IMobileService>().ShowMaps();
            Device.RunUntilIdle();

            Assert.Contains("(my location)", Screen);
        }

        [Theory]
        [InlineData("Parken", "Volme Galerie", "(SELLALIX_GO_MAP_24px_parkinggarage)|Volmestr. 40|137 freie Plätze|07:00 - 22:00|12,00 € Bar, EC-Karte|Max. Einfahrtshöhe: 2,00 m|Beleuchtet|02331 38 77 0|[parcopedia_icon]")]
        [InlineData("vor Ort", "Servicepunkt Hagen", "Elberfelder Str. 52|Mo-Fr: 09:00 - 18:00|02331 123-4567|Energie, Telefon & Internet|Hier beraten wir Sie")]
        [InlineData("vor Ort", "Handy-Shop", "Mo-Sa: 10:00 - 19:00|Mobilfunk|[Öffnungszeiten & Kontakt]")]
        [InlineData("Stromtankstellen", "Volmegalerie", "(SELLALIX_GO_MAP_24px_E_charging)|[Zur SELLALIX Mobility App]|Ihre Vorteile mit der App")]
        [InlineData("Hotspots", "Friedrich-Ebert-Platz", "(SELLALIX_GO_MAP_24px_Hotspot)|So surfen Sie am Hotspot")]
        public void APinShowsItsDetailsSheet(string item, string pin, string texts)
        {
            StartMap(item, Hagen);

            Device.Tap(pin);

            // The sheet is everything after "Sheet:"; each '|'-separated text must occur there.
            // With no sheet, IndexOf gives -1 and Substring throws.
            var sheet = Screen.Substring(Screen.IndexOf("Sheet:"));
            Assert.All(texts.Split('|'), text => Assert.Contains(text, sheet));
        }

        [Fact]
        public void TheSelectedPinIsActiveUntilBackOrAMapTapHidesTheSheet()
        {
            StartMap("Parken", Hagen);

            Device.Tap("Volme Galerie");
            // The tapped pin shows its _active icon while its sheet is open; Back, or a tap on the
            // map, closes the sheet and restores the normal icon.
            Assert.Contains("pin APCOA Volme Galerie (pin_parkgarage_active)", Screen);
            Device.Back();
            Assert.Contains("pin APCOA Volme Galerie (pin_parkgarage)", Screen);
            Assert.DoesNotContain("Sheet:", Screen);

            Device.Tap("Parkhaus Rathaus");
            Device.Tap("map");
            Assert.Contains("pin Stadt Hagen Parkhaus Rathaus (pin_parkgarage)", Screen);
            Assert.DoesNotContain("Sheet:", Screen);
        }

        [Fact]
        public void TheSheetsButtonsDialNavigateAndOpenParkopedia()
        {
            StartMap("Parken", Hagen);
            Device.Tap("Volme Galerie");

            // The three taps each send one intent, in order: dial, a geo view for the Google Maps
            // package with the pin's position and title, and the Parkopedia URL.
            Device.Tap("02331 38 77 0");
            Device.Tap("SELLALIX_GO_MAP_24px_navi");
            Device.Tap("parcopedia_icon");

            Assert.Equal(
                new[] { "android.intent.action.DIAL tel:02331 38 77 0",
                    "android.intent.action.VIEW geo:51.3593,7.4702?q=51.3593,7.4702(APCOA Volme Galerie) (package com.google.android.apps.maps)",
                    "android.intent.action.VIEW " + Constants.ParkopediaUrl },
                Device.SentIntents.Select(intent => intent.ToString()));
        }

        [Fact]
        public void TheWebButtonOpensTheSite()
        {
            StartMap("vor Ort", Hagen);
            Device.Tap("Handy-Shop");

            Device.Tap(OnTheRoadResources.WebOpeningAndContactButton);

            // Single also checks that exactly one intent was sent.
            Assert.Equal("android.intent.action.VIEW http://www.handyshop-hagen.example", Device.SentIntents.Single().ToString());
        }

        [Fact]
        public void TheStartAppButtonOpensTheStoreOrTheInstalledApp()
        {
            StartMap("Stromtankstellen", Hagen);
            Device.Tap("Volmegalerie");

            Device.Tap(OnTheRoadResources.emobilityButtonText);
            Device.InstalledPackages.Add(Constants.SELLALIX_MOBILITY_APP_PACKAGE);
            // Without the app installed the button opens its store page; once the package is
            // installed it starts the app with a MAIN intent.
            Device.Tap(OnTheRoadResources.emobilityButtonText);

            Assert.Equal(
                new[] { "android.intent.action.VIEW market://details?id=de.sellalix.mobility",
                    "android.intent.action.MAIN  (package de.sellalix.mobility)" },
                Device.SentIntents.Select(intent => intent.ToString()));
        }

        [Fact]
        public void AClusterOfUpToFivePinsOpensTheListAndARowShowsThatOne()
        {
            WithParkingSpaces(4, () =>
            {
                // Four spaces form one cluster; its list shows four results, and a row leaves only
                // that space on screen.
                Device.Tap("cluster 4");
                Assert.Contains(string.Format(OnTheRoadResources.Results, 4), Screen);

                Device.Tap("Stellplatz 2");

                Assert.DoesNotContain(string.Format(OnTheRoadResources.Results, 4), Screen);
                Assert.DoesNotContain("Stellplatz 1", Screen);
                Assert.Contains("Stellplatz 2", Screen);
            });
        }

        [Fact]
        public void ALargerClusterZoomsIn()
        {
            WithParkingSpaces(6, () =>
            {
                // Six spaces are too many for the list, so the map zooms to their bounds (51.5110
                // to 51.5115, 7.4610 to 7.4615) widened by 0.0001 on each side.
                Device.Tap("cluster 6");

                Assert.Contains("Map 51.5109,7.4609 .. 51.5116,7.4616", Screen);
                Assert.Contains("pin Stellplatz 5 (pin_parkspace)", Screen);
                Assert.DoesNotContain("Sheet:", Screen);
            });
        }

        [Fact]
        public void ALoadFailureShowsTheAlert()
        {
            StartMap(null, Hagen);
            var token = DeviceFixture.Data.Json["cdpToken"].GetValue<string>();
            // With this cdpToken the load fails; finally restores the token right after the tap,
            // and the alert is already on screen for the checks below.
            DeviceFixture.Data.Json["cdpToken"] = "refused";
            try
            {
                Device.Tap(OnTheRoadResources.MapPoiReload);
            }
            finally
            {
                DeviceFixture.Data.Json["cdpToken"] = token;
            }

            Assert.Contains(OnTheRoadResources.LoadDidFailHeader, Device.Describe());
            Assert.Contains(OnTheRoadResources.LoadDidFailBody, Device.Describe());
        }

        [Fact]
        public void ASearchedPlaceMovesTheMapThereAndLoadsIt()
        {
            StartMap(null, null);
            Device.Tap(OnTheRoadResources.Search);

            Device.Type("I");
            // With only "I" typed Iserlohn is not offered; after "Iser" it is.
            Assert.DoesNotContain("Iserlohn", Screen);
            Device.Type("Iser");
            Device.Tap("Iserlohn");

            // The chosen place gives a box ±0.1 around 51.375, 7.68, loaded at once, so its
            // service point is pinned and no zoom hint remains.
            Assert.Contains("Map 51.275,7.58 .. 51.475,7.78", Screen);
            Assert.Contains("pin SELLALIX Servicepunkt Iserlohn (pin_sellalix)", Screen);
            Assert.DoesNotContain(OnTheRoadResources.ZoomTooFarAway, Screen);
        }

        [Fact]
        public void TheStoreFilterIsAppliedWhenTheSheetCloses()
        {
            StartMap(null, null);
            Device.Tap(OnTheRoadResources.Search);

            Device.Tap(OnTheRoadResources.SELLALIXServicePoint);
            Device.Tap(OnTheRoadResources.SELLALIXHeatPlus);
            Device.Type("Iser");
            // The filter taps and the place choice happen in one sheet; choosing Iserlohn closes
            // it and applies the filter, so its pins show stores and no service point.
            Device.Tap("Iserlohn");

            Assert.Contains("pin Elektro Schulte (pin_bbz)", Screen);
            Assert.Contains("pin Haustechnik Becker (pin_heatplus)", Screen);
            Assert.DoesNotContain("Servicepunkt", Screen);
        }

        [Fact]
        public void TheParkingFilterIsAppliedWhenTheSheetCloses()
        {
            StartMap("Parken", Hagen);
            Device.Tap(OnTheRoadResources.Search);

            Device.Tap(OnTheRoadResources.ParkingGarage);
            Device.Type("Hag");
            // The same for parking: after the garage filter tap, Hagen shows parking spaces and no
            // garage pin.
            Device.Tap("Hagen");

            Assert.Contains("pin Parkplatz Hauptbahnhof (pin_parkspace)", Screen);
            Assert.DoesNotContain("pin_parkgarage", Screen);
        }
    }
}
