/*
 * Defines the app's shared text and button styles as static readonly fields. The outer class holds
 * four font-name strings. Each nested static class groups Style or ButtonStyle instances built
 * from a Colors member, one of those font names and numeric arguments, sometimes with a
 * TextAlignment. Callers only read the fields. Because nested initialisers read the outer strings,
 * Theme's own fields are set before any style is built.
 */
using Xamarin.Forms;
using SyriLio.Theme;

namespace SyriLio.Core {
    /// <summary>
    /// Holds only static members; the font names sit on this outer class, and every nested class
    /// reads them while building its styles.
    /// </summary>
    public class Theme {

        /// <summary>
        /// Each Style and ButtonStyle below takes one of these four strings as its font argument.
        /// They are static readonly rather than const, so they are read at run time, and reading
        /// one from a nested class runs Theme's own type initialisation first.
        /// </summary>
        public static readonly string OPENSANS = "OpenSans";
        public static readonly string OPENSANS_BOLD = "OpenSans-Bold";
        public static readonly string OPENSANS_SEMIBOLD = "OpenSans-Semibold";
        public static readonly string OPENSANS_LIGHT = "OpenSans-Light";

        /// <summary>
        /// Fields in each nested class are initialised in textual order, each by a single
        /// constructor call, no later than the first read of any of them.
        /// </summary>
        public static class Common {

                /// <summary>
                /// Shares colour and size 22 with HeadlineText just below; the two differ only in
                /// font, regular against light.
                /// </summary>
                public static readonly Style AppTitle = new Style(
                    Colors.HeadlineText,
                    OPENSANS,
                    22
                );
              public static readonly Style HeadlineText = new Style(
                    Colors.HeadlineText,
                    OPENSANS_LIGHT,
                    22
                );
            /// <summary>
            /// Same font and size as HeadlineText but coloured with Colors.SellalixGrey.
            /// </summary>
            public static readonly Style CardHeadlineText = new Style(
                Colors.SellalixGrey,
                OPENSANS_LIGHT,
                22
            );
            /// <summary>
            /// Uses the six-argument form, adding a negative float, a second number and centred
            /// alignment. Counter.SubHeader passes the same arguments except the colour,
            /// PrimaryText instead of InputText.
            /// </summary>
            public static readonly Style SubHeadlineText = new Style(
                Colors.InputText,
                OPENSANS_LIGHT,
                22,
                -0.5f,
                24,
                TextAlignment.Center
          );
            /// <summary>
            /// The set Colors.PrimaryText, regular font, 16 recurs in Radiobox, Move.ContractText,
            /// iOS.FloatingLabel, Settings.DescriptionText, Profile.Text and others. Each is a
            /// separate field, so editing one leaves the rest unchanged.
            /// </summary>
            public static readonly Style PrimaryText = new Style(
               Colors.PrimaryText,
               OPENSANS,
               16
           );
            /// <summary>
            /// Settings.LocationTextField, Profile.InputText and Disagio.TextInputBlack pass these
            /// same three arguments.
            /// </summary>
            public static readonly Style InputText = new Style(
                Colors.InputText,
                OPENSANS,
                16
            );
            public static readonly Style Radiobox = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16
            );
            /// <summary>
            /// The only style in this file built with the bold font; all others use the regular,
            /// light or semibold font.
            /// </summary>
            public static readonly Style BoldText = new Style(
                Colors.PrimaryText,
                OPENSANS_BOLD,
                16
            );
            public static readonly Style ErrorMessage = new Style(
                Colors.Error,
                OPENSANS,
                16
            );
            /// <summary>
            /// Adds two numbers and centred alignment to the ErrorMessage arguments, which shows
            /// that the constructor accepts these trailing arguments or none.
            /// </summary>
            public static readonly Style ErrorMessageCentered = new Style(
                Colors.Error,
                OPENSANS,
                16,
                1,
                20,
                TextAlignment.Center
            );
           /// <summary>
           /// Five arguments without an alignment; Profile.FloatingLabel repeats exactly this set.
           /// </summary>
           public static readonly Style HintText = new Style(
                Colors.LightInputText,
                OPENSANS,
                12,
                1,
                16
           );
           /// <summary>
           /// HintText without its two trailing numbers; iOS.FloatingLabelHeader and
           /// Contact.SmallLabel pass the same three arguments.
           /// </summary>
           public static readonly Style DropdownHeader = new Style(
                Colors.LightInputText,
                OPENSANS,
                12
           );
        }

        /// <summary>
        /// Paired Active and non-active entries here differ only in colour, Colors.Yellow against
        /// Colors.White. The username pair is the exception and shares one argument set.
        /// </summary>
        public static class Burgermenu {
            public static readonly Style UsernameActive = new Style(
                Colors.Yellow,
                OPENSANS_LIGHT,
                26
            );

            /// <summary>
            /// Built from the same arguments as UsernameActive, so the two currently differ only by
            /// field name.
            /// </summary>
            public static readonly Style UsernameInactive = new Style(
                Colors.Yellow,
                OPENSANS_LIGHT,
                26
            );

            /// <summary>
            /// Region, Welcome and RegionLink all pass Colors.White, the regular font and 16.
            /// </summary>
            public static readonly Style Region = new Style(
                Colors.White,
                OPENSANS,
                16
            );

            public static readonly Style Welcome = new Style(
                Colors.White,
                OPENSANS,
                16
            );

            public static readonly Style RegionLink = new Style(
                Colors.White,
                OPENSANS,
                16
            );

            /// <summary>
            /// Five-argument form with a negative float; NavEntry repeats it in white.
            /// </summary>
            public static readonly Style NavEntryActive = new Style(
                Colors.Yellow,
                OPENSANS_LIGHT,
                22,
                -0.3f,
                22
            );

            public static readonly Style NavEntry = new Style(
                Colors.White,
                OPENSANS_LIGHT,
                22,
                -0.3f,
                22
            );

            public static readonly Style NavEntrySubmenuActive = new Style(
                Colors.Yellow,
                OPENSANS_LIGHT,
                20
            );

            public static readonly Style NavEntrySubmenu = new Style(
                Colors.White,
                OPENSANS_LIGHT,
                20
            );

            /// <summary>
            /// The smallest size in this group, 14, with the regular font.
            /// </summary>
            public static readonly Style Logout = new Style(
                Colors.White,
                OPENSANS,
                14
            );
        }

        /// <summary>
        /// Holds two pairs of identical argument sets: ContractText with ContractTextUnderlined,
        /// and Headline with SuccessHeadline.
        /// </summary>
        public static class Move {
            public static readonly Style SectionHeader = new Style(
                Colors.PrimaryText,
                OPENSANS_LIGHT,
                24
            );

            public static readonly Style ContractText = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16
            );

            /// <summary>
            /// Same arguments as ContractText; nothing passed here differs from it.
            /// </summary>
            public static readonly Style ContractTextUnderlined = new Style(
               Colors.PrimaryText,
                OPENSANS,
                16
            );

            public static readonly Style Headline = new Style(
                Colors.InputText,
                OPENSANS_SEMIBOLD,
                20
            );

            public static readonly Style MultilineText = new Style(
                Colors.MultilineText,
                OPENSANS,
                16,
                1,
                20
            );

            /// <summary>
            /// Centred six-argument form whose fifth argument, 22, equals its size.
            /// </summary>
            public static readonly Style SubHeader = new Style(
                Colors.PrimaryText,
                OPENSANS_LIGHT,
                22,
                1,
                22,
                TextAlignment.Center
            );

            public static readonly Style SuccessHeadline = new Style(
                Colors.InputText,
                OPENSANS_SEMIBOLD,
                20
            );
        }

        public static class Metanavigation {
            /// <summary>
            /// Passes 0 as the fourth argument, as the Garbage notification styles do, where most
            /// other styles with that argument pass 1 or a negative float.
            /// </summary>
            public static readonly Style ButtonLabel = new Style(
                Colors.SellalixGrey,
                OPENSANS_LIGHT,
                20,
                0,
                24,
                TextAlignment.Center
            );
            
        }

        /// <summary>
        /// Each style here matches or nearly matches one elsewhere: FloatingLabelHeader matches
        /// Common.DropdownHeader, FloatingLabel matches Common.PrimaryText, and FloatingLabelError
        /// is ErrorMessage at size 12.
        /// </summary>
        public static class iOS {

            public static readonly Style FloatingLabelError = new Style(
                Colors.Error,
                OPENSANS,
                12
            );

            public static readonly Style FloatingLabelHeader = new Style(
                Colors.LightInputText,
                OPENSANS,
                12
            );

            public static readonly Style FloatingLabel = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16
            );
        }

        /// <summary>
        /// TextAreaCustomerText repeats the arguments of Move.Headline, and
        /// TextAreaCustomerInfoText repeats those of Common.PrimaryText.
        /// </summary>
        public static class NotLoggedInPage {
            public static readonly Style TextAreaCustomerText = new Style(
                Colors.InputText,
                OPENSANS_SEMIBOLD,
                20
            );

            public static readonly Style TextAreaCustomerInfoText = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16
            );
        }

        public static class Settings {

            /// <summary>
            /// Semibold at 20, whereas the Common and Imprint styles of the same name use the light
            /// font.
            /// </summary>
            public static readonly Style HeadlineText = new Style(
                Colors.HeadlineText,
                OPENSANS_SEMIBOLD,
                20
            );

            public static readonly Style DescriptionText = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16
            );

            /// <summary>
            /// The only five-argument style in this group, and the only one coloured with
            /// Colors.Blue.
            /// </summary>
            public static readonly Style LinkText = new Style(
                Colors.Blue,
                OPENSANS,
                16,
                1,
                20
            );

            public static readonly Style LocationTextField = new Style(
                Colors.InputText,
                OPENSANS,
                16
            );
        }

        /// <summary>
        /// Several styles here come in plain and Centered pairs. Each Centered one appends 1, 20
        /// and TextAlignment.Center to its partner, and HeadlineTextCentered also switches to the
        /// light font.
        /// </summary>
        public static class Counter {
            public static readonly Style SubHeader = new Style(
                Colors.PrimaryText,
                OPENSANS_LIGHT,
                22,
                -0.5f,
                24,
                TextAlignment.Center
            );

            /// <summary>
            /// Despite the name, the arguments equal those of Common.PrimaryText: primary colour,
            /// regular font, 16.
            /// </summary>
            public static readonly Style HeadlineText = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16
          );

            public static readonly Style HeadlineTextCentered = new Style(
                Colors.PrimaryText,
                OPENSANS_LIGHT,
                16,
                1,
                20,
                TextAlignment.Center
          );

            public static readonly Style MeterNumber = new Style(
                Colors.LightGrey,
                OPENSANS,
                14
            );

            public static readonly Style MeterNumberCentered = new Style(
                Colors.LightGrey,
                OPENSANS,
                14,
                1,
                20,
                TextAlignment.Center
            );

            public static readonly Style Unit = new Style(
                Colors.PrimaryText,
                OPENSANS_SEMIBOLD,
                16
       );

            public static readonly Style UnitCentered = new Style(
                Colors.PrimaryText,
                OPENSANS_SEMIBOLD,
                16,
                1,
                20,
                TextAlignment.Center
            );

            public static readonly Style SectionText = new Style(
                Colors.DarkGrey,
                OPENSANS_LIGHT,
                24
            );

            public static readonly Style RadioButtonText = new Style(
                Colors.MultilineText,
                OPENSANS,
                16,
                1,
                20
            );

            /// <summary>
            /// The largest size in this group, 30, with a fifth argument of 1, where every other
            /// style passing that argument uses 12 or more.
            /// </summary>
            public static readonly Style MeterDigit = new Style(
                Colors.DarkGrey,
                OPENSANS,
                30,
                1,
                1,
                TextAlignment.Center
            );
        }

        /// <summary>
        /// Imprint text is a step smaller than the Common equivalents: 18 against 22 for the
        /// headline and 14 against 16 for body text.
        /// </summary>
        public static class Imprint {
            public static readonly Style HeadlineText = new Style(
                Colors.HeadlineText,
                OPENSANS_LIGHT,
                18
            );

            public static readonly Style PrimaryText = new Style(
               Colors.PrimaryText,
               OPENSANS,
               14
            );
        }

        /// <summary>
        /// Both styles use Colors.White and the semibold font, differing only in size.
        /// </summary>
        public static class AlertSheet {
            public static readonly Style HeadlineText = new Style(
                Colors.White,
                OPENSANS_SEMIBOLD,
                20
            );

            public static readonly Style MessageText = new Style(
                Colors.White,
                OPENSANS_SEMIBOLD,
                16
            );
        }

        public static class Profile {
            public static readonly Style Headline = new Style(
                Colors.InputText,
                OPENSANS_SEMIBOLD,
                20
            );

            public static readonly Style Text = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16
            );

            /// <summary>
            /// The only Style, as opposed to a ButtonStyle, that takes Colors.ButtonText;
            /// Button.ColoredGolden uses it as its fifth argument.
            /// </summary>
            public static readonly Style ButtonText = new Style(
                Colors.ButtonText,
                OPENSANS_SEMIBOLD,
                16
            );

            public static readonly Style FloatingLabel = new Style(
                Colors.LightInputText,
                OPENSANS,
                12,
                1,
                16
            );

            public static readonly Style InputText = new Style(
                Colors.InputText,
                OPENSANS,
                16
            );
        }

        /// <summary>
        /// The Black and Blue variants differ only in colour, Colors.InputText against
        /// Colors.SellalixGrey. ButtonLabel and InvertedButtonLabel likewise differ only in
        /// Colors.White against Colors.Blue.
        /// </summary>
        public static class Disagio {
            public static readonly Style SmallLabel = new Style(
                Colors.InputText,
                OPENSANS,
                12
            );

            public static readonly Style ButtonLabel = new Style(
                Colors.White,
                OPENSANS_SEMIBOLD,
                16,
                1,
                20,
                TextAlignment.Center
            );

            public static readonly Style TextInputBlack = new Style(
                Colors.InputText,
                OPENSANS,
                16
            );

            public static readonly Style TextInputBlue = new Style(
                Colors.SellalixGrey,
                OPENSANS,
                16
            );

            public static readonly Style InvertedButtonLabel = new Style(
                Colors.Blue,
                OPENSANS_SEMIBOLD,
                16,
                1,
                20,
                TextAlignment.Center
            );

            public static readonly Style SumTextBlack = new Style(
                Colors.InputText,
                OPENSANS_SEMIBOLD,
                24
            );

            public static readonly Style SumTextBlue = new Style(
                Colors.SellalixGrey,
                OPENSANS_SEMIBOLD,
                24
            );
        }

        /// <summary>
        /// Mostly size-14 styles in Colors.SellalixGrey or Colors.LightGrey. BottomSheetHeader and
        /// BottomSheetAddress repeat InfoTitleLabel and InfoAddressLabel argument for argument.
        /// </summary>
        public static class OnTheRoad {
            public static readonly Style InfoTitleLabel = new Style(
                Colors.SellalixGrey,
                OPENSANS_SEMIBOLD,
                14
            );

            public static readonly Style InfoAddressLabel = new Style(
                Colors.SellalixGrey,
                OPENSANS,
                14
            );

            /// <summary>
            /// White at 28, the second-largest size in the file after the 30 of Counter.MeterDigit.
            /// </summary>
            public static readonly Style ClusterLabel = new Style(
                Colors.White,
                OPENSANS_LIGHT,
                28,
                1,
                20,
                TextAlignment.Center
            );

            /// <summary>
            /// Uses the regular font with a fifth argument of 30, larger than its size of 22, where
            /// Common.SubHeadlineText passes 24 with the same size and float.
            /// </summary>
            public static readonly Style PageHeader = new Style(
                Colors.HeadlineText,
                OPENSANS,
                22,
                -0.5f,
                30,
                TextAlignment.Center
            );

            public static readonly Style TextFieldPlaceholder = new Style(
               Colors.AverageGrey,
               OPENSANS,
               16
            );

            public static readonly Style RadioItem = new Style(
               Colors.PrimaryText,
               OPENSANS,
               16,
               1,
               20
            );

            public static readonly Style BottomSheetHeader = new Style(
                Colors.SellalixGrey,
                OPENSANS_SEMIBOLD,
                14
            );

            public static readonly Style BottomSheetAddress = new Style(
                Colors.SellalixGrey,
                OPENSANS,
                14
            );

            public static readonly Style BottomSheetCellText = new Style(
               Colors.LightGrey,
               OPENSANS,
               14,
               1,
               17
            );

            /// <summary>
            /// Size 8, the smallest passed to any style in this file.
            /// </summary>
            public static readonly Style SmallBody = new Style(
                Colors.LightGrey,
                OPENSANS,
                8
            );

            /// <summary>
            /// The only use of Colors.SlimeGreen in this file.
            /// </summary>
            public static readonly Style SlimeGreenText = new Style(
                Colors.SlimeGreen,
                OPENSANS_SEMIBOLD,
                14
            );

            /// <summary>
            /// Size 24 in the light font, the same size as Move.SectionHeader and Contact.Section.
            /// </summary>
            public static readonly Style CrazyLargeText = new Style(
                Colors.SellalixGrey,
                OPENSANS_LIGHT,
                24
            );

            public static readonly Style ParagraphText = new Style(
                Colors.LightGrey,
                OPENSANS,
                14
            );

            public static readonly Style ParagraphHeader = new Style(
                Colors.LightGrey,
                OPENSANS_SEMIBOLD,
                14,
                1,
                17
            );
        }

        /// <summary>
        /// Section matches Counter.SectionText except in colour, Colors.LightGrey against
        /// Colors.DarkGrey.
        /// </summary>
        public static class Contact {
            public static readonly Style Section = new Style(
                Colors.LightGrey,
                OPENSANS_LIGHT,
                24
            );

            public static readonly Style Subheadline = new Style(
                Colors.PrimaryText,
                OPENSANS_SEMIBOLD,
                16
            );

            public static readonly Style SmallLabel = new Style(
                Colors.LightInputText,
                OPENSANS,
                12
            );
        }

        public static class Regio {
            public static readonly Style Category = new Style(
                Colors.WarmGrey,
                OPENSANS,
                12
            );

            /// <summary>
            /// The only style aligned with TextAlignment.End, which is passed as the fourth
            /// argument without the numeric extras.
            /// </summary>
            public static readonly Style Date = new Style(
                Colors.SellalixGrey,
                OPENSANS,
                12,
                TextAlignment.End
            );
            /// <summary>
            /// Four arguments ending in a float, so the constructor also accepts that number
            /// without a fifth one or an alignment.
            /// </summary>
            public static readonly Style Title = new Style(
                Colors.SellalixGrey,
                OPENSANS,
                18,
                -0.3f
            );
            public static readonly Style Subtitle = new Style(
                Colors.LightGrey,
                OPENSANS_LIGHT,
                14
            );
        }

        /// <summary>
        /// Title and Description share colour and the light font, stepping down from 18 to 14.
        /// </summary>
        public static class Apps {
            public static readonly Style Title = new Style(
                Colors.LightGrey,
                OPENSANS_LIGHT,
                18
            );
            public static readonly Style Description = new Style(
                Colors.LightGrey,
                OPENSANS_LIGHT,
                14
            );
        }

        /// <summary>
        /// Title is White at 24, while Description switches to Colors.LightGrey and the regular
        /// font.
        /// </summary>
        public static class Offers {
            public static readonly Style Title = new Style(
                Colors.White,
                OPENSANS_LIGHT,
                24
            );
            public static readonly Style Description = new Style(
                Colors.LightGrey,
                OPENSANS,
                14
            );
        }

        public static class EnergyTricks {
            /// <summary>
            /// Alignment follows the size directly, the four-argument form that the Start button
            /// labels also use.
            /// </summary>
            public static readonly Style SubscribeHint = new Style(
                Colors.SellalixGrey,
                OPENSANS,
                12,
                TextAlignment.Center
            );
        }

        /// <summary>
        /// Headline and HeadlineBig share colour and size 20 and differ only in font, light against
        /// semibold. The two button labels differ only in size, 16 against 12.
        /// </summary>
        public static class Start {
            public static readonly Style Headline = new Style(
                Colors.SellalixGrey,
                OPENSANS_LIGHT,
                20
            );
            public static readonly Style HeadlineBig = new Style(
                Colors.SellalixGrey,
                OPENSANS_SEMIBOLD,
                20
            );
            public static readonly Style ButtonLabel = new Style(
                Colors.White,
                OPENSANS_LIGHT,
                16,
                TextAlignment.Center
            );
            public static readonly Style ButtonLabelSmall = new Style(
                Colors.White,
                OPENSANS_LIGHT,
                12,
                TextAlignment.Center
            );
        }

        public static class Garbage {
            /// <summary>
            /// The smallest size in this group, 10, with a negative float of -0.2 and a fifth
            /// argument of 12.
            /// </summary>
            public static readonly Style GarbageType = new Style(
                Colors.LightGrey,
                OPENSANS,
                10,
                -0.2f,
                12,
                TextAlignment.Center
            );

            public static readonly Style NotificationHeader = new Style(
                Colors.InputText,
                OPENSANS_SEMIBOLD,
                18
            );

            /// <summary>
            /// NextCollection differs from Notifications only by adding centred alignment, and from
            /// ShowCalendarText only in its fifth argument, 21 against 20.
            /// </summary>
            public static readonly Style Notifications = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16,
                0,
                21
            );

            public static readonly Style ShowCalendarText = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16,
                0,
                20,
                TextAlignment.Center
            );

            public static readonly Style NextCollection = new Style(
                Colors.PrimaryText,
                OPENSANS,
                16,
                0,
                21,
                TextAlignment.Center
            );

            public static readonly Style Date = new Style(
                Colors.PrimaryText,
                OPENSANS,
                15
            );
            /// <summary>
            /// Semibold at 23, centred through the four-argument form with no numeric extras.
            /// </summary>
            public static readonly Style DateHeader = new Style(
                Colors.PrimaryText,
                OPENSANS_SEMIBOLD,
                23,
                TextAlignment.Center
            );
        }

        /// <summary>
        /// Every ButtonStyle takes three colours, a bool, a fourth colour, a font name and a final
        /// number, which is 16 in all entries here. The bool is true for Border, BorderTransparent,
        /// BorderGrey, White, both SegmentControl entries and ErrorText, and false for the rest.
        /// </summary>
        public static class Button {
            /// <summary>
            /// Xamarin.Forms.Color is written out in full wherever the framework colour is meant,
            /// which keeps it apart from Colors members such as Colors.White.
            /// </summary>
            public static readonly ButtonStyle Colored = new ButtonStyle(
                Colors.Yellow,
                Colors.Yellow,
                Colors.DarkGrey,
                false,
                Xamarin.Forms.Color.White,
                OPENSANS_SEMIBOLD,
                16
            );

            public static readonly ButtonStyle ColoredMint = new ButtonStyle(
                Colors.Mint,
                Colors.White,
                Colors.Mint,
                false,
                Xamarin.Forms.Color.White,
                OPENSANS_SEMIBOLD,
                16
            );

            public static readonly ButtonStyle ColoredBlueish = new ButtonStyle(
                Colors.SellalixGrey,
                Colors.SellalixGrey,
                Colors.DarkGrey,
                false,
                Xamarin.Forms.Color.White,
                OPENSANS_SEMIBOLD,
                16
            );

            public static readonly ButtonStyle Border = new ButtonStyle(
                Xamarin.Forms.Color.White,
                Colors.Yellow,
                Colors.Yellow,
                true,
                Colors.Yellow,
                OPENSANS_SEMIBOLD,
                16
            );

            public static readonly ButtonStyle BorderTransparent = new ButtonStyle(
               Xamarin.Forms.Color.Transparent,
               Colors.Yellow,
               Colors.Yellow,
               true,
               Colors.Blue,
               OPENSANS_SEMIBOLD,
               16
           );
            
            /// <summary>
            /// All three leading colours are Color.Transparent, and the font is regular, unlike the
            /// semibold Colored entries.
            /// </summary>
            public static readonly ButtonStyle Plain = new ButtonStyle(
                Xamarin.Forms.Color.Transparent,
                Xamarin.Forms.Color.Transparent,
               Xamarin.Forms.Color.Transparent,
                false,
                Colors.Blue,
                OPENSANS,
                16
           );

            /// <summary>
            /// The only use of Colors.Golden; the third colour is the framework's Color.Silver, not
            /// a Colors member.
            /// </summary>
            public static readonly ButtonStyle ColoredGolden = new ButtonStyle(
                Colors.Golden,
                Colors.Golden,
                Xamarin.Forms.Color.Silver,
                false,
                Colors.ButtonText,
                OPENSANS_SEMIBOLD,
                16
            );

            public static readonly ButtonStyle BorderGrey = new ButtonStyle(
                Xamarin.Forms.Color.Transparent,
                Colors.PrimaryText,
                Xamarin.Forms.Color.Silver,
                true,
                Colors.PrimaryText,
                OPENSANS_SEMIBOLD,
                16
            );

            /// <summary>
            /// White and ErrorText differ only in their fifth argument, Colors.PrimaryText against
            /// Colors.Error.
            /// </summary>
            public static readonly ButtonStyle White = new ButtonStyle(
                Xamarin.Forms.Color.White,
                Xamarin.Forms.Color.White,
                Xamarin.Forms.Color.Silver,
                true,
                Colors.PrimaryText,
                OPENSANS,
                16
            );

            /// <summary>
            /// NotSelected and Selected differ in the first, second and fifth colours. Selected
            /// mixes Colors.Blue with the framework's Color.Blue, two separate members that need
            /// not match.
            /// </summary>
            public static readonly ButtonStyle SegmentControlBorderTransparentNotSelected = new ButtonStyle(
               Xamarin.Forms.Color.Transparent,
               Colors.White,
               Colors.White,
               true,
               Colors.White,
               OPENSANS,
               16
           );

            public static readonly ButtonStyle SegmentControlBorderTransparentSelected = new ButtonStyle(
               Colors.Blue,
               Xamarin.Forms.Color.Blue,
               Colors.White,
               true,
               Xamarin.Forms.Color.White,
               OPENSANS,
               16
           );

            public static readonly ButtonStyle ErrorText = new ButtonStyle(
               Xamarin.Forms.Color.White,
               Xamarin.Forms.Color.White,
               Xamarin.Forms.Color.Silver,
               true,
               Colors.Error,
               OPENSANS,
               16
           );
        }
    }
}
