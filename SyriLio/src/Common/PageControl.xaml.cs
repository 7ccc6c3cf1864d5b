/*
 * Draws a row of small dot views, one per page, and colours the dot at the active index with one
 * colour and every other dot with another. Changing Pages rebuilds all dots and then recolours
 * them, while changing ActivePage or either colour only recolours the existing dots. The Circles
 * array caches the dots in layout order, so index i in UpdateState is the i-th dot on screen.
 * SetupSubviews and UpdateState run from the property-change callbacks as well as from the
 * constructor.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace SyriLio.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    public partial class PageControl : global::Xamarin.Forms.ContentView
    {
        /// <summary>
        /// When the value changes, the callback rebuilds the dots from scratch; the default of 0
        /// means no dots.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty PagesProperty = global::Xamarin.Forms.BindableProperty.Create("Pages", typeof(global::System.Int32), typeof(global::SyriLio.Common.PageControl), default(global::System.Int32), global::Xamarin.Forms.BindingMode.OneWay, propertyChanged: OnPagesPropertyChanged);
        private static void OnPagesPropertyChanged(global::Xamarin.Forms.BindableObject bindable, global::System.Object oldValue, global::System.Object newValue)
        {
            ((global::SyriLio.Common.PageControl)bindable).SetupSubviews();
        }

        
        public global::System.Int32 Pages
        {
            get
            {
                return (global::System.Int32)GetValue(PagesProperty);
            }
            // The clamp below lives in this CLR setter, so a value set directly through SetValue
            // or a binding does not pass through it.
            set
            {
                SetValue(PagesProperty, value);
                // SetValue has already rebuilt the dots, so the active index is pulled back into
                // range afterwards. Example: with Pages 5 and ActivePage 4, setting Pages to 3
                // gives three dots and ActivePage 2. Setting Pages to 0 tries -1, which the
                // ActivePage setter rejects, so the old index stays.
                if (ActivePage >= value)
                {
                    ActivePage = value - 1;
                }
            }
        }
        /// <summary>
        /// Defaults to 0, and a change only recolours the existing dots.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty ActivePageProperty = global::Xamarin.Forms.BindableProperty.Create("ActivePage", typeof(global::System.Int32), typeof(global::SyriLio.Common.PageControl), default(global::System.Int32), global::Xamarin.Forms.BindingMode.OneWay, propertyChanged: OnActivePagePropertyChanged);
        private static void OnActivePagePropertyChanged(global::Xamarin.Forms.BindableObject bindable, global::System.Object oldValue, global::System.Object newValue)
        {
            ((global::SyriLio.Common.PageControl)bindable).UpdateState();
        }

        
        public global::System.Int32 ActivePage
        {
            get
            {
                return (global::System.Int32)GetValue(ActivePageProperty);
            }
            set
            {
                // Out-of-range values are dropped without error. With Pages 4, only 0 to 3 are
                // accepted, and with Pages 0 nothing can be set. A binding that calls SetValue
                // directly skips this check.
                if (value < 0 || value >= Pages) return;
                SetValue(ActivePageProperty, value);
            }
        }
        /// <summary>
        /// Defaults to blue and is used only for the dot at ActivePage; a change recolours without
        /// a rebuild.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty ActiveColorProperty = global::Xamarin.Forms.BindableProperty.Create("ActiveColor", typeof(global::Xamarin.Forms.Color), typeof(global::SyriLio.Common.PageControl), global::Xamarin.Forms.Color.Blue, global::Xamarin.Forms.BindingMode.OneWay, propertyChanged: OnActiveColorPropertyChanged);
        private static void OnActiveColorPropertyChanged(global::Xamarin.Forms.BindableObject bindable, global::System.Object oldValue, global::System.Object newValue)
        {
            ((global::SyriLio.Common.PageControl)bindable).UpdateState();
        }

        
        public global::Xamarin.Forms.Color ActiveColor
        {
            get
            {
                return (global::Xamarin.Forms.Color)GetValue(ActiveColorProperty);
            }
            set
            {
                SetValue(ActiveColorProperty, value);
            }
        }
        /// <summary>
        /// Defaults to light gray and is applied to every dot except the active one.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty InactiveColorProperty = global::Xamarin.Forms.BindableProperty.Create("InactiveColor", typeof(global::Xamarin.Forms.Color), typeof(global::SyriLio.Common.PageControl), global::Xamarin.Forms.Color.LightGray, global::Xamarin.Forms.BindingMode.OneWay, propertyChanged: OnInactiveColorPropertyChanged);
        private static void OnInactiveColorPropertyChanged(global::Xamarin.Forms.BindableObject bindable, global::System.Object oldValue, global::System.Object newValue)
        {
            ((global::SyriLio.Common.PageControl)bindable).UpdateState();
        }

        
        public global::Xamarin.Forms.Color InactiveColor
        {
            get
            {
                return (global::Xamarin.Forms.Color)GetValue(InactiveColorProperty);
            }
            set
            {
                SetValue(InactiveColorProperty, value);
            }
        }
        /// <summary>
        /// Holds the dots in the same order as circlesLayout's children. SetupSubviews replaces it
        /// on each rebuild, and UpdateState reads it, so it must be non-null before any recolour.
        /// </summary>
        protected BoxView[] Circles { get; set; }
        public PageControl()
        {
            // SetupSubviews clears circlesLayout, so InitializeComponent has to run first to
            // create it.
            this.InitializeComponent();
            // Pages is still 0 here, so this leaves Circles as an empty array and a later colour
            // or index change has something non-null to loop over.
            this.SetupSubviews();
        }

        protected void SetupSubviews()
        {
            // Clearing first makes each rebuild start from zero dots instead of appending to the
            // previous set.
            this.circlesLayout.Children.Clear();

            for (int i = 0; i < Pages; i++)
            {
                // Each dot is 8 by 8. On iOS the corner radius is 4, half the side, which rounds
                // it into a circle; other platforms get 8.
                var box = new BoxView
                {
                    WidthRequest = 8,
                    HeightRequest = 8,
                    CornerRadius = (Device.RuntimePlatform == Device.iOS ? 4 : 8),
                };

                this.circlesLayout.Children.Add(box);
            }

            // The layout holds only the boxes just added, so every cast succeeds and
            // Circles.Length equals Pages.
            this.Circles = circlesLayout.Children.Select(child => child as BoxView).ToArray();
            // The new boxes have no colour yet, so they are coloured immediately.
            this.UpdateState();
        }

        protected void UpdateState()
        {
            // Example: with 4 dots and ActivePage 2, the third dot gets ActiveColor and the other
            // three get InactiveColor. If ActivePage lies outside 0 to Length-1, no dot is active.
            for (int i = 0; i < this.Circles.Length; i++)
            {
                this.Circles[i].Color = (i == ActivePage) ? ActiveColor : InactiveColor;
            }
        }
    }
}
