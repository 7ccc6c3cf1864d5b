// Stand-in for Mono.Android's Android.Graphics (Color, Typeface, Paint), .Graphics.Drawables and .Shapes
// (kept, not drawn), Android.Util (IAttributeSet, DisplayMetrics, TypedValue) and Android.Text
// (Html.FromHtml turns HTML into its text and line breaks, handing unknown tags to the ITagHandler; TextUtils).
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Java.Lang;

namespace Android.Graphics
{
    /// <summary>
    /// Color packs its components into one ARGB int, and Parse makes a six-digit form opaque, so
    /// "#336699" gives 0xFF336699.
    /// </summary>
    public struct Color
    {
        private readonly int argb;

        public Color(int r, int g, int b, int a)
        {
            argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff);
        }

        private Color(int argb)
        {
            this.argb = argb;
        }

        public static implicit operator int(Color color) => color.argb;

        /// <summary>"#RRGGBB" or "#AARRGGBB", as in the values XML.</summary>
        internal static Color Parse(string text)
        {
            var value = uint.Parse(text.Trim().TrimStart('#'), NumberStyles.HexNumber);
            return new Color((int)(text.Trim().Length <= 7 ? value | 0xff000000 : value));
        }
    }

    public class Typeface : Java.Lang.Object
    {
        internal Typeface()
        {
        }
    }

    public class Paint : Java.Lang.Object
    {
        internal Paint()
        {
        }

        public float StrokeWidth
        {
            set { }
        }

        public Color Color
        {
            set { }
        }

        public void SetStyle(Style style)
        {
        }

        public sealed class Style : Java.Lang.Object
        {
            public static readonly Style Stroke = new Style();

            private Style()
            {
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
        }
    }

    public class LayerDrawable : Drawable
    {
        public LayerDrawable(Drawable[] layers)
        {
        }
    }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shapes.Shape s)
        {
        }

        public Paint Paint { get; } = new Paint();
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
    }

    public class RectShape : Shape
    {
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Both densities are fixed at 2, so one dip or sp is always two pixels here, while on
        /// Android they come from the device's screen and font scale.
        /// </summary>
        internal float Density = 2f;
        internal float ScaledDensity = 2f;
    }

    public enum ComplexUnitType
    {
        Dip = 1,
        Sp = 2
    }

    public class TypedValue : Java.Lang.Object
    {
        public int ResourceId { get; internal set; }

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit == ComplexUnitType.Dip ? value * metrics.Density
                : unit == ComplexUnitType.Sp ? value * metrics.ScaledDensity : value;
        }
    }
}

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
    }

    public interface IEditable : ICharSequence
    {
        IEditable Append(string text);
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }
    }

    public static class Html
    {
        private static readonly Regex Token = new Regex(@"<!--.*?-->|<(/?)([a-zA-Z][a-zA-Z0-9]*)[^>]*>|[^<]+|<", RegexOptions.Singleline);
        private static readonly Regex Blocks = new Regex("^(p|div|ul|ol|li|h[1-6]|blockquote)$");
        private static readonly Regex Known = new Regex("^(br|b|strong|i|em|cite|dfn|u|a|span|font|big|small|sub|sup|tt|s|strike|del|img|html|body)$");

        public static ISpanned FromHtml(string source)
        {
            return FromHtml(source, null, null);
        }

        /// <summary>The text of the HTML: whitespace collapsed, entities decoded, br a line break, blocks on their
        /// own lines (as Android 9 does); tags Html does not know go to the tag handler.</summary>
        public static ISpanned FromHtml(string source, IImageGetter imageGetter, ITagHandler tagHandler)
        {
            var output = new CharSequence("");
            foreach (Match m in Token.Matches(source ?? ""))
            {
                var tag = m.Groups[2].Value.ToLowerInvariant();
                if (!m.Groups[2].Success)
                {
                    if (!m.Value.StartsWith("<!--"))
                    {
                        output.Append(WebUtility.HtmlDecode(Regex.Replace(m.Value, @"\s+", " ")));
                    }
                }
                else if (tag == "br")
                {
                    output.Append("\n");
                }
                else if (Blocks.IsMatch(tag))
                {
                    if (output.Length() > 0 && !output.ToString().EndsWith("\n"))
                    {
                        output.Append("\n");
                    }
                }
                else if (!Known.IsMatch(tag))
                {
                    // The tag handler always gets a null XML reader here, while Android passes the
                    // reader it parses with.
                    tagHandler?.HandleTag(m.Groups[1].Length == 0, tag, output, null);
                }
            }

            return output;
        }

        public interface IImageGetter
        {
        }

        public interface ITagHandler
        {
            void HandleTag(bool opening, string tag, IEditable output, Org.Xml.Sax.IXMLReader xmlReader);
        }
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
    }
}
