// Note editor types shared with the windows that fill quick words: keyboards, pick lists and document elements.
using System.Collections.Generic;
using System.Linq;
using WinApp.Objects;

namespace MelriRel.DataAccess.PatientNotes
{
    // The on-screen keyboard a Keyboard quick word opens (?type=Keyboard&KeyboardType=ID).
    public sealed class KeyboardType
    {
        private KeyboardType(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; }

        public static readonly KeyboardType None = new KeyboardType(0, "None");
        public static readonly KeyboardType DateTime = new KeyboardType(1, "Date Time");
        public static readonly KeyboardType NumberPad = new KeyboardType(2, "Number Pad");
        public static readonly KeyboardType Temperature = new KeyboardType(3, "Temperature");
        public static readonly KeyboardType Height = new KeyboardType(4, "Height");
        public static readonly KeyboardType Weight = new KeyboardType(5, "Weight");
        public static readonly KeyboardType HC = new KeyboardType(6, "HC");

        public static IList<KeyboardType> Items { get; } = new List<KeyboardType> { DateTime, NumberPad, Temperature, Height, Weight, HC }.AsReadOnly();

        public static explicit operator KeyboardType(int id)
        {
            return Items.FirstOrDefault(x => x.ID == id) ?? None;
        }
    }

    // The entries of a pick list a field or quick word offers.
    public class ListBoxData
    {
        public ListBoxData(IList<IDName> dataSource)
        {
            DataSource = dataSource ?? new List<IDName>();
        }

        public IList<IDName> DataSource { get; }
    }
}

namespace MelriRel.DataAccess.PatientNotes.DocumentModel
{
    // A piece of a note document (hyperlink, quick word) the editor builds.
    public interface IElement
    {
    }

    // A hyperlink that shows a multimedia attachment kept in a hidden browse button of the form.
    public interface IMultimediaHyperlink
    {
        string Guid { get; }

        int MultimediaID { get; }
    }

    // Opens the image editor for a picture in a note; desktop only.
    public interface IImageEditorController
    {
    }
}

namespace MelriRel.DataAccess.PatientNotes
{
    // Quick-word hyperlinks keep their settings in the query of their address (?type=Keyboard&KeyboardType=2).
    public static class HyperlinkUriParser
    {
        public static System.Collections.Specialized.NameValueCollection ParseQueryString(string uri)
        {
            uri = uri ?? string.Empty;
            int q = uri.IndexOf('?');
            return System.Web.HttpUtility.ParseQueryString(q >= 0 ? uri.Substring(q + 1) : uri);
        }
    }
}
