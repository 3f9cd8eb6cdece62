/*
 * Provides a single, lazily built catalog of monospace fonts and their preset sizes. On first
 * access to Instance it scans the installed families for the first one whose upper-cased name
 * contains "LUCIDA CONSOLE" and registers ten regular sizes for it. GenericMonospace is always
 * added with six sizes of its own. Callers take a family from FontFamilies, read its presets with
 * GetDescriptions, and turn one into a pixel-sized Font with GetFont.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;


namespace RALSATOR.UI
{
    /// <summary>
    /// Instance of FontFactory containing a collection of font descriptions.
    /// Lucida Console if found, generic Monospace doesn't need to be installed.
    /// </summary>
    public class FontFactory
    {
        /// <summary>
        /// Created on the first read of Instance and reused afterwards.
        /// </summary>
        private static FontFactory _instance;
        /// <summary>
        /// Holds Lucida Console first when found, then GenericMonospace; each list stores its
        /// presets in ascending size order.
        /// </summary>
        private Dictionary<FontFamily/*family*/, List<FontDescription>/*font sizes*/> _fontFamilies =
            new Dictionary<FontFamily, List<FontDescription>>();
        private FontDescription _defaultFontDescription;

        /// <summary>
        /// Initialize all font sizes for the Lucida Console font and generic Monospace
        /// if they are installed.
        /// </summary>
        private FontFactory()
        {
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily family in fonts.Families)
                {
                    // The upper-cased name is tested with Contains, so any family name containing
                    // the phrase matches, and break keeps at most one such family.
                    if (family.Name.ToUpper().Contains("LUCIDA CONSOLE"))
                    {
                        FontFamily lucidaConsole = family;
                        List<FontDescription> sizes = new List<FontDescription>();
                        sizes.Add(new FontDescription(family, 10, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 12, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 14, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 16, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 18, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 20, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 24, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 28, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 36, FontStyle.Regular));
                        sizes.Add(new FontDescription(family, 72, FontStyle.Regular));
                        _fontFamilies.Add(lucidaConsole, sizes);
                        break;
                    }
                }
            }
            // Added whether or not Lucida Console was found: 13 and 16 are regular, while 22 to 40
            // are bold.
            List<FontDescription> gmSizes = new List<FontDescription>();
            gmSizes.Add(new FontDescription(FontFamily.GenericMonospace, 13, FontStyle.Regular));
            gmSizes.Add(new FontDescription(FontFamily.GenericMonospace, 16, FontStyle.Regular));
            gmSizes.Add(new FontDescription(FontFamily.GenericMonospace, 22, FontStyle.Bold));
            gmSizes.Add(new FontDescription(FontFamily.GenericMonospace, 28, FontStyle.Bold));
            gmSizes.Add(new FontDescription(FontFamily.GenericMonospace, 34, FontStyle.Bold));
            gmSizes.Add(new FontDescription(FontFamily.GenericMonospace, 40, FontStyle.Bold));
            _fontFamilies.Add(FontFamily.GenericMonospace, gmSizes); 

            //set the default font family/size
            _defaultFontDescription = new FontDescription(FontFamily.GenericMonospace, 16, FontStyle.Regular);
        }
        public static FontFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FontFactory();
                }
                return _instance;
            }
        }
        public FontDescription DefaultFont
        {
            get { return _defaultFontDescription; }
        }
        public ICollection<FontFamily> FontFamilies
        {
            get
            {
                // Returns the dictionary's own key collection rather than a copy.
                return _fontFamilies.Keys;
            }
        }
        public Font GetFont(FontDescription description)
        {
            // Each call builds a new Font, measured in pixels, so a size of 16 means 16 pixels
            // whatever the screen DPI.
            return new Font(description.FontFamily, description.FontSize, description.FontStyle, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Returns null for a family that is not registered. Otherwise it returns the stored list
        /// itself, so changes made by the caller change the presets for everyone.
        /// </summary>
        public List<FontDescription> GetDescriptions(FontFamily fontFamily)
        {
            if (_fontFamilies.ContainsKey(fontFamily))
            {
                return _fontFamilies[fontFamily];
            }
            return null;
        }

        /// <summary>
        /// Names are compared with an exact, case-sensitive Equals, so "lucida console" does not
        /// match "Lucida Console"; null is returned when no family matches.
        /// </summary>
        public FontFamily GetFontFamily(string name)
        {            
            foreach (var family in _fontFamilies.Keys)
            {
                if (family.Name.Equals(name))
                    return family;
            }

            return null;
        }

        /// <summary>
        /// Holds an immutable family, integer size and style triple, which GetFont turns into a
        /// Font.
        /// </summary>
        public class FontDescription
        {
            private FontFamily _family;
            private int _size;
            private FontStyle _fontStyle;
            public FontDescription(FontFamily family, int size, FontStyle style)
            {
                _family = family;
                _size = size;
                _fontStyle = style;
            }
            public FontFamily FontFamily
            {
                get { return _family; }
            }
            public int FontSize
            {
                get { return _size; }
            }
            public FontStyle FontStyle
            {
                get { return _fontStyle; }
            }
        }
    }
}
