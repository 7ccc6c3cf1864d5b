/*
 * Bundles text styling into one object: colours, font name, size, letter and line spacing,
 * alignment and an underline range. ApplyStyle hands that object to any number of IStylable
 * targets, and each target reads the values itself. Every constructor sets the foreground colour,
 * font and size. Members a constructor doesn't set keep their defaults.
 */
using Xamarin.Forms;

namespace SyriLio.Core
{
    public class Style
    {
        /// <summary>
        /// Stays Fuchsia unless the caller sets it or uses the two-colour constructor, which is the
        /// only constructor that sets it.
        /// </summary>
        public Color BackgroundColor
        {
            get;
            set;
        } = Color.Fuchsia;

        public Color ForegroundColor {
            get;
            set;
        } = Color.Fuchsia;

        public string Font
        {
            get;
            set;
        }

        public float FontSize
        {
            get;
            set;
        } = 99;

        public float LetterSpacing
        {
            get;
            set;
        } = 1;

        public float LineHeight
        {
            get;
            set;
        } = 0;

        /// <summary>
        /// Line height as a multiple of font size, e.g. 24 / 16 = 1.5. With the default LineHeight
        /// of 0 the result is 0. A FontSize of 0 gives NaN or infinity through float division
        /// instead of throwing.
        /// </summary>
        public float LineSpacing
        {
            get
            {
                return LineHeight / FontSize;
            }
        }

        public TextAlignment Alignment;

        /// <summary>
        /// Only the underline constructor sets these two fields; otherwise both stay 0.
        /// </summary>
        public int UnderlineLocation;
        public int UnderlineLength;

        public Style(Color foregroundColor, string font, float fontSize)
        {
            ForegroundColor = foregroundColor;
            Font = font;
            FontSize = fontSize;
        }

        public Style(Color foregroundColor, string font, float fontSize, TextAlignment alignment) : this(foregroundColor, font, fontSize)
        {
            Alignment = alignment;
        }

        public Style(Color foregroundColor, string font, float fontSize, float letterSpacing) : this(foregroundColor, font, fontSize)
        {
            LetterSpacing = letterSpacing;
        }

        public Style(Color foregroundColor, string font, float fontSize, float letterSpacing, int underlineLocation, int underlineLength) : this(foregroundColor, font, fontSize)
        {
            LetterSpacing = letterSpacing;

            UnderlineLength = underlineLength;
            UnderlineLocation = underlineLocation;
        }

        /// <summary>
        /// Chains through the letter-spacing constructor, which in turn chains to the
        /// three-argument one.
        /// </summary>
        public Style(Color foregroundColor, string font, float fontSize, float letterSpacing, float lineHeight) : this(foregroundColor, font, fontSize, letterSpacing)
        {
            LineHeight = lineHeight;
        }

        public Style(Color foregroundColor, string font, float fontSize, float letterSpacing, float lineHeight, TextAlignment alignment) : this(foregroundColor, font, fontSize, letterSpacing, lineHeight)
        {
            Alignment = alignment;
        }

        public Style(Color backgroundColor, Color foregroundColor, string font, float fontSize)
        {
            BackgroundColor = backgroundColor;
            ForegroundColor = foregroundColor;
            Font = font;
            FontSize = fontSize;
        }

        /// <summary>
        /// Styles the targets in argument order. An empty call does nothing, and a null entry
        /// throws NullReferenceException.
        /// </summary>
        public void ApplyStyle(params IStylable[] stylables)
        {
            for (int i = 0; i < stylables.Length; i++)
            {
                stylables[i].ApplyStyle(this);
            }
        }
    }
}
