/*
 * Holds the app's fixed colour palette as shared Xamarin.Forms Color values. Each value is built
 * from red, green and blue components between 0 and 1, plus an optional fourth alpha component.
 * With only three arguments, alpha stays at 1, so the colour is fully opaque.
 */
using Xamarin.Forms;

namespace SyriLio.Core
{
    /// <summary>
    /// Each field is set once, when the class is first used, and can't be reassigned. Color is a
    /// struct, so every reader gets its own copy.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// TintColor and PrimaryText use identical components. So do White, HeadlineText and
        /// HeaderBarTint. They are separate fields, so changing one leaves the others as they are.
        /// </summary>
        public static readonly Color TintColor = new Color(0.3607843137254902, 0.3607843137254902, 0.3607843137254902);
        public static readonly Color HeadlineText = new Color(1, 1, 1);
        public static readonly Color PrimaryText = new Color(0.3607843137254902, 0.3607843137254902, 0.3607843137254902);
        /// <summary>
        /// The four-argument form sets alpha. InputText is black at 0.87 opacity, LightInputText at
        /// 0.38 and MultilineText at 0.54, so the shade actually seen depends on what lies behind
        /// the text.
        /// </summary>
        public static readonly Color InputText = new Color(0, 0, 0, 0.87);
        public static readonly Color LightInputText = new Color(0, 0, 0, 0.38);
        public static readonly Color Error = new Color(0.8156862745098039, 0.00392156862745098, 0.10588235294117647);
        public static readonly Color Success = new Color(0, 0.5882352941176471, 0.5333333333333333);
        public static readonly Color MultilineText = new Color(0, 0, 0, 0.54);
        public static readonly Color ButtonText = new Color(0.2901960784313726, 0.2901960784313726, 0.2901960784313726);
        public static readonly Color White = new Color(1.0, 1.0, 1.0);
        public static readonly Color DarkWhite = new Color(0.9215686274509803, 0.9215686274509803, 0.9215686274509803);
        public static readonly Color SellalixGrey = new Color(0.3058823529411765, 0.3333333333333333, 0.3843137254901961);
        public static readonly Color Blue = new Color(0.10196078431372549, 0.17647058823529413, 0.4470588235294118);
        public static readonly Color Mint = new Color(0.37254901960784315, 0.7803921568627451, 0.7490196078431373);
        public static readonly Color LightBlue = new Color(0.20784313725490197, 0.27450980392156865, 0.5176470588235295);
        public static readonly Color LighterBlue = new Color(0.7372549019607844, 0.8941176470588236, 0.9921568627450981);
        public static readonly Color DateBlue = new Color(0.3058823529411765, 0.44313725490196076, 0.5450980392156862);
        public static readonly Color DarkGrey = new Color(0.3254901960784314, 0.3254901960784314, 0.3254901960784314);
        /// <summary>
        /// Components of 0.933 make this a near-white grey, lighter than DarkGrey at 0.325 and
        /// LightGrey at 0.4.
        /// </summary>
        public static readonly Color DarkerGrey = new Color(0.9333333333333333, 0.9333333333333333, 0.9333333333333333);
        public static readonly Color AverageGrey = new Color(0.4627450980392157, 0.4627450980392157, 0.4627450980392157);
        public static readonly Color LightGrey = new Color(0.4, 0.4, 0.4);
        public static readonly Color LighterGrey = new Color(0.9803921568627451, 0.9803921568627451, 0.9803921568627451);
        public static readonly Color WarmGrey = new Color(0.6078431372549019, 0.6078431372549019, 0.6078431372549019);
        public static readonly Color Golden = new Color(0.9803921568627451, 0.792156862745098, 0);
        public static readonly Color SlimeGreen = new Color(0.6627450980392157, 0.807843137254902, 0.00784313725490196);
        public static readonly Color Yellow = new Color(0.9686274509803922, 0.803921568627451, 0);
        public static readonly Color SELLALIXYellow = new Color(1, 0.9450980392156862, 0.00392156862745098);
        /// <summary>
        /// An alpha just under 0.7 lets whatever lies behind the card title show through this
        /// background.
        /// </summary>
        public static readonly Color CardTitleBackground = new Color(0.9647058844566345, 0.9647058844566345, 0.9647058844566345, 0.699999988079071);
        public static readonly Color BottomBarBackground = new Color(0.9764705882352941, 0.9764705882352941, 0.9764705882352941);
        public static readonly Color HeaderBarBackground = new Color(0.33725490196078434, 0.3215686274509804, 0.29411764705882354);
        public static readonly Color HeaderBarTint = new Color(1.0, 1.0, 1.0);
    }
}
