// Stands in for DevExpress (DevExpress.XtraRichEdit, its API.Native document API, Model iterators and UI items):
// the document keeps real text with bold/italic/underline per character, positions, ranges, hyperlinks and fields,
// and reads/writes plain text, a basic RTF and a basic HTML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum UnderlineType { None, Single }

    [Flags]
    public enum CharStyle : byte { None = 0, Bold = 1, Italic = 2, Underline = 4 }

    // The text store a document works on: characters, each with its style, and the images it holds.
    public class TextModel
    {
        internal readonly StringBuilder Text = new StringBuilder();
        internal readonly List<CharStyle> Styles = new List<CharStyle>();
        internal readonly List<Image> ImageList = new List<Image>();
        internal readonly List<int> ImagePositions = new List<int>();
        public event EventHandler Changed;
        private int _updateCount;
        private bool _dirty;

        public int Length => Text.Length;

        public void Insert(int pos, string text, CharStyle style = CharStyle.None)
        {
            text = Normalize(text);
            pos = Math.Max(0, Math.Min(pos, Text.Length));
            Text.Insert(pos, text);
            Styles.InsertRange(pos, Enumerable.Repeat(style, text.Length));
            for (int i = 0; i < ImagePositions.Count; i++) if (ImagePositions[i] >= pos) ImagePositions[i] += text.Length;
            OnChanged();
        }

        public void Delete(int start, int length)
        {
            start = Math.Max(0, Math.Min(start, Text.Length));
            length = Math.Max(0, Math.Min(length, Text.Length - start));
            Text.Remove(start, length);
            Styles.RemoveRange(start, length);
            for (int i = ImagePositions.Count - 1; i >= 0; i--)
            {
                if (ImagePositions[i] >= start && ImagePositions[i] < start + length) { ImagePositions.RemoveAt(i); ImageList.RemoveAt(i); }
                else if (ImagePositions[i] >= start + length) ImagePositions[i] -= length;
            }
            OnChanged();
        }

        public void Clear() { Text.Clear(); Styles.Clear(); ImageList.Clear(); ImagePositions.Clear(); OnChanged(); }
        public string GetText(int start, int length) { start = Math.Max(0, Math.Min(start, Text.Length)); return Text.ToString(start, Math.Max(0, Math.Min(length, Text.Length - start))); }

        internal static string Normalize(string text) { return (text ?? string.Empty).Replace("\r\n", "\r").Replace('\n', '\r'); }

        public void BeginUpdate() { _updateCount++; }
        public void EndUpdate() { if (--_updateCount <= 0) { _updateCount = 0; if (_dirty) { _dirty = false; Changed?.Invoke(this, EventArgs.Empty); } } }
        private void OnChanged() { if (_updateCount > 0) { _dirty = true; return; } Changed?.Invoke(this, EventArgs.Empty); }

        // Paragraph ends are kept as '\r'; plain text gives them as CRLF.
        public string PlainText => Text.ToString().Replace("\r", "\r\n");

        public void SetPlainText(string text) { BeginUpdate(); Clear(); Insert(0, text); EndUpdate(); }

        public void InsertImage(int pos, Image image)
        {
            Insert(pos, "\uFFFC");
            ImageList.Add(image);
            ImagePositions.Add(pos);
        }

        public string ToRtf()
        {
            var sb = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Times New Roman;}}\f0\fs24 ");
            CharStyle cur = CharStyle.None;
            for (int i = 0; i < Text.Length; i++)
            {
                var st = Styles[i];
                if (st != cur)
                {
                    if ((st & CharStyle.Bold) != (cur & CharStyle.Bold)) sb.Append((st & CharStyle.Bold) != 0 ? @"\b " : @"\b0 ");
                    if ((st & CharStyle.Italic) != (cur & CharStyle.Italic)) sb.Append((st & CharStyle.Italic) != 0 ? @"\i " : @"\i0 ");
                    if ((st & CharStyle.Underline) != (cur & CharStyle.Underline)) sb.Append((st & CharStyle.Underline) != 0 ? @"\ul " : @"\ulnone ");
                    cur = st;
                }
                char c = Text[i];
                if (c == '\r') sb.Append("\\par\r\n");
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c == '\f') sb.Append(@"\page ");
                else if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\uFFFC') sb.Append(@"{\pict\pngblip }");
                else if (c > 127) sb.Append(@"\u").Append((short)c).Append('?');
                else sb.Append(c);
            }
            sb.Append("}");
            return sb.ToString();
        }

        public string ToHtml()
        {
            var sb = new StringBuilder("<html><body><p>");
            CharStyle cur = CharStyle.None;
            for (int i = 0; i < Text.Length; i++)
            {
                var st = Styles[i];
                if (st != cur) { sb.Append(CloseTags(cur)); sb.Append(OpenTags(st)); cur = st; }
                char c = Text[i];
                if (c == '\r') { sb.Append(CloseTags(cur)).Append("</p>\r\n<p>").Append(OpenTags(cur)); }
                else if (c == '\uFFFC') sb.Append("<img src=\"image\"/>");
                else if (c == '\v') sb.Append("<br/>");
                else sb.Append(WebUtility.HtmlEncode(c.ToString()));
            }
            sb.Append(CloseTags(cur)).Append("</p></body></html>");
            return sb.ToString();
        }

        private static string OpenTags(CharStyle s) { return ((s & CharStyle.Bold) != 0 ? "<b>" : "") + ((s & CharStyle.Italic) != 0 ? "<i>" : "") + ((s & CharStyle.Underline) != 0 ? "<u>" : ""); }
        private static string CloseTags(CharStyle s) { return ((s & CharStyle.Underline) != 0 ? "</u>" : "") + ((s & CharStyle.Italic) != 0 ? "</i>" : "") + ((s & CharStyle.Bold) != 0 ? "</b>" : ""); }

        // Reads RTF: text, paragraphs, tabs, escaped and unicode characters, bold/italic/underline; skips
        // font, colour, style and info tables; a picture counts as one image.
        public void SetRtf(string rtf, int insertAt = -1)
        {
            BeginUpdate();
            if (insertAt < 0) { Clear(); insertAt = 0; }
            int pos = insertAt;
            var stack = new Stack<Tuple<CharStyle, bool, int>>();
            CharStyle style = CharStyle.None;
            bool skip = false;
            int ucSkip = 1;
            rtf = rtf ?? string.Empty;
            int i = 0;
            Action<string> emit = s => { if (!skip) { Insert(pos, s, style); pos += s.Length; } };
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{') { stack.Push(Tuple.Create(style, skip, ucSkip)); i++; continue; }
                if (c == '}') { if (stack.Count > 0) { var t = stack.Pop(); style = t.Item1; skip = t.Item2; ucSkip = t.Item3; } i++; continue; }
                if (c == '\r' || c == '\n') { i++; continue; }
                if (c != '\\') { emit(c.ToString()); i++; continue; }
                i++;
                if (i >= rtf.Length) break;
                char n = rtf[i];
                if (n == '\\' || n == '{' || n == '}') { emit(n.ToString()); i++; continue; }
                if (n == '\'') { var hex = rtf.Substring(i + 1, Math.Min(2, rtf.Length - i - 1)); i += 3; emit(Encoding.GetEncoding(1252).GetString(new[] { byte.Parse(hex, NumberStyles.HexNumber) })); continue; }
                if (n == '*') { skip = true; i++; continue; }
                if (n == '~') { emit("\u00a0"); i++; continue; }
                if (n == '-' || n == '_') { i++; continue; }
                if (n == '\r' || n == '\n') { emit("\r"); i++; continue; }
                int start = i;
                while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                string word = rtf.Substring(start, i - start);
                int numStart = i;
                if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i]))) { i++; while (i < rtf.Length && char.IsDigit(rtf[i])) i++; }
                string numText = rtf.Substring(numStart, i - numStart);
                bool hasNum = numText.Length > 0;
                int num = hasNum ? int.Parse(numText, CultureInfo.InvariantCulture) : 1;
                if (i < rtf.Length && rtf[i] == ' ') i++;
                switch (word)
                {
                    case "par": case "line": if (word == "par") emit("\r"); else emit("\v"); break;
                    case "tab": emit("\t"); break;
                    case "page": emit("\f"); break;
                    case "b": style = num != 0 ? style | CharStyle.Bold : style & ~CharStyle.Bold; break;
                    case "i": style = num != 0 ? style | CharStyle.Italic : style & ~CharStyle.Italic; break;
                    case "ul": style = num != 0 ? style | CharStyle.Underline : style & ~CharStyle.Underline; break;
                    case "ulnone": style &= ~CharStyle.Underline; break;
                    case "plain": style = CharStyle.None; break;
                    case "uc": ucSkip = num; break;
                    case "u": emit(((char)(num < 0 ? num + 65536 : num)).ToString()); i += ucSkip; break;
                    case "emdash": emit("\u2014"); break;
                    case "endash": emit("\u2013"); break;
                    case "bullet": emit("\u2022"); break;
                    case "lquote": emit("\u2018"); break;
                    case "rquote": emit("\u2019"); break;
                    case "ldblquote": emit("\u201C"); break;
                    case "rdblquote": emit("\u201D"); break;
                    case "pict":
                        // The picture's data is never read: every picture becomes a blank 1x1
                        // bitmap, unlike DevExpress, which loads the actual image.
                        if (!skip) { InsertImage(pos, new Bitmap(1, 1)); pos++; }
                        skip = true; break;
                    case "fonttbl": case "colortbl": case "stylesheet": case "info": case "header": case "footer": case "listtable": case "listoverridetable": case "generator": case "themedata": case "latentstyles": case "rsidtbl": case "xmlnstbl": case "datastore": case "fldinst":
                        skip = true; break;
                }
            }
            // A final paragraph mark closes the document rather than adding an empty paragraph.
            if (pos > insertAt && Text.Length > 0 && Text[pos - 1] == '\r' && insertAt == 0 && pos == Text.Length) Delete(pos - 1, 1);
            EndUpdate();
        }

        // Reads HTML: text with entities decoded, block elements and <br> as line breaks, b/strong, i/em, u;
        // script and style contents are dropped; <img> counts as one image.
        public void SetHtml(string html, int insertAt = -1)
        {
            BeginUpdate();
            if (insertAt < 0) { Clear(); insertAt = 0; }
            int pos = insertAt;
            html = html ?? string.Empty;
            html = Regex.Replace(html, @"<!--.*?-->", string.Empty, RegexOptions.Singleline);
            html = Regex.Replace(html, @"<(script|style|head|title)[^>]*>.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            int bold = 0, italic = 0, underline = 0;
            bool lastWasBreak = true;
            foreach (Match m in Regex.Matches(html, @"<(/?)([a-zA-Z0-9]+)[^>]*?(/?)>|([^<]+)|(<)", RegexOptions.Singleline))
            {
                if (m.Groups[4].Success || m.Groups[5].Success)
                {
                    var raw = m.Groups[4].Success ? m.Groups[4].Value : "<";
                    var text = WebUtility.HtmlDecode(Regex.Replace(raw, @"[ \t\r\n]+", " "));
                    if (lastWasBreak) text = text.TrimStart(' ');
                    if (text.Length == 0) continue;
                    var st = (bold > 0 ? CharStyle.Bold : 0) | (italic > 0 ? CharStyle.Italic : 0) | (underline > 0 ? CharStyle.Underline : 0);
                    Insert(pos, text.Replace('\u00a0', ' ') == text ? text : text, st);
                    pos += text.Length;
                    lastWasBreak = false;
                    continue;
                }
                bool close = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                switch (tag)
                {
                    case "b": case "strong": bold += close ? -1 : 1; break;
                    case "i": case "em": italic += close ? -1 : 1; break;
                    case "u": underline += close ? -1 : 1; break;
                    case "br": Insert(pos++, "\r"); lastWasBreak = true; break;
                    // Every img tag becomes a blank 1x1 bitmap whatever its source, unlike
                    // DevExpress, which loads the referenced picture. Anchor tags give plain text
                    // only, with no hyperlink.
                    case "img": InsertImage(pos++, new Bitmap(1, 1)); lastWasBreak = false; break;
                    case "p": case "div": case "tr": case "li": case "h1": case "h2": case "h3": case "h4": case "h5": case "h6": case "table": case "ul": case "ol":
                        if (pos > insertAt && !lastWasBreak) { Insert(pos++, "\r"); lastWasBreak = true; }
                        break;
                    case "td": case "th": if (close) { Insert(pos++, "\t"); } break;
                }
            }
            while (pos > insertAt && Text.Length >= pos && pos - 1 >= 0 && (Text[pos - 1] == '\r' || Text[pos - 1] == ' ') && pos == Text.Length) { Delete(pos - 1, 1); pos--; }
            EndUpdate();
        }
    }

    public class DocumentPosition : IComparable<DocumentPosition>
    {
        internal DocumentPosition(SubDocument doc, int pos) { Document = doc; Position = pos; }
        internal SubDocument Document { get; }
        internal int Position { get; }
        public int ToInt() { return Position; }
        public override string ToString() { return Position.ToString(CultureInfo.InvariantCulture); }
        public int CompareTo(DocumentPosition other) { return Position.CompareTo(other.Position); }
        public SubDocument BeginUpdateDocument() { Document.BeginUpdate(); return Document; }
        public void EndUpdateDocument(SubDocument document) { document.EndUpdate(); }
        public static bool operator <(DocumentPosition a, DocumentPosition b) { return a.Position < b.Position; }
        public static bool operator >(DocumentPosition a, DocumentPosition b) { return a.Position > b.Position; }
        public static bool operator <=(DocumentPosition a, DocumentPosition b) { return a.Position <= b.Position; }
        public static bool operator >=(DocumentPosition a, DocumentPosition b) { return a.Position >= b.Position; }
    }

    public class DocumentRange
    {
        // A range is live: it moves and grows with the text inserted or deleted around it, as the note engine expects.
        internal DocumentRange(SubDocument doc, int start, int length) { Document = doc; StartInt = start; LengthInt = length; doc?.Track(this); }
        internal SubDocument Document { get; }
        internal int StartInt { get; set; }
        internal int LengthInt { get; set; }
        public DocumentPosition Start => new DocumentPosition(Document, StartInt);
        public DocumentPosition End => new DocumentPosition(Document, StartInt + LengthInt);
        public int Length => LengthInt;
        public bool Contains(DocumentPosition pos) { return pos.Position >= StartInt && pos.Position <= StartInt + LengthInt; }
        public SubDocument BeginUpdateDocument() { Document.BeginUpdate(); return Document; }
        public void EndUpdateDocument(SubDocument document) { document.EndUpdate(); }
        public override string ToString() { return "Start: " + StartInt + ", Length: " + LengthInt; }
    }

    public class DocumentImage
    {
        internal DocumentImage(Image image, DocumentRange range) { Image = new OfficeImage(image); Range = range; }
        public OfficeImage Image { get; }
        public DocumentRange Range { get; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
    }

    public class OfficeImage { public OfficeImage(Image image) { NativeImage = image; } public Image NativeImage { get; } }

    public class DocumentImageCollection : IEnumerable<DocumentImage>
    {
        private readonly SubDocument _doc;
        internal DocumentImageCollection(SubDocument doc) { _doc = doc; }
        private IEnumerable<DocumentImage> All => _doc.Model.ImageList.Select((img, i) => new DocumentImage(img, new DocumentRange(_doc, _doc.Model.ImagePositions[i], 1)));
        public int Count => _doc.Model.ImageList.Count;
        public DocumentImage this[int index] => All.ElementAt(index);
        public ReadOnlyDocumentImageCollection Get(DocumentRange range) { return new ReadOnlyDocumentImageCollection(All.Where(i => i.Range.StartInt >= range.StartInt && i.Range.StartInt < range.StartInt + range.LengthInt).ToList()); }
        public DocumentImage Append(Image image) { int p = _doc.Model.Length; _doc.Model.InsertImage(p, image); return new DocumentImage(image, new DocumentRange(_doc, p, 1)); }
        public DocumentImage Insert(DocumentPosition pos, Image image) { _doc.Model.InsertImage(pos.Position, image); return new DocumentImage(image, new DocumentRange(_doc, pos.Position, 1)); }
        public IEnumerator<DocumentImage> GetEnumerator() { return All.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ReadOnlyDocumentImageCollection : System.Collections.ObjectModel.ReadOnlyCollection<DocumentImage>
    {
        public ReadOnlyDocumentImageCollection(IList<DocumentImage> list) : base(list) { }
    }

    public class AbstractNumberingList { public int Id { get; set; } }
    public class AbstractNumberingListCollection : List<AbstractNumberingList> { }

    // A hyperlink or field keeps its start and length, shifted as text is inserted or deleted before it.
    public class Hyperlink
    {
        internal SubDocument Doc;
        internal int StartInt, LengthInt;
        public DocumentRange Range => new DocumentRange(Doc, StartInt, LengthInt);
        public string NavigateUri { get; set; }
        public string Anchor { get; set; }
        public string ToolTip { get; set; }
        public string Target { get; set; }
    }

    public class HyperlinkCollection : IEnumerable<Hyperlink>
    {
        internal readonly List<Hyperlink> Items = new List<Hyperlink>();
        private readonly SubDocument _doc;
        internal HyperlinkCollection(SubDocument doc) { _doc = doc; }
        public int Count => Items.Count;
        public Hyperlink this[int index] => Items[index];
        public Hyperlink Create(DocumentRange range) { var h = new Hyperlink { Doc = _doc, StartInt = range.StartInt, LengthInt = range.LengthInt }; Items.Add(h); return h; }
        public Hyperlink Create(DocumentPosition start, int length) { return Create(new DocumentRange(_doc, start.Position, length)); }
        public void Remove(Hyperlink link) { Items.Remove(link); }
        public ReadOnlyHyperlinkCollection Get(DocumentRange range) { return new ReadOnlyHyperlinkCollection(Items.Where(h => h.StartInt >= range.StartInt && h.StartInt + h.LengthInt <= range.StartInt + range.LengthInt).ToList()); }
        public IEnumerator<Hyperlink> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ReadOnlyHyperlinkCollection : System.Collections.ObjectModel.ReadOnlyCollection<Hyperlink>
    {
        public ReadOnlyHyperlinkCollection(IList<Hyperlink> list) : base(list) { }
    }

    public class Field
    {
        internal SubDocument Doc;
        internal int StartInt, LengthInt;
        public string Code { get; set; }
        public DocumentRange Range => new DocumentRange(Doc, StartInt, LengthInt);
        /// <summary>
        /// ResultRange is the whole field range here and CodeRange is an empty range at its start,
        /// unlike DevExpress, where a field's range holds a separate code part and result part.
        /// </summary>
        public DocumentRange ResultRange => Range;
        public DocumentRange CodeRange => new DocumentRange(Doc, StartInt, 0);
        public bool ShowCodes { get; set; }
        public bool Locked { get; set; }
        // DATE and TIME fields show the current date or time; other codes keep their result.
        public void Update()
        {
            var code = (Code ?? string.Empty).Trim().Split(' ')[0].ToUpperInvariant();
            string result = code == "DATE" ? DateTime.Now.ToShortDateString() : code == "TIME" ? DateTime.Now.ToShortTimeString() : null;
            if (result != null && !Locked && Doc != null) Doc.SetFieldResult(this, result);
        }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        internal readonly List<Field> Items = new List<Field>();
        private readonly SubDocument _doc;
        internal FieldCollection(SubDocument doc) { _doc = doc; }
        public int Count => Items.Count;
        public Field this[int index] => Items[index];
        /// <summary>
        /// This records a field of length zero and inserts no text for the code, unlike DevExpress,
        /// which inserts a field with the given code into the document at the position.
        /// </summary>
        public Field Create(DocumentPosition start, string code) { var f = new Field { Doc = _doc, StartInt = start.Position, Code = code }; Items.Add(f); return f; }
        public Field Create(DocumentRange range) { var f = new Field { Doc = _doc, StartInt = range.StartInt, LengthInt = range.LengthInt, Code = _doc.GetText(range) }; Items.Add(f); return f; }
        public void Update() { foreach (var f in Items.ToList()) f.Update(); }
        public ReadOnlyFieldCollection Get(DocumentRange range) { return new ReadOnlyFieldCollection(Items.Where(f => f.StartInt >= range.StartInt && f.StartInt + f.LengthInt <= range.StartInt + range.LengthInt).ToList()); }
        public IEnumerator<Field> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ReadOnlyFieldCollection : System.Collections.ObjectModel.ReadOnlyCollection<Field>
    {
        public ReadOnlyFieldCollection(IList<Field> list) : base(list) { }
    }

    public class CharacterProperties
    {
        private readonly SubDocument _doc; private readonly DocumentRange _range;
        internal CharacterProperties(SubDocument doc, DocumentRange range) { _doc = doc; _range = range; }
        private bool? Get(CharStyle s) { var st = _doc.Model.Styles.Skip(_range.StartInt).Take(_range.LengthInt).Select(x => (x & s) != 0).Distinct().ToList(); return st.Count == 1 ? st[0] : (bool?)null; }
        private void Set(CharStyle s, bool? v) { for (int i = _range.StartInt; i < _range.StartInt + _range.LengthInt && i < _doc.Model.Styles.Count; i++) _doc.Model.Styles[i] = v == true ? _doc.Model.Styles[i] | s : _doc.Model.Styles[i] & ~s; }
        public bool? Bold { get { return Get(CharStyle.Bold); } set { Set(CharStyle.Bold, value); } }
        public bool? Italic { get { return Get(CharStyle.Italic); } set { Set(CharStyle.Italic, value); } }
        public UnderlineType? Underline { get { var u = Get(CharStyle.Underline); return u == null ? (UnderlineType?)null : u.Value ? UnderlineType.Single : UnderlineType.None; } set { Set(CharStyle.Underline, value == null ? (bool?)null : value != UnderlineType.None); } }
        /// <summary>
        /// FontName, FontSize, ForeColor and BackColor are only stored on this object and never
        /// change the characters of the range or the RTF and HTML the document writes, unlike
        /// DevExpress, where setting them reformats the range; only Bold, Italic and Underline
        /// reach the text.
        /// </summary>
        public string FontName { get; set; }
        public float? FontSize { get; set; }
        public Color? ForeColor { get; set; }
        public Color? BackColor { get; set; }
    }

    // A part of a document: text with positions and ranges, kept in a TextModel.
    public class SubDocument
    {
        internal TextModel Model { get; }
        internal SubDocument(TextModel model)
        {
            Model = model;
            Hyperlinks = new HyperlinkCollection(this);
            Fields = new FieldCollection(this);
            Images = new DocumentImageCollection(this);
        }

        public DocumentRange Range => new DocumentRange(this, 0, Model.Length);
        public HyperlinkCollection Hyperlinks { get; }
        public FieldCollection Fields { get; }
        public DocumentImageCollection Images { get; }
        public void BeginUpdate() { Model.BeginUpdate(); }
        public void EndUpdate() { Model.EndUpdate(); }

        public DocumentPosition CreatePosition(int start) { return new DocumentPosition(this, Math.Max(0, Math.Min(start, Model.Length))); }
        public DocumentRange CreateRange(int start, int length) { return new DocumentRange(this, start, length); }
        public DocumentRange CreateRange(DocumentPosition start, int length) { return new DocumentRange(this, start.Position, length); }

        public string GetText(DocumentRange range) { return Model.GetText(range.StartInt, range.LengthInt).Replace("\r", "\r\n"); }
        /// <summary>
        /// Only text and the bold, italic and underline flags of the range are copied, and the RTF
        /// always names a single Times New Roman font at one size, unlike DevExpress, which writes
        /// the range's own fonts and formatting. An image comes out as an empty picture group with
        /// no picture data.
        /// </summary>
        public string GetRtfText(DocumentRange range) { var m = Sub(range); return m.ToRtf(); }
        /// <summary>
        /// The uriProvider argument is ignored and every image is written as the same placeholder
        /// source, unlike DevExpress, which can use the provider to give image URIs.
        /// </summary>
        public string GetHtmlText(DocumentRange range, object uriProvider) { var m = Sub(range); return m.ToHtml(); }

        private TextModel Sub(DocumentRange range)
        {
            var m = new TextModel();
            m.Text.Append(Model.Text.ToString(range.StartInt, range.LengthInt));
            m.Styles.AddRange(Model.Styles.GetRange(range.StartInt, range.LengthInt));
            return m;
        }

        public DocumentRange InsertText(DocumentPosition pos, string text)
        {
            int p = pos.Position;
            string t = TextModel.Normalize(text);
            ShiftMarks(p, t.Length);
            Model.Insert(p, t);
            return new DocumentRange(this, p, t.Length);
        }

        public DocumentRange AppendText(string text) { return InsertText(CreatePosition(Model.Length), text); }
        // Text without paragraph marks: line breaks in it become spaces.
        public DocumentRange InsertSingleLineText(DocumentPosition pos, string text) { return InsertText(pos, (text ?? string.Empty).Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ')); }

        public DocumentRange InsertHtmlText(DocumentPosition pos, string html)
        {
            int before = Model.Length; int p = pos.Position;
            Model.SetHtml(html, p);
            int len = Model.Length - before;
            ShiftMarks(p, len, alreadyInserted: true);
            return new DocumentRange(this, p, len);
        }

        public DocumentRange InsertRtfText(DocumentPosition pos, string rtf)
        {
            int before = Model.Length; int p = pos.Position;
            Model.SetRtf(rtf, p);
            int len = Model.Length - before;
            ShiftMarks(p, len, alreadyInserted: true);
            return new DocumentRange(this, p, len);
        }

        public DocumentRange AppendHtmlText(string html) { return InsertHtmlText(CreatePosition(Model.Length), html); }
        public DocumentRange AppendRtfText(string rtf) { return InsertRtfText(CreatePosition(Model.Length), rtf); }
        public void InsertParagraph(DocumentPosition pos) { InsertText(pos, "\r"); }
        public void AppendParagraph() { AppendText("\r"); }

        public void Delete(DocumentRange range)
        {
            int s = range.StartInt, l = range.LengthInt;
            Model.Delete(s, l);
            foreach (var r in LiveRanges()) { int rs = r.StartInt, rl = r.LengthInt; Adjust(ref rs, ref rl, s, l, () => { rl = 0; rs = s; }); r.StartInt = rs; r.LengthInt = Math.Max(0, rl); }
            foreach (var h in Hyperlinks.Items.ToList()) Adjust(ref h.StartInt, ref h.LengthInt, s, l, () => Hyperlinks.Items.Remove(h));
            foreach (var f in Fields.Items.ToList()) Adjust(ref f.StartInt, ref f.LengthInt, s, l, () => Fields.Items.Remove(f));
        }

        private static void Adjust(ref int start, ref int length, int s, int l, Action remove)
        {
            int end = start + length, dEnd = s + l;
            if (dEnd <= start) { start -= l; return; }
            if (s >= end) return;
            if (s <= start && dEnd >= end) { remove(); return; }
            int newStart = Math.Min(start, s);
            int removedInside = Math.Min(end, dEnd) - Math.Max(start, s);
            length -= removedInside;
            start = newStart;
        }

        public DocumentRange Replace(DocumentRange range, string text)
        {
            Delete(range);
            return InsertText(CreatePosition(range.StartInt), text);
        }

        private readonly List<WeakReference<DocumentRange>> _liveRanges = new List<WeakReference<DocumentRange>>();
        internal void Track(DocumentRange range)
        {
            if (_liveRanges.Count > 256 && _liveRanges.Count % 256 == 0) _liveRanges.RemoveAll(w => !w.TryGetTarget(out _));
            _liveRanges.Add(new WeakReference<DocumentRange>(range));
        }
        private IEnumerable<DocumentRange> LiveRanges() { foreach (var w in _liveRanges.ToList()) if (w.TryGetTarget(out var r)) yield return r; }

        // Writes a field's result in place of the old one; what follows the field moves by the difference.
        internal void SetFieldResult(Field field, string text)
        {
            int s = field.StartInt, l = field.LengthInt, d = text.Length - l;
            Model.Delete(s, l);
            Model.Insert(s, text);
            foreach (var h in Hyperlinks.Items) if (h.StartInt >= s + l) h.StartInt += d;
            foreach (var f in Fields.Items) if (f != field && f.StartInt >= s + l) f.StartInt += d;
            foreach (var r in LiveRanges()) { if (r.StartInt >= s + l) r.StartInt += d; else if (r.StartInt <= s && r.StartInt + r.LengthInt >= s + l) r.LengthInt += d; }
            field.LengthInt = text.Length;
        }

        private void ShiftMarks(int pos, int len, bool alreadyInserted = false)
        {
            foreach (var r in LiveRanges()) { if (r.StartInt >= pos) r.StartInt += len; else if (r.StartInt + r.LengthInt >= pos) r.LengthInt += len; }
            foreach (var h in Hyperlinks.Items) { if (h.StartInt >= pos) h.StartInt += len; else if (h.StartInt + h.LengthInt > pos) h.LengthInt += len; }
            foreach (var f in Fields.Items) { if (f.StartInt >= pos) f.StartInt += len; else if (f.StartInt + f.LengthInt > pos) f.LengthInt += len; }
        }

        public DocumentRange[] FindAll(string text, SearchOptions options) { return FindAll(text, options, Range); }
        public DocumentRange[] FindAll(string text, SearchOptions options, DocumentRange range)
        {
            var result = new List<DocumentRange>();
            if (string.IsNullOrEmpty(text)) return result.ToArray();
            var hay = Model.GetText(range.StartInt, range.LengthInt);
            var cmp = (options & SearchOptions.CaseSensitive) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int i = 0;
            while ((i = hay.IndexOf(text, i, cmp)) >= 0)
            {
                bool whole = (options & SearchOptions.WholeWord) == 0 || ((i == 0 || !char.IsLetterOrDigit(hay[i - 1])) && (i + text.Length >= hay.Length || !char.IsLetterOrDigit(hay[i + text.Length])));
                if (whole) result.Add(new DocumentRange(this, range.StartInt + i, text.Length));
                i += text.Length;
            }
            return result.ToArray();
        }
        public DocumentRange[] FindAll(Regex regex) { return regex.Matches(Model.Text.ToString()).Cast<Match>().Select(m => new DocumentRange(this, m.Index, m.Length)).ToArray(); }
        public DocumentRange[] FindAll(Regex regex, DocumentRange range) { return regex.Matches(Model.GetText(range.StartInt, range.LengthInt)).Cast<Match>().Select(m => new DocumentRange(this, range.StartInt + m.Index, m.Length)).ToArray(); }
        public int ReplaceAll(string text, string replaceWith, SearchOptions options)
        {
            var ranges = FindAll(text, options);
            foreach (var r in ranges.Reverse()) Replace(r, replaceWith);
            return ranges.Length;
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range) { return new CharacterProperties(this, range); }
        public void EndUpdateCharacters(CharacterProperties cp) { }
    }

    [Flags]
    public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }

    public class Document : SubDocument
    {
        private int _caret;

        public Document() : this(new TextModel()) { }
        internal Document(TextModel model) : base(model) { Model.Changed += (s, e) => { _caret = Math.Min(_caret, Model.Length); }; }

        public DocumentPosition CaretPosition { get { return CreatePosition(_caret); } set { _caret = value.Position; } }
        public DocumentRange Selection { get; set; }
        public AbstractNumberingListCollection AbstractNumberingLists { get; } = new AbstractNumberingListCollection();
        public string Text { get { return Model.PlainText; } set { Model.SetPlainText(value); } }
        /// <summary>
        /// Loading RTF or HTML here empties the hyperlink and field lists and adds none from the
        /// markup, since field instructions are skipped and anchors give plain text, unlike
        /// DevExpress, which imports fields and hyperlinks.
        /// </summary>
        public string RtfText { get { return Model.ToRtf(); } set { Model.SetRtf(value); Hyperlinks.Items.Clear(); Fields.Items.Clear(); } }
        public string HtmlText { get { return Model.ToHtml(); } set { Model.SetHtml(value); Hyperlinks.Items.Clear(); Fields.Items.Clear(); } }
        public int Length => Model.Length;
        public CharacterProperties DefaultCharacterProperties => _defaultCharacterProperties ?? (_defaultCharacterProperties = new CharacterProperties(this, CreateRange(0, 0)));
        private CharacterProperties _defaultCharacterProperties;
        public ParagraphCollection Paragraphs => new ParagraphCollection(this);
        public SectionCollection Sections => _sections ?? (_sections = new SectionCollection { new Section() });
        private SectionCollection _sections;
        public TableCollection Tables { get; } = new TableCollection();
        public void Delete() { Delete(Range); }
        public void SetSelection(DocumentPosition start, int length) { Selection = CreateRange(start, length); }
        // Whether even pages take the Even header and footer.
        public bool DifferentOddAndEvenPages { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    // A paragraph runs from the character after the previous paragraph mark up to and including its own mark.
    public class Paragraph
    {
        internal Paragraph(DocumentRange range) { Range = range; }
        public DocumentRange Range { get; }
    }

    public class ParagraphCollection
    {
        private readonly SubDocument _doc;
        internal ParagraphCollection(SubDocument doc) { _doc = doc; }
        public Paragraph Get(DocumentPosition pos)
        {
            var text = _doc.Model.Text;
            int p = Math.Max(0, Math.Min(pos.ToInt(), text.Length));
            int start = p;
            while (start > 0 && text[start - 1] != '\r') start--;
            int end = p;
            while (end < text.Length && text[end] != '\r') end++;
            if (end < text.Length) end++;
            return new Paragraph(_doc.CreateRange(start, end - start));
        }
    }

    public enum HeaderFooterType { Primary, FirstPage, Even }

    // A section keeps its headers and footers as separate sub-documents, made on first update.
    public class Section
    {
        private readonly Dictionary<HeaderFooterType, SubDocument> _headers = new Dictionary<HeaderFooterType, SubDocument>();
        private readonly Dictionary<HeaderFooterType, SubDocument> _footers = new Dictionary<HeaderFooterType, SubDocument>();
        public bool HasHeader(HeaderFooterType type) { return _headers.ContainsKey(type); }
        public bool HasFooter(HeaderFooterType type) { return _footers.ContainsKey(type); }
        // Whether the first page takes the FirstPage header and footer.
        public bool DifferentFirstPage { get; set; }
        public SubDocument BeginUpdateHeader(HeaderFooterType type) { if (!_headers.TryGetValue(type, out var d)) _headers[type] = d = new SubDocument(new TextModel()); d.BeginUpdate(); return d; }
        public SubDocument BeginUpdateHeader() { return BeginUpdateHeader(HeaderFooterType.Primary); }
        public void EndUpdateHeader(SubDocument document) { document?.EndUpdate(); }
        public SubDocument BeginUpdateFooter(HeaderFooterType type) { if (!_footers.TryGetValue(type, out var d)) _footers[type] = d = new SubDocument(new TextModel()); d.BeginUpdate(); return d; }
        public SubDocument BeginUpdateFooter() { return BeginUpdateFooter(HeaderFooterType.Primary); }
        public void EndUpdateFooter(SubDocument document) { document?.EndUpdate(); }
    }

    public class SectionCollection : List<Section> { }

    // Tables: the text model keeps no grid, so a document loaded from text or RTF holds none; cells are ranges of its text.
    public class TableCell
    {
        public TableRow Row { get; internal set; }
        public DocumentRange Range { get; internal set; }
        public void Delete() { Range?.Document.Delete(Range); Row.Cells.Items.Remove(this); }
    }

    public class TableCellCollection : IEnumerable<TableCell>
    {
        internal readonly List<TableCell> Items = new List<TableCell>();
        public int Count => Items.Count;
        public TableCell this[int index] => Items[index];
        public IEnumerator<TableCell> GetEnumerator() { return Items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TableRow
    {
        public Table Table { get; internal set; }
        public TableCellCollection Cells { get; } = new TableCellCollection();
        public void Delete() { foreach (var c in Cells) c.Delete(); Table.Rows.Items.Remove(this); }
    }

    public class TableRowCollection : IEnumerable<TableRow>
    {
        internal readonly List<TableRow> Items = new List<TableRow>();
        public int Count => Items.Count;
        public TableRow this[int index] => Items[index];
        public IEnumerator<TableRow> GetEnumerator() { return Items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Table
    {
        public TableRowCollection Rows { get; } = new TableRowCollection();
        public DocumentRange Range { get; internal set; }
        public void ForEachCell(Action<TableCell, int, int> action)
        {
            for (int r = 0; r < Rows.Count; r++)
                for (int c = 0; c < Rows[r].Cells.Count; c++) action(Rows[r].Cells[c], r, c);
        }
    }

    public class TableCollection : IEnumerable<Table>
    {
        private readonly List<Table> _items = new List<Table>();
        public int Count => _items.Count;
        public Table this[int index] => _items[index];
        public TableCell GetTableCell(DocumentPosition pos)
        {
            return _items.SelectMany(t => t.Rows.SelectMany(r => r.Cells)).FirstOrDefault(c => c.Range.Contains(pos));
        }
        public IEnumerator<Table> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Doc, Mht, OpenDocument, WordML, ePub }

    public class RichEditDocumentServer : IDisposable
    {
        public RichEditDocumentServer() { Document = new Document(); }
        /// <summary>
        /// PDF export always throws here, unlike DevExpress, which writes the document to a PDF
        /// file.
        /// </summary>
        public void ExportToPdf(string fileName) { throw new NotSupportedException("PDF export is not available in the DevExpress stand-in."); }
        public Document Document { get; }
        public string Text { get { return Document.Text; } set { Document.Text = value; } }
        public string RtfText { get { return Document.RtfText; } set { Document.RtfText = value; } }
        public string HtmlText { get { return Document.HtmlText; } set { Document.HtmlText = value; } }
        public void CreateNewDocument() { Document.Text = string.Empty; }
        public void LoadDocument(string fileName) { LoadDocument(fileName, FormatOf(fileName)); }
        /// <summary>
        /// The file is always read as text: RTF and HTML are parsed by the basic readers, and every
        /// other format, such as OpenXml or Doc, is loaded as plain text. DevExpress instead reads
        /// those formats from their own file structure.
        /// </summary>
        public void LoadDocument(string fileName, DocumentFormat format)
        {
            var text = File.ReadAllText(fileName);
            if (format == DocumentFormat.Rtf) RtfText = text; else if (format == DocumentFormat.Html) HtmlText = text; else Text = text;
        }
        /// <summary>
        /// Only RTF and HTML are written in their own markup; every other format, such as OpenXml
        /// or Doc, is written as the plain text, unlike DevExpress, which writes a file of the
        /// chosen format.
        /// </summary>
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            File.WriteAllText(fileName, format == DocumentFormat.Rtf ? RtfText : format == DocumentFormat.Html ? HtmlText : Text);
        }
        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            var bytes = Encoding.UTF8.GetBytes(format == DocumentFormat.Rtf ? RtfText : format == DocumentFormat.Html ? HtmlText : Text);
            stream.Write(bytes, 0, bytes.Length);
        }
        /// <summary>
        /// Only .rtf, .htm and .html are recognised; any other extension, .docx included, gives
        /// PlainText, unlike DevExpress, which detects its other supported formats.
        /// </summary>
        internal static DocumentFormat FormatOf(string fileName)
        {
            var ext = Path.GetExtension(fileName).ToLowerInvariant();
            return ext == ".rtf" ? DocumentFormat.Rtf : ext == ".htm" || ext == ".html" ? DocumentFormat.Html : DocumentFormat.PlainText;
        }
        public void Dispose() { }
    }

    public class HeaderFooterEditingEventArgs : EventArgs { }
    public delegate void HeaderFooterEditingEventHandler(object sender, HeaderFooterEditingEventArgs e);

    // The rich edit control: a RichTextBox that shows the document; the document stays the source of the text.
    public interface IRichEditControl { Document Document { get; } void ScrollToCaret(); }

    public class RichEditControl : UserControl, IRichEditControl
    {
        private readonly RichTextBox _box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        private bool _updating;

        public event HeaderFooterEditingEventHandler StartHeaderFooterEditing;
        public event HeaderFooterEditingEventHandler FinishHeaderFooterEditing;
        public event EventHandler ContentChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler DocumentLoaded;

        public RichEditControl()
        {
            Document = new Document();
            Controls.Add(_box);
            _box.LinkClicked += (s, e) => OnLinkClicked(e.LinkText);
            Document.Model.Changed += (s, e) => RenderFromModel();
            _box.TextChanged += (s, e) =>
            {
                if (_updating) return;
                _updating = true;
                try { Document.Model.SetRtf(_box.Rtf); }
                finally { _updating = false; }
                ContentChanged?.Invoke(this, EventArgs.Empty);
            };
            _box.SelectionChanged += (s, e) =>
            {
                Document.CaretPosition = Document.CreatePosition(_box.SelectionStart);
                Document.Selection = Document.CreateRange(_box.SelectionStart, _box.SelectionLength);
                SelectionChanged?.Invoke(this, e);
            };
        }

        private void RenderFromModel()
        {
            if (_updating) return;
            _updating = true;
            try { _box.Rtf = Document.RtfText; }
            catch { _box.Text = Document.Text; }
            finally { _updating = false; }
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        public Document Document { get; }
        public override string Text { get { return Document.Text; } set { Document.Text = value; } }
        public string RtfText { get { return Document.RtfText; } set { Document.RtfText = value; } }
        public string HtmlText { get { return Document.HtmlText; } set { Document.HtmlText = value; } }
        public bool ReadOnly { get { return _box.ReadOnly; } set { _box.ReadOnly = value; } }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        /// <summary>
        /// The view type is only stored and the display stays a RichTextBox, unlike DevExpress,
        /// where changing it switches the control's view.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }
        public event HyperlinkClickEventHandler HyperlinkClick;
        // A click on a link of the box: the document's hyperlink whose text or address it is.
        private void OnLinkClicked(string text)
        {
            var link = Document.Hyperlinks.FirstOrDefault(h => h.NavigateUri == text || h.Range.Start.ToInt() >= 0 && Document.GetText(h.Range) == text) ?? new API.Native.Hyperlink { NavigateUri = text };
            var e = new HyperlinkClickEventArgs(link);
            HyperlinkClick?.Invoke(this, e);
            if (!e.Handled && Uri.IsWellFormedUriString(link.NavigateUri ?? string.Empty, UriKind.Absolute)) System.Diagnostics.Process.Start(link.NavigateUri);
        }
        /// <summary>
        /// Modified is only stored and no edit in the box or the document sets it, unlike
        /// DevExpress, which marks the document modified on change.
        /// </summary>
        public bool Modified { get; set; }
        /// <summary>
        /// Always false in this stub, because headers and footers are never edited in the control,
        /// unlike DevExpress, which reports true while the selection is in a header or footer.
        /// </summary>
        public bool IsSelectionInHeaderOrFooter => false;
        public void Copy() { _box.Copy(); }
        public void Paste() { _box.Paste(); }
        public void Cut() { _box.Cut(); }
        public void Undo() { _box.Undo(); }
        public void Redo() { _box.Redo(); }
        public bool CanUndo => _box.CanUndo;
        public void SelectAll() { _box.SelectAll(); }
        public void ScrollToCaret() { _box.SelectionStart = Math.Min(Document.CaretPosition.ToInt(), _box.TextLength); _box.ScrollToCaret(); }
        public void BeginUpdate() { Document.BeginUpdate(); }
        public void EndUpdate() { Document.EndUpdate(); }
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        public void AddService(Type serviceType, object serviceInstance) { _services[serviceType] = serviceInstance; }
        public void RemoveService(Type serviceType) { _services.Remove(serviceType); }
        public object GetService(Type serviceType) { return _services.TryGetValue(serviceType, out var s) ? s : base.GetService(serviceType); }
        public void CreateNewDocument() { Document.Text = string.Empty; }
        public void LoadDocument(string fileName) { var s = new RichEditDocumentServer(); s.LoadDocument(fileName); RtfText = s.RtfText; DocumentLoaded?.Invoke(this, EventArgs.Empty); }
        public void SaveDocument(string fileName, DocumentFormat format) { var s = new RichEditDocumentServer { RtfText = RtfText }; s.SaveDocument(fileName, format); }
        /// <summary>
        /// Always throws here, unlike DevExpress, where the control exports its document to PDF.
        /// </summary>
        public void ExportToPdf(string fileName) { throw new NotSupportedException("PDF export is not available in the DevExpress stand-in."); }
        protected void RaiseStartHeaderFooterEditing() { StartHeaderFooterEditing?.Invoke(this, new HeaderFooterEditingEventArgs()); }
        protected void RaiseFinishHeaderFooterEditing() { FinishHeaderFooterEditing?.Invoke(this, new HeaderFooterEditingEventArgs()); }
    }

    public enum RichEditView { Simple, Draft, PrintLayout }
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs(API.Native.Hyperlink hyperlink) { Hyperlink = hyperlink; }
        public API.Native.Hyperlink Hyperlink { get; }
        public bool Handled { get; set; }
    }
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
    public class FieldOptions { public bool UseCurrentCultureDateTimeFormat { get; set; } = true; }
    public class MailMergeOptions { public bool KeepLastParagraph { get; set; } = true; public bool ViewMergedData { get; set; } }
    public class RichEditControlOptions { public bool ShowHiddenText { get; set; } public FieldOptions Fields { get; } = new FieldOptions(); public MailMergeOptions MailMerge { get; } = new MailMergeOptions(); }
}

namespace DevExpress.XtraRichEdit.Model
{
    // A piece table is the document model's text; positions index its characters.
    public class PieceTable
    {
        public PieceTable(TextModel model) { Model = model; }
        public PieceTable(Document document) : this(document.Model) { _doc = document; }
        private readonly Document _doc;
        internal TextModel Model { get; }
        // Replaces through the document when there is one, so its ranges and hyperlinks follow.
        public void ReplaceText(int start, int length, string text)
        {
            if (_doc != null) { _doc.Replace(_doc.CreateRange(start, length), text); return; }
            Model.Delete(start, length); Model.Insert(start, text);
        }
        private string GetPlainText(DocumentModelPosition start, DocumentModelPosition end) { return Model.GetText(start.LogPosition, end.LogPosition - start.LogPosition); }
        public int Length => Model.Length;
        public char this[int index] => Model.Text[index];
    }

    public class DocumentModelPosition
    {
        public DocumentModelPosition(PieceTable pieceTable) { PieceTable = pieceTable; }
        public PieceTable PieceTable { get; }
        public int LogPosition { get; set; }
        public DocumentModelPosition Clone() { return new DocumentModelPosition(PieceTable) { LogPosition = LogPosition }; }
    }

    public abstract class PieceTableIterator
    {
        protected PieceTableIterator(PieceTable pieceTable) { PieceTable = pieceTable; }
        public PieceTable PieceTable { get; }
        protected abstract void MoveForwardCore(DocumentModelPosition pos);
        protected abstract void MoveBackCore(DocumentModelPosition pos);
        public DocumentModelPosition MoveForward(DocumentModelPosition pos) { var p = pos.Clone(); if (!IsEndOfDocument(p)) MoveForwardCore(p); return p; }
        public DocumentModelPosition MoveBack(DocumentModelPosition pos) { var p = pos.Clone(); if (!IsStartOfDocument(p)) MoveBackCore(p); return p; }
        public bool IsStartOfDocument(DocumentModelPosition pos) { return pos.LogPosition <= 0; }
        public bool IsEndOfDocument(DocumentModelPosition pos) { return pos.LogPosition >= PieceTable.Length; }
        protected char GetCharacter(DocumentModelPosition pos) { return pos.LogPosition >= 0 && pos.LogPosition < PieceTable.Length ? PieceTable[pos.LogPosition] : '\0'; }
    }

    public class CharactersDocumentModelIterator : PieceTableIterator
    {
        public CharactersDocumentModelIterator(PieceTable pieceTable) : base(pieceTable) { }
        protected override void MoveForwardCore(DocumentModelPosition pos) { if (pos.LogPosition < PieceTable.Length) pos.LogPosition++; }
        protected override void MoveBackCore(DocumentModelPosition pos) { if (pos.LogPosition > 0) pos.LogPosition--; }
    }

    public class WordsDocumentModelIterator : PieceTableIterator
    {
        private static readonly HashSet<char> Spaces = new HashSet<char> { ' ', '\u00a0', '\u2002', '\u2003', '\u2005' };
        private static readonly HashSet<char> Delimiters = new HashSet<char>(".,:;!?()[]{}<>\"'/\\-+=*&^%$#@~`|".ToCharArray());

        public WordsDocumentModelIterator(PieceTable pieceTable) : base(pieceTable) { }

        protected bool IsSpace(char c) { return Spaces.Contains(c); }
        protected virtual bool IsWordsDelimiter(char c) { return Delimiters.Contains(c); }
        protected virtual bool IsNotNonWordsSymbols(char c) { return !IsSpace(c) && !IsWordsDelimiter(c) && c != '\r' && c != '\t' && c != '\f' && c != '\v' && c != '\0'; }

        protected void SkipForward(CharactersDocumentModelIterator iterator, DocumentModelPosition pos, Predicate<char> predicate)
        {
            while (!IsEndOfDocument(pos) && predicate(GetCharacter(pos))) pos.LogPosition++;
        }

        protected void SkipBackward(CharactersDocumentModelIterator iterator, DocumentModelPosition pos, Predicate<char> predicate)
        {
            while (!IsStartOfDocument(pos) && predicate(GetCharacter(pos))) pos.LogPosition--;
        }

        protected override void MoveForwardCore(DocumentModelPosition pos)
        {
            var it = new CharactersDocumentModelIterator(PieceTable);
            SkipForward(it, pos, IsNotNonWordsSymbols);
            SkipForward(it, pos, IsSpace);
        }

        protected override void MoveBackCore(DocumentModelPosition pos)
        {
            pos.LogPosition--;
            var it = new CharactersDocumentModelIterator(PieceTable);
            SkipBackward(it, pos, IsSpace);
            SkipBackward(it, pos, IsNotNonWordsSymbols);
            if (!IsStartOfDocument(pos) || !IsNotNonWordsSymbols(GetCharacter(pos))) pos.LogPosition++;
        }
    }
}

namespace DevExpress.XtraRichEdit.UI
{
    using DevExpress.XtraBars;

    public class ChangeFontColorItem : BarButtonItem
    {
        private Color _color = Color.Black;
        public Color Color { get { return _color; } set { _color = value; OnInternalColorChanged(); } }
        protected virtual void OnInternalColorChanged() { }
    }

    public class ChangeFontBackColorItem : ChangeFontColorItem
    {
        public ChangeFontBackColorItem() { Color = Color.Transparent; }
    }
}
