// Stand-in for the Android API (Mono.Android): Android.Graphics, Android.Graphics.Drawables and Android.Text (colours, drawables, text measuring).
using System;
using System.Text.RegularExpressions;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        readonly uint _argb;

        public Color(int argb) { _argb = unchecked((uint)argb); }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { _argb = ((uint)(a & 0xff) << 24) | ((uint)(r & 0xff) << 16) | ((uint)(g & 0xff) << 8) | (uint)(b & 0xff); }

        public byte A => (byte)(_argb >> 24);
        public byte R => (byte)(_argb >> 16);
        public byte G => (byte)(_argb >> 8);
        public byte B => (byte)_argb;

        public int ToArgb() => unchecked((int)_argb);

        public static implicit operator int(Color c) => c.ToArgb();

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Transparent => new Color(0);
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Gray => new Color(unchecked((int)0xFF888888));

        public bool Equals(Color other) => _argb == other._argb;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => (int)_argb;
        public static bool operator ==(Color a, Color b) => a._argb == b._argb;
        public static bool operator !=(Color a, Color b) => a._argb != b._argb;
        public override string ToString() => "#" + _argb.ToString("X8");
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface(TypefaceStyle style) { Style = style; }
        public TypefaceStyle Style { get; }
        public static readonly Typeface Default = new Typeface(TypefaceStyle.Normal);
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
        public void Set(int x, int y) { X = x; Y = y; }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    /// <summary>Draws nothing; drawing calls are accepted and dropped.</summary>
    public class Canvas : Java.Lang.Object
    {
        public Canvas() { }
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }

    public class Bitmap : Java.Lang.Object
    {
        public Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
        /// <summary>The drawable id it was decoded from, or the address it was loaded from.</summary>
        public int ResourceId { get; internal set; }
        public string Source { get; set; }
    }

    public static class BitmapFactory
    {
        /// <summary>A bitmap standing for the resource; null for id 0 (as decoding a missing resource gives null).</summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => id == 0 ? null : new Bitmap(96, 96) { ResourceId = id };
    }

    public class Paint : Java.Lang.Object
    {
        public float TextSize { get; set; } = 42f;
        public Typeface Typeface { get; set; }

        /// <summary>Approximate advance width: 0.55 em per character (bold and wide glyphs are not told apart).</summary>
        public float MeasureText(string text) => string.IsNullOrEmpty(text) ? 0 : text.Length * TextSize * 0.55f;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public int ResourceId { get; internal set; }
        public Rect Bounds { get; private set; } = new Rect();
        public Drawable Mutate() => this;
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        /// <summary>
        /// Draws nothing, and no subclass here overrides it.
        /// </summary>
        public virtual void Draw(Canvas canvas) { }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class GradientDrawable : Drawable
    {
        public int StrokeWidth { get; private set; }
        public Color StrokeColor { get; private set; }
        public int Color { get; private set; }
        public float CornerRadius { get; private set; }

        public void SetStroke(int width, Color color) { StrokeWidth = width; StrokeColor = color; }
        public void SetColor(int argb) => Color = argb;
    }
}

namespace Android.Text
{
    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(Java.Lang.ICharSequence str) => str == null || str.Length() == 0;

        public enum TruncateAt
        {
            Start,
            Middle,
            End,
            Marquee,
        }
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
        /// <summary>The markup it was made from.</summary>
        string Source { get; }
    }

    public static class Html
    {
        /// <summary>Keeps the markup and shows its text (tags removed, entities decoded).</summary>
        public static ISpanned FromHtml(string source) => new Spanned(source ?? "");

        sealed class Spanned : Java.Lang.Object, ISpanned
        {
            readonly string _text;
            public Spanned(string source)
            {
                Source = source;
                // Only the text is kept, with no style spans, and whitespace in the markup stays
                // as written, while Android collapses runs of whitespace to one space.
                _text = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(source, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));
            }
            public string Source { get; }
            public int Length() => _text.Length;
            public char CharAt(int index) => _text[index];
            public override string ToString() => _text;
        }
    }

    public class TextPaint : Android.Graphics.Paint
    {
    }

    public abstract class Layout : Java.Lang.Object
    {
        public enum Alignment
        {
            AlignNormal,
            AlignOpposite,
            AlignCenter,
        }

        public abstract int Height { get; }
        public abstract int LineCount { get; }
    }

    /// <summary>Wraps text at the given width with the paint's approximate metrics and reports the height.</summary>
    public class StaticLayout : Layout
    {
        readonly int _lines, _height;

        public StaticLayout(string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
        {
            int lines = 0;
            foreach (var paragraph in (source ?? "").Split('\n'))
            {
                float w = paint.MeasureText(paragraph);
                lines += Math.Max(1, width > 0 ? (int)Math.Ceiling(w / width) : 1);
            }
            _lines = lines;
            float lineHeight = paint.TextSize * 1.17f * spacingmult + spacingadd;
            _height = (int)Math.Ceiling(lines * lineHeight + (includepad ? paint.TextSize * 0.2f : 0));
        }

        public override int Height => _height;
        public override int LineCount => _lines;
    }
}
